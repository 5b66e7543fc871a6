#region #Using

using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using DevExpress.Web.ASPxDataControls.Internal;
using System.Drawing.Design;
using DevExpress.Web.ASPxDataControls.Design;

#endregion
namespace DevExpress.Web.ASPxDataControls {
	public abstract class ListBoxPropertiesBase : ListEditPropertiesBase {
		public ListBoxPropertiesBase() : base() { }
		internal ListBoxPropertiesBase(ASPxEditorBase editor) : base(editor) { }
		internal ListBoxPropertiesBase(EditorInplaceContainer container) : base(container) { }

		[
#if !SL
ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
NotifyParentProperty(true),
DefaultValue(false), Description("Gets or sets a value indicating whether the auto completion feature is case sensitive.")
#endif
]
		public bool CaseSensitiveSearch {
			get { return GetBooleanProperty("CaseSensitiveSearch", false); }
			set { SetBooleanProperty("CaseSensitiveSearch", false, value); }
		}
		public override void Assign(EditorProperties editorProperties) {
			if(editorProperties is ListBoxPropertiesBase) {
				ListBoxPropertiesBase propSource = editorProperties as ListBoxPropertiesBase;
				this.CaseSensitiveSearch = propSource.CaseSensitiveSearch;
			}
			base.Assign(editorProperties);
		}
		protected override bool SupportNativeRender () {
			return true;
		}
	}

}
