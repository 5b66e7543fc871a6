/*
 * Declares the public properties of the hyperlink, text box and memo editors, the client-side
 * event handler properties for editors, text boxes and button editors, and the per-button settings
 * used by button editors. Most properties hold no fields; they read and write through keyed
 * helpers such as ViewState, GetStringProperty/SetStringProperty and
 * GetEventHandler/SetEventHandler. The key string and default in each getter must match those in
 * its setter. The typed EditorProperties accessors cast the base value with "as", so they yield
 * null if the base holds properties of another type.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Security.Permissions;

using Design = DevExpress.Web.ASPxDataControls.Design;
using I = DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls {
	[ToolboxData("<{0}:ASPxHyperLink runat=server Text=ASPxHyperLink></{0}:ASPxHyperLink>")]
	[Designer(typeof(Design.ASPxHyperLinkDesigner))]
	public partial class ASPxHyperLink : ASPxTextEditBase {
		#region Events
		[
		Browsable(false),
		]
		public new event ValidateValueEventHandler ValidateValue {
			// Hides the base event with empty accessors, so handlers attached through this type
			// are dropped and never stored.
			add { }
			remove { }
		}
		#endregion
		#region Standard Editor Properties
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		]
		public override bool ReadOnly {
			// Only a getter exists here, so this property reports whatever is stored under the
			// "ReadOnly" key, defaulting to false.
			get { return GetBooleanProperty("ReadOnly", false); }
		}
		#endregion
		#region HyperLink Properties
		[
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		Category("Properties"),
		Description("Gets or sets the properties specific to the ASPxHyperLink editor. ")
		]
		public new HyperLinkProperties EditorProperties {
			// CreateEditorProperties in the rendering part creates HyperLinkProperties, so this
			// cast normally succeeds for a hyperlink.
			get { return base.EditorProperties as HyperLinkProperties; }
			set { base.EditorProperties = value; }
		}
		[
		Bindable(true),
		DefaultValue(""),
		Description("Gets the value of the data field which the editor's hyperlink URL is bound to."),
		]
		public string NavigateURL {
			// A null value reads as "", and any other value is converted with ToString. Setting
			// this stores a string, while BindValues stores the raw column value.
			get { return (NavigateURLValue == null) ? "" : NavigateURLValue.ToString(); }
			set { NavigateURLValue = value; }
		}
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		]
		public object NavigateURLValue {
			// Both NavigateURL and NavigateURLValue share the "URLVal" ViewState entry, so the URL
			// survives postbacks along with view state.
			get { return ViewState["URLVal"]; }
			set { ViewState["URLVal"] = value; }
		}
		#endregion
	}
	[ToolboxData("<{0}:ASPxTextBox runat=server Text=\"\"></{0}:ASPxTextBox>")]
	public partial class ASPxTextBox : ASPxTextBoxBase {
		/// <summary>
		/// Returned by GetClientScriptObjectClass in the text box's other part.
		/// </summary>
		internal static readonly string TextBoxClientScriptObjectClass = "ASPxClientTextBox";

		[
		NotifyParentProperty(true),
		Category("Properties"),
		Description("Gets or sets the properties specific to the ."),
		PersistenceMode(PersistenceMode.InnerProperty),
		]
		public new TextBoxProperties EditorProperties {
			// Cast with "as"; TextBoxProperties is what CreateEditorProperties creates for this
			// control.
			get { return base.EditorProperties as TextBoxProperties; }
			set { base.EditorProperties = value; }
		}
	}
	[ToolboxData("<{0}:ASPxMemo runat=server Text=\"\"></{0}:ASPxMemo>")]
	public partial class ASPxMemo : ASPxTextBoxBase {
		private I.LookAndFeelMultiLineEditor editor = null;

		#region Memo Overrides
		[
		NotifyParentProperty(true),
		Category("Properties"),
		Description("Gets or sets the properties specific to the  control. "),
		PersistenceMode(PersistenceMode.InnerProperty),
		]
		public new MemoProperties EditorProperties {
			// Cast with "as", so this yields null unless the base holds MemoProperties.
			get { return base.EditorProperties as MemoProperties; }
			set { base.EditorProperties = value; }
		}
		#endregion
	}
	public partial class EditorClientSideEvents : ClientSideEvents {
		#region Events
		[
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		Description("Gets an object that allows a client-side handler to be specified for a client editor's ASPxClientEditorBase.Init event.")
		]
		public ClientSideEventHandler Init {
			// Each handler is stored under its event name. EditorClientSideEvents.Assign copies
			// exactly these six handlers, so a new one here must also be added there.
			get { return GetEventHandler("Init"); }
			set { SetEventHandler("Init", value); }
		}
		[
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		Description("Gets an object that allows a client-side handler to be specified for a client editor's ASPxClientEditorBase.KeyDown event.")
		]
		public ClientSideEventHandler KeyDown {
			get { return GetEventHandler("KeyDown"); }
			set { SetEventHandler("KeyDown", value); }
		}
		[
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		Description("Gets an object that allows a client-side handler to be specified for a client editor's ASPxClientEditorBase.KeyUp event.")
		]
		public ClientSideEventHandler KeyUp {
			get { return GetEventHandler("KeyUp"); }
			set { SetEventHandler("KeyUp", value); }
		}
		[
		PersistenceMode(PersistenceMode.InnerProperty),
		DefaultValue(""),
		NotifyParentProperty(true),
		Description("Gets an object that allows a client-side handler to be specified for a client editor's ASPxClientEditorBase.Validate event.")
		]
		public ClientSideEventHandler Validate {
			get { return GetEventHandler("Validate"); }
			set { SetEventHandler("Validate", value); }
		}
		[
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		Description("Gets a ClientSideEventHandler  object that allows a client-side handler to be specified for a client editor's ASPxClientEditorBase.GotFocus event.")
		]
		public ClientSideEventHandler GotFocus {
			get { return GetEventHandler("GotFocus"); }
			set { SetEventHandler("GotFocus", value); }
		}
		[
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		Description("Gets a ClientSideEventHandler  object that allows a client-side handler to be specified for a client editor's ASPxClientEditorBase.LostFocus event.")
		]
		public ClientSideEventHandler LostFocus {
			get { return GetEventHandler("LostFocus"); }
			set { SetEventHandler("LostFocus", value); }
		}
		#endregion
	}
	public partial class TextBoxClientSideEventsBase : EditorClientSideEvents {
		#region Events
		[
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		Description("Gets an object that allows a client-side handler to be specified for the client text editor's ASPxClientTextBoxBase.TextChanged event.")
		]
		public ClientSideEventHandler TextChanged {
			// The only handler copied by TextBoxClientSideEventsBase.Assign beyond the base editor
			// events.
			get { return GetEventHandler("TextChanged"); }
			set { SetEventHandler("TextChanged", value); }
		}
		#endregion
	}
	public partial class ButtonEditClientSideEvents : TextBoxClientSideEventsBase {
		#region Events
		[
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		Description("Gets an object that allows you to specify a client-side handler for a client button editor's ASPxClientButtonEdit.ButtonClick event.")
		]
		public ClientSideEventHandler ButtonClick {
			// The only handler copied by ButtonEditClientSideEvents.Assign beyond the text box
			// events.
			get { return GetEventHandler("ButtonClick"); }
			set { SetEventHandler("ButtonClick", value); }
		}
		#endregion
	}
	public partial class EditorButton : CollectionItem {
		#region Properties
		[
		NotifyParentProperty(true),
		DefaultValue(""),
		Description("Gets or sets the text displayed within the editor button.")
		]
		public string Text {
			// The default passed to GetStringProperty and SetStringProperty matches the
			// DefaultValue attribute, so designers omit unchanged values from markup.
			get { return GetStringProperty("Text", ""); }
			set { SetStringProperty("Text", "", value); }
		}
		[
		NotifyParentProperty(true),
		DefaultValue(""),
		Description("Gets or sets the tooltip text of the editor button.")
		]
		public string ToolTip {
			get { return GetStringProperty("ToolTip", ""); }
			set { SetStringProperty("ToolTip", "", value); }
		}
		[
		NotifyParentProperty(true),
		DefaultValue("edtButton.gif"),
		Description("Gets or sets the URL pointing to the image displayed within the button.")
		]
		[Editor(typeof(Design.ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string ImageUrl {
			// Unlike the other image URLs, this one defaults to "edtButton.gif" rather than "".
			get { return GetStringProperty("ImageUrl", "edtButton.gif"); }
			set { SetStringProperty("ImageUrl", "edtButton.gif", value); }
		}
		[
		NotifyParentProperty(true),
		DefaultValue(""),
		Description("Gets or sets the URL pointing to the image displayed within the hottracked button.")
		]
		[Editor(typeof(Design.ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string ImageHotTrackUrl {
			get { return GetStringProperty("ImageHotTrackUrl", ""); }
			set { SetStringProperty("ImageHotTrackUrl", "", value); }
		}
		[
		NotifyParentProperty(true),
		DefaultValue(""),
		Description("Gets or sets an URL pointing to the image displayed within the pressed button.")
		]
		[Editor(typeof(Design.ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string ImagePressedUrl {
			get { return GetStringProperty("ImagePressedUrl", ""); }
			set { SetStringProperty("ImagePressedUrl", "", value); }
		}
		[
		NotifyParentProperty(true),
		DefaultValue(true),
		Description("Gets or sets the visibility status of the editor button.")
		]
		public bool Visible {
			get { return GetBooleanProperty("Visible", true); }
			set { SetBooleanProperty("Visible", true, value); }
		}
		[
		NotifyParentProperty(true),
		DefaultValue(typeof(Unit), ""),
		Description("Gets or sets the editor button's width.")
		]
		public Unit Width {
			// DefaultValue(typeof(Unit), "") converts "" to an empty Unit, matching the Unit.Empty
			// default used by the getter and setter.
			get { return GetUnitProperty("Width", Unit.Empty); }
			set { SetUnitProperty("Width", Unit.Empty, value); }
		}
		#endregion
	}
	public partial class EditorButtonCollection : Collection {
		#region Properties
		[
		Description("Gets the button at the specified location.")
		]
		public new EditorButton this[int index] {
			// Casts the stored item directly, so an item that is not an EditorButton throws
			// InvalidCastException. GetItemType declares EditorButton as the item type.
			get { return (EditorButton)List[index]; }
		}
		#endregion
	}
}
