/*
 * Multi-line text editor that either builds a look-and-feel editor child control or, under native
 * rendering, writes a plain textarea itself. CreateControlHierarchy builds the child only in edit
 * mode when native rendering is off; PrepareControlHierarchy drops that child if native rendering
 * is on by then, and otherwise copies IDs, size, client handlers, state and text onto it;
 * RenderEditor renders the child when it exists and the textarea otherwise.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Security.Permissions;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls {
	public partial class ASPxMemo : ASPxTextBoxBase {
		#region Editor Initialization
		public ASPxMemo()
			: base() { }
		internal ASPxMemo(EditorProperties editorProperties, bool editMode)
			: base(editorProperties, editMode) { }
		protected override EditorProperties CreateEditorProperties() {
			return new MemoProperties(this);
		}
		#endregion
		#region Controls Creation
		protected override Unit GetEditorWidth() {
			// Without an explicit width, non-native look-and-feels get 180 pixels; a native look
			// uses Width as set, even if empty.
			if (Width.IsEmpty && !GetLookAndFeel().IsActualNative())
				return new Unit(180);
			else 
				return Width;
		}
		protected override Unit GetEditorHeight() {
			// Same rule for height, with a default of 120 pixels.
			if (Height.IsEmpty && !GetLookAndFeel().IsActualNative())
				return new Unit(120);
			else 
				return Height;
		}
		protected override void CreateControlHierarchy(bool editMode) {
			// fControlsCreated makes creation run once; PrepareControlHierarchy resets it when
			// native rendering takes over.
			if (fControlsCreated)
				return;
			if (editMode && !IsNativeRender()) {
				Controls.Clear();
				editor = new LookAndFeelMultiLineEditor(this);
				Controls.Add(editor);
				editor.CreateControlHierarchy();
				fControlsCreated = true;
			}
		}
		protected override void PrepareControlHierarchy(bool editMode) {
			// A child built earlier is discarded when native rendering is now active, so
			// RenderEditor takes the textarea path.
			if (fControlsCreated && editMode && IsNativeRender()) {
				Controls.Clear();
				editor = null;
				fControlsCreated = false;
				return;
			}
			if (fControlsCreated && editMode && !IsNativeRender()) {
				// Id and name are copied only when the memo has a parent; for render ID "m1" the
				// input gets ID "m1Input" and the editor is registered as "m1Edt".
				if (Parent != null)
					editor.RenderID = RenderID;
				editor.InputID = RenderID + "Input";
				if (Parent != null)
					editor.InputName = RenderID;
				editor.RegisterID = RenderID + "Edt";
				editor.UseOwnerStyleAttributes = true;
				editor.Width = EditorWidth;
				editor.Height = EditorHeight;
				editor.OnFocus = String.Format(GetFocusProcName, RenderID);
				editor.OnBlur = String.Format(LostFocusProcName, RenderID);
				editor.OnChange = String.Format(ChangeProcName, RenderID);
				editor.ReadOnly = IsEditorReadOnly();
				editor.AccessKey = AccessKey;
				editor.Enabled = Enabled;
				editor.TabIndex = TabIndex;
				editor.Text = DisplayEditText;
				editor.ToolTip = ToolTip; 
				editor.PrepareControlHierarchy();
			}
		}
		#endregion
		protected override void PreRenderInternal(bool editMode, bool isPattern) {
			base.PreRenderInternal(editMode, isPattern);
			if (fControlsCreated && editMode && !IsNativeRender())
				editor.RegisterScripts(GetPage());
		}
		protected override void RenderEditor(HtmlTextWriter writer) {
			// With the child editor built it renders itself; the code below writes a textarea
			// directly.
			if (fControlsCreated && !IsNativeRender()) {
				RenderContents(writer);
				return;
			}
			// Inline style keys go first, then the look-and-feel editor attributes, then ID,
			// handlers, size and state flags.
			foreach (string key in Style.Keys)
				writer.AddStyleAttribute(key, Style[key]);
			GetLookAndFeel().GetActualEditorStyle(this).AddAttributesToRender(writer, this);
			if (Parent != null) {
				writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID);
				writer.AddAttribute(HtmlTextWriterAttribute.Name, RenderID);
			}
			writer.AddAttribute("onfocus", String.Format(GetFocusProcName, RenderID));
			writer.AddAttribute("onblur", String.Format(LostFocusProcName, RenderID));
			writer.AddAttribute("onchange", String.Format(ChangeProcName, RenderID));
			if(!EditorWidth.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width, EditorWidth.ToString());
			if(!EditorHeight.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Height, EditorHeight.ToString());
			if (IsEditorReadOnly())
				writer.AddAttribute(HtmlTextWriterAttribute.ReadOnly, "");
			if(AccessKey != "")
				writer.AddAttribute(HtmlTextWriterAttribute.Accesskey, AccessKey);
			if(!Enabled)
				writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "");
			if(TabIndex != 0)
				writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, TabIndex.ToString());
			if(!ToolTip.Equals(""))
				writer.AddAttribute(HtmlTextWriterAttribute.Title, ToolTip);
			writer.RenderBeginTag(HtmlTextWriterTag.Textarea);
			// The text is HTML-encoded so markup in the value shows as text inside the textarea.
			writer.WriteEncodedText(DisplayEditText);
			writer.RenderEndTag();
		}

		protected internal override string GetClientScriptObjectClass() {
			return MemoClientScriptObjectClass;
		}
		internal static readonly string MemoClientScriptObjectClass = "ASPxClientMemo";
	}
}
