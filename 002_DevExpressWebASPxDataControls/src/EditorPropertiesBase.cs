/*
 * Two abstract layers for text editors. TextEditPropertiesBase adds only constructors.
 * TextBoxPropertiesBase swaps in TextBoxClientSideEventsBase as the events type and turns native
 * rendering on, which subclasses may turn off again.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Security.Permissions;
using DevExpress.Web.ASPxDataControls.Internal;
namespace DevExpress.Web.ASPxDataControls {
	public abstract class TextEditPropertiesBase : EditorProperties {
		public TextEditPropertiesBase() { }

		internal TextEditPropertiesBase(ASPxEditorBase editor) : base(editor) { }
		internal TextEditPropertiesBase(EditorInplaceContainer container) : base(container) { }
	}
	public abstract class TextBoxPropertiesBase : TextEditPropertiesBase {

		[
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		protected internal new TextBoxClientSideEventsBase ClientSideEvents {
			// Returns null if the events object made by a subclass is not a
			// TextBoxClientSideEventsBase.
			get { return base.ClientSideEvents as TextBoxClientSideEventsBase; }
		}

		public TextBoxPropertiesBase() { }

		internal TextBoxPropertiesBase(ASPxEditorBase editor) : base(editor) { }
		internal TextBoxPropertiesBase(EditorInplaceContainer container) : base(container) { }

		protected override ClientSideEvents CreateClientSideEvents() {
			return new TextBoxClientSideEventsBase(this);
		}
		protected override bool SupportNativeRender()
		{
			// Overrides the false default of EditorProperties.
			return true;
		}
	}
}
