#region #Using

using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using DevExpress.Web.ASPxDataControls.Internal;
using System.Drawing.Design;
using DevExpress.Web.ASPxDataControls.Design;

#endregion


namespace DevExpress.Web.ASPxDataControls {
	public class RadioButtonListProperties : ListEditPropertiesBase {
		public RadioButtonListProperties() { }
		internal RadioButtonListProperties(ASPxEditorBase editor) : base(editor) { }
		internal RadioButtonListProperties(EditorInplaceContainer container) : base(container) { }
		[
#if !SL
DefaultValue(0), NotifyParentProperty(true), Description("Gets or sets the number of columns to display within the ASPxRadioButtonList. "),
ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)
#endif
]
		public int RepeatColumns {
			get { return GetIntProperty("RepeatColumns", 0); }
			set { SetIntProperty("RepeatColumns", 0, value); }
		}
		[
#if !SL
DefaultValue(RepeatDirection.Vertical), NotifyParentProperty(true), Description("Gets or sets the direction in which the ASPxRadioButtonList items are displayed within the editor."),
ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)
#endif
]
		public RepeatDirection RepeatDirection {
			get { return (RepeatDirection)GetEnumProperty("RepeatDirection", RepeatDirection.Vertical); }
			set { SetEnumProperty("RepeatDirection", RepeatDirection.Vertical, value); }
		}
		protected internal override ASPxEditorBase CreateEditor(bool editState) {
			return new ASPxRadioButtonList(this, editState);
		}
#if !SL
	[Description("Gets an object which lists the client-side events of the ASPxRadioButtonList."), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
#endif
		public new ListEditClientSideEvents ClientSideEvents {
			get { return base.ClientSideEvents; }
		}
		public override void Assign(EditorProperties editorProperties) {
			if(editorProperties is RadioButtonListProperties) {
				RadioButtonListProperties propSource = editorProperties as RadioButtonListProperties;
				this.RepeatColumns = propSource.RepeatColumns;
				this.RepeatDirection = propSource.RepeatDirection;
			}
			base.Assign(editorProperties);
		}
	}

}
