/*
 * Holds the settings of a button-edit editor on top of the text box settings: a button width, a
 * collection of editor buttons and typed client-side events. The button collection is created on
 * first use and saved with the inherited state as a two-slot view state array. Assign copies the
 * buttons and the width before handing the rest to the base copy. CreateEditor builds an
 * ASPxButtonEdit bound to this object.
 */
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using DevExpress.Web.ASPxDataControls.Internal;
using DevExpress.Web.ASPxDataControls.Design;
namespace DevExpress.Web.ASPxDataControls {
	public class ButtonEditProperties : TextBoxPropertiesBase {
		/// <summary>
		/// Stays null until the Buttons getter first runs, so every access should go through that
		/// getter.
		/// </summary>
		private EditorButtonCollection buttons = null;
		internal const string DefaultButtonImageUrl = "edtButton.gif";
		public ButtonEditProperties() { }

		internal ButtonEditProperties(ASPxEditorBase editor) : base(editor) { }
		internal ButtonEditProperties(EditorInplaceContainer container) : base(container) { }

		[
		NotifyParentProperty(true),
		DefaultValue(typeof(Unit), "16px"),
		Description("Gets or sets the width of the buttons within an ASPxButtonEdit control.")
		]
		public Unit ButtonWidth {
            // Getter and setter pass the same 16-pixel default, which matches the DefaultValue
            // attribute above.
            get { return GetUnitProperty("ButtonWidth", Unit.Pixel(16)); }
			set { SetUnitProperty("ButtonWidth", Unit.Pixel(16), value); }
		}
		[
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
        Editor(typeof(ASPxTypeEditor), typeof(UITypeEditor)),
		Description("Gets the collection of editor buttons.")
		]
		public EditorButtonCollection Buttons {
			get {
				if (buttons == null) {
					buttons = new EditorButtonCollection(this);
					// A collection created after tracking has begun must start tracking at once,
					// or its later changes would be missing from saved view state.
					if(IsTrackingViewState)
						((IStateManager)buttons).TrackViewState();
				}
				return buttons;
			}
		}
		[
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object which lists the client-side events of the ASPxButtonEdit.")
		]
		public new ButtonEditClientSideEvents ClientSideEvents{
			// Returns null if the inherited events object is not a ButtonEditClientSideEvents;
			// CreateClientSideEvents below makes sure it is.
			get{ return base.ClientSideEvents as ButtonEditClientSideEvents; }
		}
		public override void Assign(EditorProperties editorProperties) {
			// A source of any other properties type skips this block, so only the fields shared
			// through the base class are copied.
			if (editorProperties is ButtonEditProperties) {
				ButtonEditProperties properties = editorProperties as ButtonEditProperties; 
				this.Buttons.Assign(properties.Buttons);
				this.ButtonWidth = properties.ButtonWidth;
			}
			base.Assign(editorProperties);
		}
		#region SaveLoadViewState
		protected override void LoadViewState(object savedState) {
			// Slot 0 holds the inherited state and slot 1 holds the buttons. A missing array, a
			// short array or a null slot is skipped, so partial state is allowed.
			object[] states = savedState as object[];
			if (states != null){
				if (states.Length > 0 && states[0] != null)
					base.LoadViewState(states[0]);
				if(states.Length > 1 && states[1] != null)
					((IStateManager)Buttons).LoadViewState(states[1]);
			}
		}
		protected override object SaveViewState() {
			object[] states = new object[2];
			states[0] = base.SaveViewState();
			// Reading Buttons creates the collection if needed, so slot 1 is always filled from a
			// real collection.
			states[1] = ((IStateManager)Buttons).SaveViewState();
			return states;
		}
		protected override void TrackViewState() {
			base.TrackViewState();
			((IStateManager)Buttons).TrackViewState();
		}
		#endregion
		protected internal override ASPxEditorBase CreateEditor(bool editState) {
			return new ASPxButtonEdit(this, editState);
		}
		protected override ClientSideEvents CreateClientSideEvents() { return new ButtonEditClientSideEvents(this); }
		/// <summary>
		/// Turns native rendering off again, although the text box base turns it on.
		/// </summary>
		protected override bool SupportNativeRender() { return false; }
	}
}
