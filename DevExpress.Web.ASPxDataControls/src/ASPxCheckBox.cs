/*
 * Renders a check box editor that stores its state in the editor's Value as one of two
 * configurable values, ValueChecked or ValueUnchecked. Rendering puts the check box input and an
 * optional label in a table, and TextAlign decides which side the label goes on. In view mode the
 * input cannot be changed. The client script object receives only the checked-value settings that
 * differ from the boolean defaults. On postback the state comes from whether the input's field was
 * posted, and a change raises CheckedChanged and passes it up to parent controls.
 */
using System.Web.UI;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Web;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls {
	[ToolboxData("<{0}:ASPxCheckBox runat=server Checked=false></{0}:ASPxCheckBox>")]
	[
	DefaultEvent("CheckedChanged"),
	Designer(typeof(DevExpress.Web.ASPxDataControls.Design.ASPxCheckBoxDesigner))
	]
	public class ASPxCheckBox : ASPxEditorBase {
		internal static readonly string CheckBoxClientScriptObjectClass = "ASPxClientCheckBox";
		/// <summary>
		/// Key for CheckedChanged handlers in the control's Events list; being static, one key
		/// serves every instance.
		/// </summary>
		private static readonly object EventCheckedChanged = new object();

		[Category("Properties")]
		[Description("Gets or sets the properties specific to the  control. ")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public new CheckBoxProperties EditorProperties {
			get { return base.EditorProperties as CheckBoxProperties; }
			set { base.EditorProperties = value; }
		}

		[DefaultValue(false)]
		[Description("Gets or sets a value indicating whether the check box editor is checked.")]
		[Bindable(true)]
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		public bool Checked {
			get {
				// Value is compared with ValueChecked before ValueUnchecked, so if both are set to
				// the same value the box reads as checked; a Value matching neither, e.g. "X" with
				// ValueChecked "Y" and ValueUnchecked "N", falls back to CheckedIfUndefined.
				if (Utils.Equals(Value, EditorProperties.ValueChecked))
					return true;
				if (Utils.Equals(Value, EditorProperties.ValueUnchecked))
					return false;
				return EditorProperties.CheckedIfUndefined;
			}
			// The setter only writes one of the two configured values, so Checked reads back what
			// was set unless both values are equal.
			set { Value = value ? EditorProperties.ValueChecked : EditorProperties.ValueUnchecked; }
		}

		[DefaultValue("")]
		[Description("Gets or sets the text label associated with the check box editor.")]
		[Bindable(true)]
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		public string Text {
			get { return GetStringProperty("Text", ""); }
			set { SetStringProperty("Text", "", value); }
		}

		[DefaultValue(TextAlign.Right)]
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		[Description("Gets or sets the horizontal alignment of the ASPxCheckBox text label relative to the check mark.")]
		public TextAlign TextAlign {
			get { return (TextAlign)GetEnumProperty("TextAlign", TextAlign.Right); }
			set { SetEnumProperty("TextAlign", TextAlign.Right, value); }
		}

		[Category("Action")]
		[Description("Fires after the checked state of the ASPxCheckBox has been changed.")]
		public event ExtendedEventHandler CheckedChanged {
			add { Events.AddHandler(EventCheckedChanged, value); }
			remove { Events.RemoveHandler(EventCheckedChanged, value); }
		}

		public ASPxCheckBox() : base() { }

		internal ASPxCheckBox(EditorProperties editorProperties, bool editMode) : base(editorProperties, editMode) { }

		/// <summary>
		/// The Left alignment set here is later written as the table's align attribute in
		/// RenderInternal.
		/// </summary>
		protected override EditorProperties CreateEditorProperties() {
			CheckBoxProperties properties = new CheckBoxProperties(this);
			properties.HorizontalAlign = HorizontalAlign.Left;
			return properties;
		}

		protected internal override string GetClientScriptObjectClass() {
			return CheckBoxClientScriptObjectClass;
		}

		protected override void RegisterClientIncludeScript(System.Web.UI.Page page, string path) {
			CheckBoxScriptsRegistrator.RegisterCheckBoxEditorsClientScripts(page, path);
		}

		/// <summary>
		/// Each setting is appended only when it differs from its default (true, false, false), so
		/// a box with default properties adds nothing to the base script; setting ValueChecked to
		/// "Y" adds one line that assigns valueChecked on localVarName.
		/// </summary>
		protected override string InitializeClientScriptObject(string localVarName, string dataControllerName, int fieldIndex) {
			string result = base.InitializeClientScriptObject(localVarName, dataControllerName, fieldIndex);
			if (!object.Equals(EditorProperties.ValueChecked, true))
				result = result + localVarName + ".valueChecked = " + Utils.GetValueScriptRepresentation(EditorProperties.ValueChecked) + ";\n";
			if (!object.Equals(EditorProperties.ValueUnchecked, false))
				result = result + localVarName + ".valueUnchecked = " + Utils.GetValueScriptRepresentation(EditorProperties.ValueUnchecked) + ";\n";
			if (EditorProperties.CheckedIfUndefined)
				result = result + localVarName + ".checkedIfUndefined = true;\n";
			return result;
		}

		/// <summary>
		/// Writes a label only for a stand-alone box. An empty Text falls back to "[site name]" at
		/// design time and renders nothing at run time. The label's for attribute targets the input
		/// id RenderID + "Input".
		/// </summary>
		private void RenderLabel(HtmlTextWriter writer) {
			if (StandAlone) {
				string labelText = (Text != "") ? Text : (DesignTime && (Site != null)) ? "[" + Site.Name + "]" : "";
				if (labelText != "") {
					writer.AddAttribute(HtmlTextWriterAttribute.For, RenderID + "Input");
					writer.RenderBeginTag(HtmlTextWriterTag.Label);
					writer.Write(labelText);
					writer.RenderEndTag();
				}
			}
		}

		/// <summary>
		/// HtmlTextWriter attaches the attributes gathered so far to the next RenderBeginTag.
		/// Attributes added before the Table tag therefore go on the table, and those added after
		/// it go on the input. View mode uses the viewer class, style and tooltip, and edit mode
		/// copies Style and the look-and-feel label style.
		/// </summary>
		protected void RenderInternal(HtmlTextWriter writer, bool editMode) {
			if (StandAlone)
				writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
			if (editMode) {
				foreach (string key in Style.Keys)
					writer.AddStyleAttribute(key, this.Style[key]);
				GetLookAndFeel().GetActualLabelStyle(this).AddAttributesToRender(writer, this);
			} else {
				RenderViewerClass(writer);
				RenderViewerStyleAttributes(writer);
				RenderViewerTooltip(writer);
			}
			if (editMode && Parent != null)
				writer.AddAttribute(HtmlTextWriterAttribute.Name, RenderID);
			if (!Enabled)
				writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "");
			if (editMode && (ToolTip != ""))
				writer.AddAttribute(HtmlTextWriterAttribute.Title, ToolTip);
			writer.AddAttribute(HtmlTextWriterAttribute.Align, EditorProperties.HorizontalAlign.ToString());
			writer.RenderBeginTag(HtmlTextWriterTag.Table);

			if (TextAlign == TextAlign.Left) RenderLabel(writer);

			// This id is what the label's for attribute points to; a viewer with a parent gets no
			// input id.
			if (editMode || Parent == null)
				writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID + "Input");

			// The name attribute is what GetEditValue looks up, so only an edited box with a
			// parent posts a value.
			if (editMode && (Parent != null))
				writer.AddAttribute(HtmlTextWriterAttribute.Name, RenderID);

			writer.AddAttribute("onfocus", String.Format(GetFocusProcName, RenderID));
			writer.AddAttribute("onblur", String.Format(LostFocusProcName, RenderID));

			// Cancelling the click in view mode or read-only mode keeps the browser from toggling
			// the box; otherwise the click calls the change procedure formatted with RenderID.
			if (!editMode || IsEditorReadOnly())
				writer.AddAttribute("onclick", "return false;");
			else
				writer.AddAttribute("onclick", String.Format(ChangeProcName, RenderID));

			writer.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
			// The posted value itself is never read; GetEditValue only tests whether the field is
			// present.
			writer.AddAttribute(HtmlTextWriterAttribute.Value, "1");
			if (!Enabled)
				writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "");

			// A viewer is taken out of the tab order with -1, while an editor writes TabIndex only
			// when it is nonzero.
			if (!editMode)
				writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, "-1");
			else {
				if (AccessKey != "")
					writer.AddAttribute(HtmlTextWriterAttribute.Accesskey, AccessKey);
				if (TabIndex != 0)
					writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, TabIndex.ToString());
			}
			if (Checked)
				writer.AddAttribute(HtmlTextWriterAttribute.Checked, "");
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();

			if (TextAlign == TextAlign.Right) RenderLabel(writer);

			writer.RenderEndTag();
		}

		protected override void RenderViewer(HtmlTextWriter writer) {
			RenderInternal(writer, false);
		}
		protected override void RenderEditor(HtmlTextWriter writer) {
			RenderInternal(writer, true);
		}

		/// <summary>
		/// Display text is the raw value's string form (for example "Y"), not a mapping through
		/// Checked.
		/// </summary>
		public override string GetDisplayTextByValue(object value) { return Utils.ToString(value); }

		protected override string GetDisplayEditText() { return GetDisplayText(); }

		/// <summary>
		/// Browsers post a check box field only when it is checked, so a missing RenderID parameter
		/// maps to ValueUnchecked and any posted value maps to ValueChecked.
		/// </summary>
		protected override object GetEditValue() {
			if (GetRequestParam(RenderID) == null)
				return EditorProperties.ValueUnchecked;
			else return EditorProperties.ValueChecked;
		}
		protected override void OnEditValueChanged() {
			OnCheckedChanged(new ExtendedEventArgs("CheckedChanged"));
		}
		/// <summary>
		/// Registered handlers run first, then the same arguments bubble to parent controls through
		/// RaiseBubbleEvent.
		/// </summary>
		private void OnCheckedChanged(ExtendedEventArgs e) {
			ExtendedEventHandler handler = (ExtendedEventHandler)Events[EventCheckedChanged];
			if (handler != null) handler(this, e);
			base.RaiseBubbleEvent(this, e);
		}
	}
}
