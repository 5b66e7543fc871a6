/*
 * Presents a value of any type as a check box: CheckBoxProperties maps the stored Value to checked
 * or unchecked through ValueChecked and ValueUnchecked, and falls back to CheckedIfUndefined when
 * neither matches. When not editing, it renders a div holding an input the user cannot change.
 * When editing, it renders a one-row table with the input, plus a label cell on the left or right
 * when StandAlone. On postback, GetEditValue turns the presence of the posted field into
 * ValueChecked or ValueUnchecked. The OnEditValueChanged hook raises CheckedChanged and bubbles it
 * to parent controls. The client object script carries only the settings that differ from the
 * defaults.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Drawing.Design;
using System.Text;

using DevExpress.Web.ASPxDataControls.Design;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls {
	#region ASPxCheckBox
	[DefaultEvent("CheckedChanged")]
	[ToolboxData("<{0}:ASPxCheckBox runat=server Checked=false></{0}:ASPxCheckBox>")]
	[Designer(typeof(DevExpress.Web.ASPxDataControls.Design.ASPxCheckBoxDesigner))]
	[LicenseProvider(typeof(ASPxControlLicenseProvider))]
	[ToolboxBitmap(typeof(ASPxCheckBox), "Bitmaps.ASPxCheckBox.bmp")]
	public class ASPxCheckBox : ASPxEditorBase {
		/// <summary>
		/// Returned by GetClientObjectClass as the name of the client-side class for this editor.
		/// </summary>
		internal static readonly string CheckBoxClientScriptObjectClass = "ASPxClientCheckBox";
		/// <summary>
		/// Key for the CheckedChanged handlers in the Events list; keys compare by identity, so one
		/// static instance serves every check box.
		/// </summary>
		static readonly object EventCheckedChanged = new object();
		#region Properties
		[
		Category("Properties"),
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		Description("Gets or sets the properties specific to the ASPxCheckBox control. ")
		]
		public new CheckBoxProperties EditorProperties { 
			// CreateEditorProperties supplies a CheckBoxProperties; the as cast yields null if the
			// base holds properties of any other type.
			get { return base.EditorProperties as CheckBoxProperties; } 
			set { base.EditorProperties = value;} 
		}
		[
		DefaultValue(false),
		Bindable(true),
		Description("Gets or sets a value indicating whether the check box editor is checked."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)
		]
		public bool Checked {
			get { 
				// ValueChecked is tested first, so if both mapped values are equal the box reads
				// as checked. Example: ValueChecked "Y", ValueUnchecked "N", Value "maybe" matches
				// neither, so CheckedIfUndefined decides.
				if(Utils.Equals(Value, this.EditorProperties.ValueChecked)) return true;
				if(Utils.Equals(Value, this.EditorProperties.ValueUnchecked)) return false;
				return this.EditorProperties.CheckedIfUndefined;
			}
			set { 
				// Stores the mapped value rather than the bool, so a data-bound Value keeps its
				// own type, for example "Y" or "N".
				Value = value ? this.EditorProperties.ValueChecked : this.EditorProperties.ValueUnchecked;
			}
		}
		[
		Bindable(true), DefaultValue(""),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets the text label associated with the check box editor.")]
		public string Text {
			get { return GetStringProperty("Text", ""); }
			set { SetStringProperty("Text", "", value); }
		}
		[
		DefaultValue(TextAlign.Right),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets the horizontal alignment of the ASPxCheckBox text label relative to the check mark.")
		]
		public TextAlign TextAlign {
			get { return (TextAlign)GetEnumProperty("TextAlign", TextAlign.Right); }
			set { SetEnumProperty("TextAlign", TextAlign.Right, value);}
		}
		[
		DefaultValue(false),
		Description("Gets or sets a value that specifies whether the check box's text can be wrapped. "),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)
		]
		public bool TextWrap {
			get { return GetBooleanProperty("TextWrap", false); }
			set { SetBooleanProperty("TextWrap", false, value);}
		}
		#endregion
		#region Events
		[Category("Action")]
		[Description("Fires after the checked state of the ASPxCheckBox has been changed.")]
		public event ExtendedEventHandler CheckedChanged { 
			// Handlers are combined under the static key; OnCheckedChanged reads the combined
			// delegate back.
			add { Events.AddHandler(EventCheckedChanged, value); }
			remove { Events.RemoveHandler(EventCheckedChanged, value); }
		}
		#endregion
		public ASPxCheckBox() : base() {}
		internal ASPxCheckBox(EditorProperties editorProperties, bool editMode) : base(editorProperties, editMode) {}
		protected override EditorProperties CreateEditorProperties() {
			CheckBoxProperties properties = new CheckBoxProperties(this);
			// Left is the default alignment for the viewer div and for the check cell when the
			// editor is not StandAlone.
			properties.HorizontalAlign = HorizontalAlign.Left;
			return properties;
		}
		#region Client support
		protected internal override string GetClientObjectClass() {
			return CheckBoxClientScriptObjectClass;
		}
		protected override void RegisterClientIncludeScript(Page page, string path) {
			CheckBoxScriptsRegistrator.RegisterCheckBoxEditorsClientScripts(page, path);
		}
		protected override void GetCreateClientObjectScript(StringBuilder stb, string localVarName, string dataControllerName, int fieldIndex) {
			// After the base creation script, a line is added only where the state differs from
			// the client defaults: unchecked, true, false and not checked-if-undefined.
			base.GetCreateClientObjectScript(stb, localVarName, dataControllerName, fieldIndex);
			if(Checked)
				stb.Append(localVarName + ".savedChecked = true;\n");
			// Compares the boxed value with boolean true; for example, ValueChecked = 1 (an int)
			// is not equal to true, so its script form is written.
			if(!Equals(this.EditorProperties.ValueChecked, true)) {
				stb.Append(localVarName + ".valueChecked = " + Utils.GetValueScriptRepresentation(this.EditorProperties.ValueChecked) +";\n");
			}
			if(!Equals(this.EditorProperties.ValueUnchecked, false)) {
				stb.Append(localVarName + ".valueUnchecked = " + Utils.GetValueScriptRepresentation(this.EditorProperties.ValueUnchecked) +";\n");
			}
			if(this.EditorProperties.CheckedIfUndefined)
				stb.Append(localVarName + ".checkedIfUndefined = true;\n");
		}
		#endregion
		#region Render
		private void RenderCheck(HtmlTextWriter writer, bool editMode) {
			// The id RenderID+"Input" is what the label's for attribute points to. The name
			// RenderID is the field that GetEditValue looks for in the request.
			if(editMode || this.Parent == null) writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID + "Input");
			if(editMode && Parent != null) writer.AddAttribute(HtmlTextWriterAttribute.Name, RenderID);
			if(editMode) {
				writer.AddAttribute("onfocus", String.Format(GetFocusProcName, RenderID));
				writer.AddAttribute("onblur", String.Format(LostFocusProcName, RenderID));
			}

			// When viewing or read-only, clicks are cancelled. Opera and Safari get the client
			// cancel procedure instead of return false.
			if(!editMode || IsEditorReadOnly()) {
				if(IsOpera || IsSafari) writer.AddAttribute("onclick", String.Format(CancelChangesProcName, RenderID));
				else writer.AddAttribute("onclick", "return false;");
			}
			else writer.AddAttribute("onclick", String.Format(ChangeProcName, RenderID));

			if(!editMode) writer.AddAttribute("onmousedown", String.Format(MouseDownProcName, RenderID));

			writer.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
			// The browser posts value "1" only while the box is checked, so on postback the mere
			// presence of the field means checked.
			writer.AddAttribute(HtmlTextWriterAttribute.Value, "1");
			if(!Enabled) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "");

			// The viewer input is taken out of the tab order. The editor emits a tab index only
			// when it is non-zero.
			if(!editMode) writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, "-1");
			else {
				if(AccessKey != "") writer.AddAttribute(HtmlTextWriterAttribute.Accesskey, AccessKey);
				if(TabIndex != 0) writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, TabIndex.ToString());
			}
			if(Checked) writer.AddAttribute(HtmlTextWriterAttribute.Checked, "");
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
		}
		private void RenderLabel(HtmlTextWriter writer) {
			// The label text is Text if set. Otherwise, at design time with a site, it is the site
			// name in brackets, such as "[ASPxCheckBox1]". Otherwise it is empty, and then no
			// label cell is rendered.
			string text = Text != "" ? Text : DesignTime && Site != null ? string.Format("[{0}]", Site.Name) : "";
			if(text != "") {
				writer.AddAttribute(HtmlTextWriterAttribute.Align, this.EditorProperties.HorizontalAlign.ToString());
				// A 100% width on the label cell makes it take the space left over once the
				// control has a width.
				if(!Width.IsEmpty) writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
				if(!TextWrap) writer.AddAttribute(HtmlTextWriterAttribute.Nowrap, "");
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
					writer.AddAttribute(HtmlTextWriterAttribute.For, RenderID + "Input");
					writer.RenderBeginTag(HtmlTextWriterTag.Label);
						writer.Write(text);
					writer.RenderEndTag();
				writer.RenderEndTag();
			}
		}
		protected override void RenderViewer(HtmlTextWriter writer) {
			// The viewer is a styled div with the non-editable input (editMode false).
			RenderViewerClass(writer);
			RenderViewerStyleAttributes(writer);
			RenderViewerTooltip(writer);
			writer.AddAttribute(HtmlTextWriterAttribute.Align, this.EditorProperties.HorizontalAlign.ToString());
			writer.RenderBeginTag(HtmlTextWriterTag.Div);
			RenderCheck(writer, false);
			writer.RenderEndTag();
		}
		protected override void RenderEditor(HtmlTextWriter writer) {
			// Copies each raw Style entry onto the table, then adds the look-and-feel label style.
			foreach(string key in Style.Keys)
				writer.AddStyleAttribute(key, Style[key]);
			GetLookAndFeel().GetActualLabelStyle(this).AddAttributesToRender(writer, this);
			if(Parent != null) writer.AddAttribute(HtmlTextWriterAttribute.Name, RenderID);
			if(!Height.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.Height, Height.ToString());
			if(!Width.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Width.ToString());
			if(!Enabled) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "");
			if(ToolTip != "") writer.AddAttribute(HtmlTextWriterAttribute.Title, ToolTip);
			writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
				writer.RenderBeginTag(HtmlTextWriterTag.Tr);
				// The label is rendered only when StandAlone, before the check cell for
				// TextAlign.Left and after it for Right. Without StandAlone, the check cell takes
				// the editor's HorizontalAlign instead.
				if(StandAlone && TextAlign == TextAlign.Left) RenderLabel(writer);
				if(!StandAlone) writer.AddAttribute(HtmlTextWriterAttribute.Align, this.EditorProperties.HorizontalAlign.ToString());
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
					RenderCheck(writer, true);
				writer.RenderEndTag();
				if(StandAlone && TextAlign == TextAlign.Right) RenderLabel(writer);
				writer.RenderEndTag();
			writer.RenderEndTag();
		}
		#endregion
		public override string GetDisplayTextByValue(object value) {
			// Display text is the value's string form, so ValueChecked "Y" displays as "Y", not as
			// a check state.
			return Utils.ToString(value);
		}
		protected override string GetDisplayEditText() {
			return GetDisplayText();
		}
		
		protected override object GetEditValue() {
			// A missing field means the box was unchecked, because browsers do not post unchecked
			// boxes. Any present value counts as checked.
			if(GetRequestParam(RenderID) == null)
				return this.EditorProperties.ValueUnchecked;
			return this.EditorProperties.ValueChecked;
		}

		protected override void OnEditValueChanged() {
			// Any change of the edit value is reported as CheckedChanged.
			OnCheckedChanged(new ExtendedEventArgs("CheckedChanged"));
		}
		
		private void OnCheckedChanged(ExtendedEventArgs e) {
			// Direct subscribers run first. The same event args then bubble to containers through
			// RaiseBubbleEvent.
			ExtendedEventHandler handler = (ExtendedEventHandler)Events[EventCheckedChanged];
			if (handler != null) handler(this, e);
			RaiseBubbleEvent(this, e);
		}
	}
	#endregion
}
