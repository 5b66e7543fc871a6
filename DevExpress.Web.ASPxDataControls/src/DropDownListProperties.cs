#region #Using

using System.ComponentModel;

#endregion

namespace DevExpress.Web.ASPxDataControls {
	public class DropDownListProperties : DropDownListPropertiesBase {
		public DropDownListProperties() { }
		internal DropDownListProperties(ASPxEditorBase editor) : base(editor) { }
		internal DropDownListProperties(EditorInplaceContainer container) : base(container) { }
		[
#if !SL
ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
NotifyParentProperty(true),
DefaultValue(DropDownListStyle.DropDownList), Description("Gets or sets a value that specifies the manner in which end users can change the edit value of the dropdown list editor.")
#endif
]
		public DropDownListStyle Style {
			get { return (DropDownListStyle)GetEnumProperty("Style", DropDownListStyle.DropDownList); }
			set { SetEnumProperty("Style", DropDownListStyle.DropDownList, value); }
		}
		protected internal override ASPxEditorBase CreateEditor(bool editState) {
			return new ASPxDropDownList(this, editState);
		}
		public override void Assign(EditorProperties editorProperties) {
			if(editorProperties is DropDownListProperties) {
				DropDownListProperties propSource = editorProperties as DropDownListProperties;
				this.Style = propSource.Style;
			}
			base.Assign(editorProperties);
		}
	}

}
