/*
 * Abstract base for editor settings, bound either to a standalone editor or to an in-place
 * container through the constructor or through SetEditor and SetContainer. It owns a LookAndFeel
 * and a client-side events object. Both are created on first access and start tracking if tracking
 * is already on. It saves them with its own state as a three-slot view state array. As a
 * look-and-feel owner it passes queries and change notices to the editor if one is bound and to
 * the container otherwise. Subclasses override CreateClientSideEvents to get typed events and
 * CreateEditor to build the matching control.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Web.UI.Design;
using DevExpress.Web.ASPxDataControls.Internal;
using DevExpress.Web.ASPxDataControls.Design;
namespace DevExpress.Web.ASPxDataControls {
	[
	ControlBuilderAttribute(typeof(EditorPropertiesBuilder)),
	TypeConverterAttribute(typeof(ExpandableObjectConverter))
	]
	public abstract class EditorProperties : StateManager, IClientSideEventsOwner, ILookAndFeelOwner, ILookAndFeelStyleOwner {
		/// <summary>
		/// Either field may be null. The public constructor sets neither, and several members below
		/// need at least one of them.
		/// </summary>
		private ASPxEditorBase editor = null;
		private EditorInplaceContainer container = null;
		private ClientSideEvents clientSideEvents = null;
		private LookAndFeel lookAndFeel = null;
		public EditorProperties() {
		}
		internal EditorProperties(ASPxEditorBase editor) {
			this.editor = editor;
		}
		internal EditorProperties(EditorInplaceContainer container) {
			this.container = container;
		}

		[
		Category("Appearance"),
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		Description("Gets the LookAndFeel object managing the control's appearance.")
		]
		public LookAndFeel LookAndFeel
		{
			get
			{
				if (lookAndFeel == null)
				{
					// A LookAndFeel created after tracking has started joins tracking at once, so
					// its changes are saved.
					lookAndFeel = new LookAndFeel(this);
					if (IsTrackingViewState)
						((IStateManager)lookAndFeel).TrackViewState();
				}
				return lookAndFeel;
			}
		}

		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public ASPxEditorBase Editor {
			get { return editor; }
		}
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public EditorInplaceContainer Container {
			get { return container; }
		}
		[
		Category("Behavior"),
		DefaultValue(false),
		NotifyParentProperty(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets a value that specifies whether server-side processing is required for specific predefined user actions.")
		]
		public virtual bool AutoPostBack
		{
			get { return GetBooleanProperty("AutoPostBack", false); }
			set { SetBooleanProperty("AutoPostBack", false, value); }
		}
		[
		DefaultValue(""),
		NotifyParentProperty(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets the format pattern for the server control's value when it is in browse mode.")
		]
		public string DataFormatString {
			// Stored under the key "DataFmtStr", and EditFormatString uses "EditFmtStr". These
			// keys must stay the same for saved view state to load.
			get { return GetStringProperty("DataFmtStr", ""); }
			set { SetStringProperty("DataFmtStr", "", value); }
		}
		[
		DefaultValue(""),
		NotifyParentProperty(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets the pattern used to format the server control's values when it is in edit mode.")
		]
		public string EditFormatString {
			get { return GetStringProperty("EditFmtStr", ""); }
			set { SetStringProperty("EditFmtStr", "", value); }
		}

		[
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true)
		]
		protected internal ClientSideEvents ClientSideEvents
		{
			get
			{
				if (clientSideEvents == null)
				{
					// Calls the virtual factory, so the object made is the subclass's event type
					// that derived ClientSideEvents properties cast to.
					clientSideEvents = CreateClientSideEvents();
					if (IsTrackingViewState)
						((IStateManager)clientSideEvents).TrackViewState();
				}
				return clientSideEvents;
			}
		}
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		protected bool DesignTime
		{
			get { return GetDesignTime(); }
		}
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		protected bool Initialized
		{
			get { return GetInitialized(); }
		}

		public virtual void Assign(EditorProperties editorProperties) {
			// A null source changes nothing. Otherwise the three scalar settings and the event
			// handlers are copied, and subclasses copy their own fields before calling this.
			if (editorProperties != null) {
				AutoPostBack = editorProperties.AutoPostBack;
				DataFormatString = editorProperties.DataFormatString;
				EditFormatString = editorProperties.EditFormatString;
				if (ClientSideEvents != null)
					ClientSideEvents.Assign(editorProperties.ClientSideEvents);
			}
		}
		public override string ToString() {
			// Every instance returns the empty string, whatever its settings.
			return String.Empty;
		}
		protected internal void SetEditor(ASPxEditorBase editor) {
			this.editor = editor;
		}
		protected internal void SetContainer(EditorInplaceContainer container) {
			this.container = container;
		}
		protected virtual ClientSideEvents CreateClientSideEvents() {
			return new ClientSideEvents(this);
		}
		protected internal void ControlsHierarchChanged() {
			// Works only when bound to an editor; when only a container is bound, nothing happens.
			if (Editor != null)
				Editor.ControlsHierarchChanged();
		}
		protected virtual internal bool EnableCustomViewValue() { return true; }
		protected virtual internal bool EnableCustomEditValue() { return true; }
		protected bool GetDesignTime() {
			// The container wins over the editor. With neither bound, the result is false, and
			// GetInitialized follows the same order.
			if (container != null)
				return container.IsDesignTime();
			else
				return editor != null ? editor.DesignTime : false;
		}
		protected bool GetInitialized() {
			if (container != null)
				return container.IsInitialized();
			else
				return editor != null ? editor.Initialized : false;
		}
		protected internal ITypeDescriptorContext GetTypeDescriptorContext(ITypeDescriptorContext context) {
			// The container's component container is tried first and then the editor's site
			// container; the result may be null, and it is still wrapped.
			IContainer componentContainer = container != null ? container.GetComponentContainer() : null;
			if (componentContainer == null)
				componentContainer = GetEditorContainer();
			return new EditorPropertiesTypeDescriptorContext(context, componentContainer);
		}
		protected internal IContainer GetEditorContainer() {
			if (editor != null && editor.Site != null)
				return editor.Site.Container;
			else
				return null;
		}
		protected override void LoadViewState(object savedState) {
			// Slot 0 holds the base state, slot 1 the LookAndFeel and slot 2 the client-side
			// events. Short arrays and null slots are skipped, and reading slots 1 and 2 goes
			// through the getters, which create the objects.
			object[] states = savedState as object[];
			if (states != null) {
				if (states.Length > 0 && states[0] != null)
					base.LoadViewState(states[0]);
				if (states.Length > 1 && states[1] != null)
					((IStateManager)LookAndFeel).LoadViewState(states[1]);
				if (states.Length > 2 && states[2] != null)
					((IStateManager)ClientSideEvents).LoadViewState(states[2]);
			}
		}
		protected override object SaveViewState() {
			// The slot order here must match LoadViewState.
			object[] states = new object[3];
			states[0] = base.SaveViewState();
			states[1] = ((IStateManager)LookAndFeel).SaveViewState();
			states[2] = ((IStateManager)ClientSideEvents).SaveViewState();
			return states;
		}
		/// <summary>
		/// Tracking the children goes through their getters, so both objects exist once tracking
		/// has begun.
		/// </summary>
		protected override void TrackViewState() {
			base.TrackViewState();
			((IStateManager)LookAndFeel).TrackViewState();
			((IStateManager)ClientSideEvents).TrackViewState();
		}

		#region ILookAndFeelOwner implementation
		LookAndFeel ILookAndFeelOwner.GetLookAndFeel()
		{
			return GetLookAndFeel();
		}

		LookAndFeel ILookAndFeelOwner.GetParentLookAndFeel()
		{
			return GetParentLookAndFeel();
		}

		ASPxLookAndFeelController ILookAndFeelOwner.GetLookAndFeelController()
		{
			return GetLookAndFeelController();
		}

		bool ILookAndFeelOwner.GetDefaultUsePressedStyle()
		{
			return GetDefaultUsePressedStyle();
		}

		bool ILookAndFeelOwner.GetDefaultUseHotTrackStyle()
		{
			return GetDefaultUseHotTrackStyle();
		}

		bool ILookAndFeelOwner.GetDefaultNative()
		{
			return GetDefaultNative();
		}

		bool ILookAndFeelOwner.SupportNativeRender()
		{
			return SupportNativeRender();
		}

		void ILookAndFeelOwner.ApplyControlStyleToActualStyle(LookAndFeelStyle controlStyle,
			LookAndFeelStyle style, LookAndFeelStyleKind styleKind)
		{
			ApplyControlStyleToActualStyle(controlStyle, style, styleKind); 
		}

		void ILookAndFeelOwner.OnLookAndFeelChanged()
		{
			LookAndFeelChanged();
		}

		void ILookAndFeelOwner.OnLookAndFeelControllerChanged()
		{
			LookAndFeelControllerChanged();
		}
		#endregion

		#region Virtual members
		protected virtual ASPxLookAndFeelController GetLookAndFeelController()
		{
			// An editor is preferred. Without one, the container must be set, because its
			// controller is read with no null check.
			if (Editor != null)
				return ((ILookAndFeelOwner)Editor).GetLookAndFeelController();
			return Container.GetLookAndFeelController();
		}

		protected virtual LookAndFeel GetLookAndFeel()
		{
			return this.LookAndFeel;
		}

		protected virtual LookAndFeel GetParentLookAndFeel()
		{
			// Only a container supplies a parent look and feel; a standalone editor gets null.
			if (Container == null)
				return null;
			return Container.GetLookAndFeel();
		}
		
		protected virtual bool GetDefaultUsePressedStyle()
		{
			// Defaults: pressed style on, hot-track style off and native look off; subclasses
			// override these.
			return true;
		}

		protected virtual bool GetDefaultUseHotTrackStyle()
		{
			return false;
		}

		protected virtual bool GetDefaultNative()
		{
			return false;
		}

		protected virtual bool SupportNativeRender()
		{
			// Native rendering is off here; TextBoxPropertiesBase turns it on.
			return false;
		}

		protected virtual void ApplyControlStyleToActualStyle(
			LookAndFeelStyle controlStyle, LookAndFeelStyle style, LookAndFeelStyleKind styleKind)
		{
			// For editor, label, popup and calendar styles, the whole control style is copied. It
			// is made borderless when there is no editor, which is the in-place case. Every other
			// style kind copies only the font.
			if (styleKind == LookAndFeelStyleKind.Editor || styleKind == LookAndFeelStyleKind.Lable ||
				styleKind == LookAndFeelStyleKind.Popup || styleKind == LookAndFeelStyleKind.Calendar)
			{
				LookAndFeelStyle calendareStyle = new LookAndFeelStyle();
				calendareStyle.CopyFrom(controlStyle);
				if (Editor == null)
					calendareStyle = calendareStyle.GetBorderLessStyle();
				style.CopyFrom(calendareStyle);
				return;
			}
			style.CopyFrom(controlStyle.GetStyleFont());
		}

		protected virtual void LookAndFeelChanged()
		{
			// An editor takes the notice if bound, otherwise a container; with neither bound,
			// nothing happens.
			if (Editor != null)
				((ILookAndFeelOwner)Editor).OnLookAndFeelChanged();
			else if (Container != null)
				Container.LookAndFeelChanged();
		}

		protected virtual void LookAndFeelControllerChanged()
		{
			if (Editor != null)
				((ILookAndFeelOwner)Editor).OnLookAndFeelControllerChanged();
			else if (Container != null)
				Container.LookAndFeelControllerChanged();
		}
		#endregion

		#region ILookAndFeelStyleOwner implementation 
		void ILookAndFeelStyleOwner.OnLookAndFeelStyleChanged()
		{
			// Only an editor is notified; container-bound settings ignore style changes.
			if (Editor != null)
				((ILookAndFeelStyleOwner)Editor).OnLookAndFeelStyleChanged();
		}
		#endregion

		string IClientSideEventsOwner.GetUniqueId()
		{
			// In-place settings use the container's editor ID built with false. Otherwise the
			// editor's ClientID is used, so an editor must be bound.
			if (container != null)
				return container.GetEditorID(false);
			return Editor.ClientID;
		}

		/// <summary>
		/// Each concrete settings type builds its own editor control bound to itself, passing the
		/// edit state through.
		/// </summary>
		protected internal abstract ASPxEditorBase CreateEditor(bool editState);
	}
}
