/*
 * Gives the three client-side event collections their constructors, copy logic and client class
 * names. Each level's Assign first calls base, then copies only its own handlers. Assigning a
 * ButtonEditClientSideEvents source to a ButtonEditClientSideEvents target therefore copies the
 * base, editor, text box and ButtonClick handlers.
 */
using System.Web.UI;

namespace DevExpress.Web.ASPxDataControls {
	public partial class EditorClientSideEvents {
		public EditorClientSideEvents(IClientSideEventsOwner owner)
			: base(owner) { }
		#region Overrides
		public override void Assign(ClientSideEvents source) {
			base.Assign(source);
			// The "as" cast skips copying when the source is a less-derived collection, so
			// handlers the source lacks keep their current values on the target.
			EditorClientSideEvents sourceEvents = source as EditorClientSideEvents;
			if(sourceEvents != null) {
				Init = sourceEvents.Init;
				KeyDown = sourceEvents.KeyDown;
				KeyUp = sourceEvents.KeyUp;
				Validate = sourceEvents.Validate;
				GotFocus = sourceEvents.GotFocus;
				LostFocus = sourceEvents.LostFocus;
			}
		}
		protected internal override string GetClientScriptObjectClass() {
			return ASPxEditorBase.EditorClientScriptObjectClass;
		}
		#endregion
	}
	public partial class TextBoxClientSideEventsBase {
		public TextBoxClientSideEventsBase(IClientSideEventsOwner owner)
			: base(owner) { }
		#region Overrides
		public override void Assign(ClientSideEvents source) {
			base.Assign(source);
			TextBoxClientSideEventsBase sourceEvents = source as TextBoxClientSideEventsBase;
			if(sourceEvents != null) {
				TextChanged = sourceEvents.TextChanged;
			}
		}
		/// <summary>
		/// Each level names the client class of the editor type it serves, so the client script
		/// object matches the event set.
		/// </summary>
		protected internal override string GetClientScriptObjectClass() {
			return ASPxTextBoxBase.TextBoxBaseClientScriptObjectClass;
		}
		#endregion
	}
	public partial class ButtonEditClientSideEvents {
		public ButtonEditClientSideEvents(IClientSideEventsOwner owner)
			: base(owner) { }
		#region Overrides
		public override void Assign(ClientSideEvents source) {
			base.Assign(source);
			ButtonEditClientSideEvents sourceEvents = source as ButtonEditClientSideEvents;
			if(sourceEvents != null) {
				ButtonClick = sourceEvents.ButtonClick;
			}
		}
		protected internal override string GetClientScriptObjectClass() {
			return ASPxButtonEdit.ButtonEditClientScriptObjectClass;
		}
		#endregion
	}
}
