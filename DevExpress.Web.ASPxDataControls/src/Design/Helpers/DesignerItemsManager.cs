/*
 * Supplies static factories that each build one page entry for a component editor's navigator.
 * Each entry is an ASPxDesignerItem made from a group caption, a page caption, the editor frame
 * type to host and a large and a small icon. Every factory first points the shared ImagesManager
 * at this assembly's image resources and only then loads the icons. The path and container type it
 * sets are static and shared by all callers, so that order must hold. The captions are public
 * static strings, and the factories read them each time they build an item.
 */
namespace DevExpress.Web.ASPxDataControls.Design.Helpers {
	#region using
	using System.Drawing;
	using System.ComponentModel.Design;
	using DevExpress.Web.ASPxDataControls.Design.Frames;
	#endregion
	/// <summary>
	/// Holds no instance state: the only state the factories touch is ImagesManager's static path
	/// and container type, which every factory overwrites before reading any images.
	/// </summary>
	public class DesignerItemsManager {
		/// <summary>
		/// retrun item from Images but in ASPxDataControls application
		/// </summary>
		/// <returns></returns>
		public static ASPxDesignerItem CreateClientSideEventsDesignerItem() {

			// Must come before the GetImageFromResource calls, because ImagesManager reads its
			// static path and type at load time. If another caller had last pointed them
			// elsewhere, "events.png" would be looked up under that other prefix and assembly. If
			// they were never set, the null container type would throw when its Assembly is read.
			SwitchImagesManagerToASPxDataControlsAssembly();

			// Arguments go in this order: group caption, page caption, an empty string, the frame
			// type the page hosts, the image from the plain file and the image from the 16x16
			// file. This page goes into the "Main" group.
			ASPxDesignerItem item = new ASPxDesignerItem(
				MainGroupNavBarCaption,
				ClientSideEventsItemNavBarCaption,
				string.Empty,
				typeof(ClientEventsEditorFrame),
				GetImageFromResource("events.png"),
				GetImageFromResource("events16x16.png")
				);

			// A new item is built on every call and nothing is cached, so each call loads both
			// images from the resources again.
			return item;
		}
		/// <summary>
		/// retrun item from Images but in ASPxDataControls application
		/// </summary>
		/// <returns></returns>
		public static ASPxDesignerItem CreateDataControllerDatabindDesignerItem() {

			// Resets the shared image source even though the previous factory may have just set
			// the same values, so each factory works no matter which one ran before it.
			SwitchImagesManagerToASPxDataControlsAssembly();

			// Shares its caption and both icons with CreateASPxEditorDataBindDesignerItem and
			// CreateDataBindDesignerItem; only the frame type passed here tells the three apart.
			ASPxDesignerItem item = new ASPxDesignerItem(
				MainGroupNavBarCaption,
				DataBindingItemNavBarCaption,
				string.Empty,
				typeof(DataControllerDatabindDesignerFrame),
				GetImageFromResource("dataBinding.png"),
				GetImageFromResource("dataBinding16x16.png")
				);

			return item;
		}
		/// <summary>
		/// retrun item from Images but in ASPxDataControls application
		/// </summary>
		/// <returns></returns>
		public static ASPxDesignerItem CreateDataControllerPropertiesDesignerItem() {
			// Same reset of the shared image path and container type, needed before the two icon
			// loads below.
			SwitchImagesManagerToASPxDataControlsAssembly();

			// Uses the same "properties" icon pair as CreateEditorPropertiesDesignerItem but a
			// different caption and frame.
			ASPxDesignerItem item = new ASPxDesignerItem(
				MainGroupNavBarCaption,
				PropertiesItemNavBarCaption,
				string.Empty,
				typeof(DataControllerPropertiesEditorFrame),
				GetImageFromResource("properties.png"),
				GetImageFromResource("properties16x16.png")
				);

			return item;
		}
		public static ASPxDesignerItem CreateDataControllerColumnCollectionDesignerItem() {

			SwitchImagesManagerToASPxDataControlsAssembly();

			// Columns page of the data controller: the DataControllerColumns frame, with the List Items icons.
			ASPxDesignerItem item = new ASPxDesignerItem(
				MainGroupNavBarCaption,
				ColumnsItemNavBarCaption,
				string.Empty,
				typeof(DataControllerColumns),
				GetImageFromResource("listItems.png"),
				GetImageFromResource("listItems16x16.png")
				);

			return item;
		}
		/// <summary>
		/// retrun item from Images but in ASPxDataControls application
		/// </summary>
		/// <returns></returns>
		public static ASPxDesignerItem CreateLookAndFeelDesignerItem() {

			// Resets the image source before any resource name is built.
			SwitchImagesManagerToASPxDataControlsAssembly();

			// The first item here placed in the "View Settings" group rather than "Main". The
			// small icon is read from "lookFeel216x16.png". Resource names must match the embedded
			// files exactly, so this one cannot be assumed to follow the usual name plus "16x16"
			// pattern.
			ASPxDesignerItem item = new ASPxDesignerItem(
				ViewSettingsGroupNavBarCaption,
				LookAndFeelItemNavBarCaption,
				string.Empty,
				typeof(LookAndFeelDesignerFrame),
				GetImageFromResource("lookFeel.png"),
				GetImageFromResource("lookFeel216x16.png")
				);

			return item;
		}
		/// <summary>
		/// retrun item from Images but in ASPxDataControls application
		/// </summary>
		/// <returns></returns>
		public static ASPxDesignerItem CreateLookAndFeelElementsSettingsDesignerItem() {

			SwitchImagesManagerToASPxDataControlsAssembly();

			// View Settings page for element settings, with its own icon pair named after the
			// page.
			ASPxDesignerItem item = new ASPxDesignerItem(
				ViewSettingsGroupNavBarCaption,
				LookAndFeelElementsSettingsItemNavBarCaption,
				string.Empty,
				typeof(LookAndFeelElementsSettingsEditorFrame),
				GetImageFromResource("lookFeelElementsSettings.png"),
				GetImageFromResource("lookFeelElementsSettings16x16.png")
				);

			return item;
		}
		/// <summary>
		/// retrun item from Images but in ASPxDataControls application
		/// </summary>
		/// <returns></returns>
		public static ASPxDesignerItem CreateAutoFormatDesignerItem() {

			SwitchImagesManagerToASPxDataControlsAssembly();

			// The "AutoFormat" caption and autoFormat icons used here are reused by
			// CreateLookAndFeelThemeItem below.
			ASPxDesignerItem item = new ASPxDesignerItem(
				ViewSettingsGroupNavBarCaption,
				LookAndFeelAutoFormatNavBarCaption,
				string.Empty,
				typeof(AutoFormatDesignerFrame),
				GetImageFromResource("autoFormat.png"),
				GetImageFromResource("autoFormat16x16.png")
				);

			return item;
		}
		/// <summary>
		/// retrun item from Images but in ASPxDataControls application
		/// </summary>
		public static ASPxDesignerItem CreateLookAndFeelThemeItem() {

			// Same image source reset, required before the two GetImageFromResource calls.
			SwitchImagesManagerToASPxDataControlsAssembly();

			// Identical to CreateAutoFormatDesignerItem in group, caption and both icons. Only the
			// frame type, LookAndFeelThemeEditorFrame, differs, so an item from one factory can
			// only be told from the other's by its frame.
			ASPxDesignerItem item = new ASPxDesignerItem(
				ViewSettingsGroupNavBarCaption,
				LookAndFeelAutoFormatNavBarCaption,
				string.Empty,
				typeof(LookAndFeelThemeEditorFrame),
				GetImageFromResource("autoFormat.png"),
				GetImageFromResource("autoFormat16x16.png")
				);

			return item;
		}
		/// <summary>
		/// retrun item from Images but in ASPxDataControls application
		/// </summary>
		/// <returns></returns>
		public static ASPxDesignerItem CreateStylesDesignerItem() {

			SwitchImagesManagerToASPxDataControlsAssembly();

			// Styles page in the View Settings group, hosting StyleDesignerFrame.
			ASPxDesignerItem item = new ASPxDesignerItem(
				ViewSettingsGroupNavBarCaption,
				StylesItemNavBarCaption,
				string.Empty,
				typeof(StyleDesignerFrame),
				GetImageFromResource("styles.png"),
				GetImageFromResource("styles16x16.png")
				);

			return item;
		}
		/// <summary>
		/// retrun item from Images but in ASPxDataControls application
		/// </summary>

		public static ASPxDesignerItem CreateASPxButtonGeneralSettingsDesignerItem() {

			SwitchImagesManagerToASPxDataControlsAssembly();

			// One of twelve factories in this class that return the "General" caption with the
			// general.png pair. Each passes its own settings frame for one control type, so the
			// frame is the only varying argument among them.
			ASPxDesignerItem item = new ASPxDesignerItem(
				MainGroupNavBarCaption,
				GeneralSettingsItemNavBarCaption,
				string.Empty,
				typeof(ASPxButtonGeneralSettingsEditorFrame),
				GetImageFromResource("general.png"),
				GetImageFromResource("general16x16.png")
				);

			return item;
		}
		/// <summary>
		/// retrun item from Images but in ASPxDataControls application
		/// </summary>

		public static ASPxDesignerItem CreateASPxEditorDataBindDesignerItem() {

			// Image source reset; the twelve "General" factories all repeat it, so any one of them
			// can be called first.
			SwitchImagesManagerToASPxDataControlsAssembly();

			// Data Binding page for editors; same caption and icons as the data controller and
			// generic data binding items.
			ASPxDesignerItem item = new ASPxDesignerItem(
				MainGroupNavBarCaption,
				DataBindingItemNavBarCaption,
				string.Empty,
				typeof(ASPxEditorDataBindDesignerFrame),
				GetImageFromResource("dataBinding.png"),
				GetImageFromResource("dataBinding16x16.png")
				);

			return item;
		}
		/// <summary>
		/// retrun item from Images but in ASPxDataControls application
		/// </summary>

		public static ASPxDesignerItem CreateASPxEditorGeneralDesignerItem() {

			SwitchImagesManagerToASPxDataControlsAssembly();

			// General settings page hosting ASPxEditorGeneralSettingsEditorFrame, in the "Main"
			// group.
			ASPxDesignerItem item = new ASPxDesignerItem(
				MainGroupNavBarCaption,
				GeneralSettingsItemNavBarCaption,
				string.Empty,
				typeof(ASPxEditorGeneralSettingsEditorFrame),
				GetImageFromResource("general.png"),
				GetImageFromResource("general16x16.png")
				);

			return item;
		}
		/// <summary>
		/// retrun item from Images but in ASPxDataControls application
		/// </summary>
		/// <returns></returns>
		public static ASPxDesignerItem CreateEditorPropertiesDesignerItem() {

			SwitchImagesManagerToASPxDataControlsAssembly();

			// Caption "Editor Properties" is distinct from "Properties", though both items show
			// the properties icons.
			ASPxDesignerItem item = new ASPxDesignerItem(
				MainGroupNavBarCaption,
				EditorPropertiesSettingsItemNavBarCaption,
				string.Empty,
				typeof(EditorPropertiesDesignerFrame),
				GetImageFromResource("properties.png"),
				GetImageFromResource("properties16x16.png")
				);

			return item;
		}
		/// <summary>
		/// retrun item from Images but in ASPxDataControls application
		/// </summary>

		public static ASPxDesignerItem CreateASPxCheckBoxGeneralDesignerItem() {

			SwitchImagesManagerToASPxDataControlsAssembly();

			// General page for the check box frame; the caption and icons are the shared "General"
			// set.
			ASPxDesignerItem item = new ASPxDesignerItem(
				MainGroupNavBarCaption,
				GeneralSettingsItemNavBarCaption,
				string.Empty,
				typeof(ASPxCheckBoxGeneralSettingsEditorFrame),
				GetImageFromResource("general.png"),
				GetImageFromResource("general16x16.png")
				);

			return item;
		}
		/// <summary>
		/// retrun item from Images but in ASPxDataControls application
		/// </summary>

		public static ASPxDesignerItem CreateASPxLabelGeneralDesignerItem() {

			SwitchImagesManagerToASPxDataControlsAssembly();

			// General page for the label frame.
			ASPxDesignerItem item = new ASPxDesignerItem(
				MainGroupNavBarCaption,
				GeneralSettingsItemNavBarCaption,
				string.Empty,
				typeof(ASPxLabelGeneralSettingsEditorFrame),
				GetImageFromResource("general.png"),
				GetImageFromResource("general16x16.png")
				);

			return item;
		}
		/// <summary>
		/// retrun item from Images but in ASPxDataControls application
		/// </summary>

		public static ASPxDesignerItem CreateASPxHyperLinkGeneralDesignerItem() {

			SwitchImagesManagerToASPxDataControlsAssembly();

			// General page for the hyperlink frame.
			ASPxDesignerItem item = new ASPxDesignerItem(
				MainGroupNavBarCaption,
				GeneralSettingsItemNavBarCaption,
				string.Empty,
				typeof(ASPxHyperLinkGeneralSettingsEditorFrame),
				GetImageFromResource("general.png"),
				GetImageFromResource("general16x16.png")
				);

			return item;
		}
		/// <summary>
		/// retrun item from Images but in ASPxDataControls application
		/// </summary>

		public static ASPxDesignerItem CreateASPxImageGeneralDesignerItem() {

			SwitchImagesManagerToASPxDataControlsAssembly();

			// General page for the image frame.
			ASPxDesignerItem item = new ASPxDesignerItem(
				MainGroupNavBarCaption,
				GeneralSettingsItemNavBarCaption,
				string.Empty,
				typeof(ASPxImageGeneralSettingsEditorFrame),
				GetImageFromResource("general.png"),
				GetImageFromResource("general16x16.png")
				);

			return item;
		}
		/// <summary>
		/// retrun item from Images but in ASPxDataControls application
		/// </summary>

		public static ASPxDesignerItem CreateASPxBinaryImageGeneralDesignerItem() {

			SwitchImagesManagerToASPxDataControlsAssembly();

			// Hosts ASPxBinaryImageEditorFrame under the same "General" caption as the other
			// general-settings factories, even though its frame name differs from their pattern.
			ASPxDesignerItem item = new ASPxDesignerItem(
				MainGroupNavBarCaption,
				GeneralSettingsItemNavBarCaption,
				string.Empty,
				typeof(ASPxBinaryImageEditorFrame),
				GetImageFromResource("general.png"),
				GetImageFromResource("general16x16.png")
				);

			return item;
		}
		/// <summary>
		/// retrun item from Images but in ASPxDataControls application
		/// </summary>

		public static ASPxDesignerItem CreateASPxSpinGeneralDesignerItem() {

			SwitchImagesManagerToASPxDataControlsAssembly();

			// General page for the spin editor frame.
			ASPxDesignerItem item = new ASPxDesignerItem(
				MainGroupNavBarCaption,
				GeneralSettingsItemNavBarCaption,
				string.Empty,
				typeof(ASPxSpinGeneralSettingsEditorFrame),
				GetImageFromResource("general.png"),
				GetImageFromResource("general16x16.png")
				);

			return item;
		}
		/// <summary>
		/// retrun item from Images but in ASPxDataControls application
		/// </summary>
		public static ASPxDesignerItem CreateASPxDateEditorsGeneralDesignerItem() {

			SwitchImagesManagerToASPxDataControlsAssembly();

			// General page for the date editors frame.
			ASPxDesignerItem item = new ASPxDesignerItem(
				MainGroupNavBarCaption,
				GeneralSettingsItemNavBarCaption,
				string.Empty,
				typeof(ASPxDateEditorsGeneralSettingsEditorFrame),
				GetImageFromResource("general.png"),
				GetImageFromResource("general16x16.png")
				);

			return item;
		}
		/// <summary>
		/// retrun item from Images but in ASPxDataControls application
		/// </summary>

		public static ASPxDesignerItem CreateButtonsCollectionDesignerItem() {

			SwitchImagesManagerToASPxDataControlsAssembly();

			// Uses the generic CollectionEditorFrame, the same frame type as
			// CreateListItemsCollectionDesignerItem. The two items differ only in caption and
			// icons, and neither carries any reference to the collection being edited. The small
			// icon comes from "2buttons16x16.png", not "buttons16x16.png".
			ASPxDesignerItem item = new ASPxDesignerItem(
				MainGroupNavBarCaption,
				ButtonsItemNavBarCaption,
				string.Empty,
				typeof(CollectionEditorFrame),
				GetImageFromResource("buttons.png"),
				GetImageFromResource("2buttons16x16.png")
				);

			return item;
		}
		/// <summary>
		/// retrun item from Images but in ASPxDataControls application
		/// </summary>

		public static ASPxDesignerItem CreateASPxButtonEditorGeneralDesignerItem() {

			SwitchImagesManagerToASPxDataControlsAssembly();

			// General page for the button editor frame.
			ASPxDesignerItem item = new ASPxDesignerItem(
				MainGroupNavBarCaption,
				GeneralSettingsItemNavBarCaption,
				string.Empty,
				typeof(ASPxButtonEditorGeneralSettingsEditorFrame),
				GetImageFromResource("general.png"),
				GetImageFromResource("general16x16.png")
				);

			return item;
		}
		/// <summary>
		/// retrun item from Images but in ASPxDataControls application
		/// </summary>

		public static ASPxDesignerItem CreateListItemsCollectionDesignerItem() {

			SwitchImagesManagerToASPxDataControlsAssembly();

			// List Items page; same CollectionEditorFrame type as the Buttons page, with its own
			// caption and icons.
			ASPxDesignerItem item = new ASPxDesignerItem(
				MainGroupNavBarCaption,
				ListItemsItemNavBarCaption,
				string.Empty,
				typeof(CollectionEditorFrame),
				GetImageFromResource("listItems.png"),
				GetImageFromResource("listItems16x16.png")
				);

			return item;
		}
		/// <summary>
		/// retrun item from Images but in ASPxDataControls application
		/// </summary>

		public static ASPxDesignerItem CreateListEditorsGeneralDesignerItem() {

			SwitchImagesManagerToASPxDataControlsAssembly();

			// General page shared by the list editors frame.
			ASPxDesignerItem item = new ASPxDesignerItem(
				MainGroupNavBarCaption,
				GeneralSettingsItemNavBarCaption,
				string.Empty,
				typeof(ListEditorsGeneralSettingsEditorFrame),
				GetImageFromResource("general.png"),
				GetImageFromResource("general16x16.png")
				);

			return item;
		}
		/// <summary>
		/// retrun item from Images but in ASPxDataControls application
		/// </summary>

		public static ASPxDesignerItem CreateDataBindDesignerItem() {

			SwitchImagesManagerToASPxDataControlsAssembly();

			// Generic Data Binding page with DataBindDesignerFrame; it has the same caption and
			// icons as the other two data binding factories.
			ASPxDesignerItem item = new ASPxDesignerItem(
				MainGroupNavBarCaption,
				DataBindingItemNavBarCaption,
				string.Empty,
				typeof(DataBindDesignerFrame),
				GetImageFromResource("dataBinding.png"),
				GetImageFromResource("dataBinding16x16.png")
				);

			return item;
		}
		/// <summary>
		/// retrun item from Images but in ASPxDataControls application
		/// </summary>
		public static ASPxDesignerItem CreateASPxDataNavigatorImagesDesignerItem() {
			SwitchImagesManagerToASPxDataControlsAssembly();

			// Images page in the View Settings group. Its icon pair is also used by the Paths item
			// further down.
			ASPxDesignerItem item = new ASPxDesignerItem(
				ViewSettingsGroupNavBarCaption,
				ImagesItemNavBarCaption,
				string.Empty,
				typeof(ASPxDataNavigatorImagesEditorFrame),
				GetImageFromResource("images.png"),
				GetImageFromResource("images16x16.png")
				);

			return item;
		}
		/// <summary>
		/// retrun item from Images but in ASPxDataControls application
		/// </summary>
		public static ASPxDesignerItem CreateASPxDataNavigatorToolTipsDesignerItem() {

			SwitchImagesManagerToASPxDataControlsAssembly();

			// Button ToolTips page in View Settings, with toolTips icons.
			ASPxDesignerItem item = new ASPxDesignerItem(
				ViewSettingsGroupNavBarCaption,
				ButtonTooltipsItemNavBarCaption,
				string.Empty,
				typeof(ASPxDataNavigatorToolTipsEditorFrame),
				GetImageFromResource("toolTips.png"),
				GetImageFromResource("toolTips16x16.png")
				);

			return item;
		}
		/// <summary>
		/// retrun item from Images but in ASPxDataControls application
		/// </summary>

		public static ASPxDesignerItem CreateASPxDataNavigatorGeneralDesignerItem() {

			SwitchImagesManagerToASPxDataControlsAssembly();

			// General page for the data navigator frame, in "Main" rather than View Settings.
			ASPxDesignerItem item = new ASPxDesignerItem(
				MainGroupNavBarCaption,
				GeneralSettingsItemNavBarCaption,
				string.Empty,
				typeof(ASPxDataNavigatorGeneralSettingsEditorFrame),
				GetImageFromResource("general.png"),
				GetImageFromResource("general16x16.png")
				);

			return item;
		}
		/// <summary>
		/// retrun item from Images but in ASPxDataControls application
		/// </summary>

		public static ASPxDesignerItem CreateASPxDataNavigatorBarItemsCollectionDesignerItem() {

			SwitchImagesManagerToASPxDataControlsAssembly();

			// Bar Items page uses its own BarItemsCollectionEditorFrame, not the generic
			// CollectionEditorFrame used by the Buttons and List Items pages.
			ASPxDesignerItem item = new ASPxDesignerItem(
				MainGroupNavBarCaption,
				BarItemsItemNavBarCaption,
				string.Empty,
				typeof(BarItemsCollectionEditorFrame),
				GetImageFromResource("barItems.png"),
				GetImageFromResource("barItems16x16.png")
				);

			return item;
		}
		/// <summary>
		/// retrun item from Images but in ASPxDataControls application
		/// </summary>

		public static ASPxDesignerItem CreateASPxDataNavigatorButtonsDesignerItem() {

			SwitchImagesManagerToASPxDataControlsAssembly();

			// Caption is the longest one here, "Predefined Buttons & Status Sections". The icons
			// come from the buttonsBarPreDef pair.
			ASPxDesignerItem item = new ASPxDesignerItem(
				MainGroupNavBarCaption,
				PredefinedButtonsAndStatusSectionsItemNavBarCaption,
				string.Empty,
				typeof(ASPxDataNavigatorButtonsEditorFrame),
				GetImageFromResource("buttonsBarPreDef.png"),
				GetImageFromResource("buttonsBarPreDef16x16.png")
				);

			return item;
		}
		/// <summary>
		/// retrun item from Images but in ASPxDataControls application
		/// </summary>
		public static ASPxDesignerItem CreateLookAndFeelControllerPathsDesignerItem() {

			SwitchImagesManagerToASPxDataControlsAssembly();

			// The Paths page goes into "Main" but reuses the images.png pair that the navigator
			// Images page shows under View Settings.
			ASPxDesignerItem item = new ASPxDesignerItem(
				MainGroupNavBarCaption,
				PathsItemNavBarCaption,
				string.Empty,
				typeof(LookAndFeelControllerPaths),
				GetImageFromResource("images.png"),
				GetImageFromResource("images16x16.png")
				);
			return item;
		}

		/// <summary>
		/// The captions below are mutable public static fields, not constants. Any code may
		/// reassign them, and every item created after that picks up the new text because the
		/// factories read them on each call.
		/// </summary>
		public static string LookAndFeelStyleFiltersItemNavBarCaption = "LookAndFeel Filters";

		public static string ImagesItemNavBarCaption = "Images";
		public static string ButtonTooltipsItemNavBarCaption = "Button ToolTips";
		public static string PredefinedButtonsAndStatusSectionsItemNavBarCaption = "Predefined Buttons & Status Sections";
		public static string PathsItemNavBarCaption = "Paths";
		/// <summary>
		/// "Main" and "View Settings" (further down) are the only two group captions the factories
		/// pass as their first argument.
		/// </summary>
		public static string MainGroupNavBarCaption = "Main";

		public static string DataBindingItemNavBarCaption = "Data Binding";
		public static string BarItemsItemNavBarCaption = "Bar Items";
		public static string ClientSideEventsItemNavBarCaption = "Client-Side Events";
		public static string ButtonsItemNavBarCaption = "Buttons";
		public static string ListItemsItemNavBarCaption = "List Items";
		public static string ColumnsItemNavBarCaption = "Columns";
		public static string PropertiesItemNavBarCaption = "Properties";
		/// <summary>
		/// Caption read by the twelve general-settings factories, so changing it renames all of
		/// those pages at once.
		/// </summary>
		public static string GeneralSettingsItemNavBarCaption = "General";
		public static string EditorPropertiesSettingsItemNavBarCaption = "Editor Properties";
		public static string ViewSettingsGroupNavBarCaption = "View Settings";
		public static string LookAndFeelItemNavBarCaption = "Look & Feel";
		public static string LookAndFeelElementsSettingsItemNavBarCaption = "Look & Feel Elements Settings";
		public static string LookAndFeelAutoFormatNavBarCaption = "AutoFormat";
		public static string StylesItemNavBarCaption = "Styles";

		/// <summary>
		/// switch images manager to images from ASPxDataControls assembly
		/// </summary>
		protected static void SwitchImagesManagerToASPxDataControlsAssembly() {
			// Prefix that ImagesManager joins to a file name with a dot. For example, "events.png"
			// is requested as this prefix followed by ".events.png", which must match an embedded
			// resource name exactly.
			ImagesManager.ImagesPath = "DevExpress.Web.ASPxDataControls.ASPxDataControlsDesigner.Images";
			// The images are read from the assembly that defines WebControlEditor, so the
			// resources must be embedded there.
			ImagesManager.ImagesTypeContainer = typeof(WebControlEditor);
		}
		protected static Image GetImageFromResource(string imageName) {
			// Protected wrapper so derived managers load images through the same shared path and
			// type that the switch above has just set.
			return ImagesManager.GetImageFromResource(imageName);
		}
	}
}
