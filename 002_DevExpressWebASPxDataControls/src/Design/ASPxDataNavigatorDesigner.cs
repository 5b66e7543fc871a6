/*
 * Provides design-time support for the data navigator. It adds a "Customize Items..." verb,
 * registers the designer pages and offers template editing for the control, its buttons and its
 * status sections. The template-editing verbs are cached in templateVerbs and rebuilt only when
 * templateVerbsDirty is set. OnComponentChanged sets that flag when bar items or style members
 * change, and also when a change names no member. Each verb's frame is built by
 * CreateTemplateEditingFrame and registered in templatesItems, which maps frame template names to
 * an owner object and a property name. GetTemplateContent and SetTemplateContent resolve names
 * through that map, and disposing the designer disposes the cached verbs.
 */
namespace DevExpress.Web.ASPxDataControls.Design {
	using System;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using System.Drawing.Text;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.ComponentModel.Design.Serialization;
	using System.Web.UI.Design;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;
	using System.Web.UI.WebControls.WebParts;
	using DevExpress.Web.ASPxDataControls.Design.Helpers;

	public class ASPxDataNavigatorDesigner : ASPxLinkedDataControlDesigner, IGetDesignerFrames, ISupportDataBindingsFrame,
		ISupportLookAndFeelFrame, ISupportStylesFrame, ISupportCollectionEditorFrame {
		#region ContextMenu
		/// <summary>
		/// The control-templates verb is counted here because it is always present; the button and
		/// status-section verbs are added on top of it only when matching bar items exist.
		/// </summary>
		private const int fConstTemplateVerbsCount = 1;
		private static string fControlTemplatesCaption = "&Control Templates";
		/// <summary>
		/// Each name is used both as the template caption in the frame and as the property name
		/// read from the navigator.
		/// </summary>
		private static string[] fControlTemplatesNames = new string[] { "ButtonTemplate", "StatusSectionTemplate" };
		private static string fButtonTemplatesCaption = "Button Templates";
		/// <summary>
		/// {0} is replaced by the item's index within all of BarItems, not among buttons only. For
		/// example, a button at BarItems[3] gets the template "Button[3].ButtonTemplate".
		/// </summary>
		private static string[] fButtonTemplatesCaptions = new string[] { "Button[{0}].ButtonTemplate" };
		private static string[] fButtonTemplatesNames = new string[] { "ButtonTemplate" };
		private static string fStatusSectionTemplatesCaption = "StatusSection Templates";
		private static string[] fStatusSectionTemplatesCaptions = new string[] { "StatusSection[{0}].StatusSectionTemplate" };
		private static string[] fStatusSectionTemplatesNames = new string[] { "StatusSectionTemplate" };
		/// <summary>
		/// Holds the cached verbs between rebuilds; it is null after DisposeTemplateVerbs.
		/// </summary>
		private TemplateEditingVerb[] templateVerbs;
		#endregion

		protected internal const string DesignerActionItems = "Customize &Items...";

		/// <summary>
		/// A new "Customize Items" verb is appended to the collection returned by base.Verbs on
		/// every read of this property.
		/// </summary>
		public override DesignerVerbCollection Verbs {
			get {
				DesignerVerbCollection verbs = base.Verbs;
				verbs.Add(new DesignerVerb(DesignerActionItems, new EventHandler(OnItemsSelect)));
				return verbs;
			}
		}

		/// <summary>
		/// The enum names are computed on first use and reused afterwards.
		/// </summary>
		private string[] ButtonNames {
			get {
				if (buttonNames == null)
					buttonNames = Enum.GetNames(typeof(BarButtonType));
				return buttonNames;
			}
		}

		private string[] StatusNames {
			get {
				if (statusNames == null)
					statusNames = Enum.GetNames(typeof(BarStatusSectionType));
				return statusNames;
			}
		}

		private ASPxDataNavigator dataNavigator = null;
		/// <summary>
		/// Starts as true so that the first request for verbs builds them.
		/// </summary>
		private bool templateVerbsDirty = true;
		/// <summary>
		/// Maps each open template frame to its template items; it is cleared whenever the verbs
		/// are rebuilt.
		/// </summary>
		private ASPxTemplateDesignerItems templatesItems = new ASPxTemplateDesignerItems();
		private string[] buttonNames = null;
		private string[] statusNames = null;

		public ASPxDataNavigatorDesigner() { }

		/// <summary>
		/// The field is assigned before base.Initialize runs, so any override reached during base
		/// initialization already sees it.
		/// </summary>
		public override void Initialize(IComponent component) {
			dataNavigator = (ASPxDataNavigator)component;
			base.Initialize(component);
		}

		protected override void Dispose(bool disposing) {
			if (disposing)
				DisposeTemplateVerbs();
			base.Dispose(disposing);
		}

		public override void OnComponentChanged(object sender, ComponentChangedEventArgs e) {
			base.OnComponentChanged(sender, e);
			// A change with no member named is treated as unknown, so both the verbs and the
			// styles are marked stale in the else branch.
			if (e.Member != null) {
				string memberName = e.Member.Name;
				if (memberName.Equals("BarItems") || memberName.Equals("Button") || memberName.Equals("StatusSections"))
					OnTemplateEditingVerbsChanged();
				if (memberName.Equals("ControlStyle") || memberName.Equals("Font") || memberName.Equals("ForeColor") || memberName.Equals("BackColor"))
					OnStylesChanged();
			} else {
				OnTemplateEditingVerbsChanged();
				OnStylesChanged();
			}
		}

		/// <summary>
		/// The positional inserts run after the appends. The final order therefore begins with the
		/// data-binding item, then the bar-items collection item, then the buttons item, with the
		/// images, tool-tips and general items at the end.
		/// </summary>
		protected override void InitDesignerItems() {
			base.InitDesignerItems();
			AddDesignerItemAt(0, DevExpress.Web.ASPxDataControls.Design.Helpers.DesignerItemsManager.CreateDataBindDesignerItem());
			AddDesignerItem(DevExpress.Web.ASPxDataControls.Design.Helpers.DesignerItemsManager.CreateASPxDataNavigatorImagesDesignerItem());
			AddDesignerItem(DevExpress.Web.ASPxDataControls.Design.Helpers.DesignerItemsManager.CreateASPxDataNavigatorToolTipsDesignerItem());
			AddDesignerItem(DevExpress.Web.ASPxDataControls.Design.Helpers.DesignerItemsManager.CreateASPxDataNavigatorGeneralDesignerItem());
			AddDesignerItemAt(1, DevExpress.Web.ASPxDataControls.Design.Helpers.DesignerItemsManager.CreateASPxDataNavigatorBarItemsCollectionDesignerItem());
			AddDesignerItemAt(2, DevExpress.Web.ASPxDataControls.Design.Helpers.DesignerItemsManager.CreateASPxDataNavigatorButtonsDesignerItem());
		}

		#region ISupportDataBindingsFrame Members
		public bool IsValidDataSourceType(IComponent component) {
			return dataNavigator.IsValidDataSourceType(component);
		}
		#endregion

		#region ISupportCollectionEditorFrame Members

		public string GetNavBarItemName() {
			return "Buttons";
		}

		/// <summary>
		/// The property name is ignored; the bar-item collection is returned for any name.
		/// </summary>
		public object GetCollectionObject(string collectionPropertyName) {
			return dataNavigator.BarItems;
		}

		#endregion

		public override ClientSideEvents GetClientEventsOwnerObject() {
			return dataNavigator.ClientSideEvents;
		}

		#region Support Templates

#region ContextMenu

		/// <summary>
		/// Editing is always allowed; a template name with no stored template yields an empty
		/// string.
		/// </summary>
		public override string GetTemplateContent(ITemplateEditingFrame editingFrame, string templateName, out bool allowEditing) {
			allowEditing = true;
			ITemplate template = templatesItems.GetTemplate(editingFrame, templateName);
			string templateContent = string.Empty;
			if (template != null)
				templateContent = GetTextFromTemplate(template);
			return templateContent;
		}

		public override void SetTemplateContent(ITemplateEditingFrame editingFrame, string templateName, string templateContent) {
			ITemplate template = null;
			// Null or empty text stores a null template, which clears the template.
			if (templateContent != null && templateContent.Length != 0)
				template = GetTemplateFromText(templateContent);
			templatesItems.SetTemplate(editingFrame, templateName, template);
		}

		/// <summary>
		/// The verbs are rebuilt only when dirty, and the count is 1 plus one for buttons plus one
		/// for status sections. For example, a navigator with buttons but no status sections gets
		/// two verbs: control templates (index 0) and button templates (index 1). The indexes 0, 1
		/// and 2 are fixed whatever the verb's array position, and CreateFrameTemplateItems
		/// dispatches on them.
		/// </summary>
		protected override TemplateEditingVerb[] GetCachedTemplateEditingVerbs() {
			if (templateVerbsDirty) {
				// Clearing the map first drops the frame mappings that belonged to the verbs about
				// to be disposed.
				templatesItems.Clear();
				DisposeTemplateVerbs();
				int verbIndex = 0;
				int templatesCount = fConstTemplateVerbsCount;
				if (HasButtons())
					templatesCount++;
				if (HasStatusSections())
					templatesCount++;
				templateVerbs = new TemplateEditingVerb[templatesCount];
				templateVerbs[verbIndex] = new TemplateEditingVerb(fControlTemplatesCaption, 0, this);
				verbIndex++;
				if (HasButtons()) {
					templateVerbs[verbIndex] = new TemplateEditingVerb(fButtonTemplatesCaption, 1, this);
					verbIndex++;
				}
				if (HasStatusSections()) {
					templateVerbs[verbIndex] = new TemplateEditingVerb(fStatusSectionTemplatesCaption, 2, this);
					verbIndex++;
				}
				templateVerbsDirty = false;
			}
			return templateVerbs;
		}

		/// <summary>
		/// Every template in the frame gets the navigator's ControlStyle. The frame is registered
		/// in templatesItems so that later get and set calls can resolve its template names.
		/// </summary>
		protected override ITemplateEditingFrame CreateTemplateEditingFrame(TemplateEditingVerb verb) {
			ASPxTemplateFrameItems templatesFrameItems = CreateFrameTemplateItems(verb);
			Style[] styles = new Style[templatesFrameItems.Count];
			for (int i = 0; i < styles.Length; i++)
				styles[i] = dataNavigator.ControlStyle;
			ITemplateEditingService templateEditingService = (ITemplateEditingService)GetService(typeof(ITemplateEditingService));
			ITemplateEditingFrame frame = templateEditingService.CreateFrame(this, verb.Text, 
				templatesFrameItems.GetTemplateNames(), dataNavigator.ControlStyle, styles);
			templatesItems.Add(frame, templatesFrameItems);
			return frame;
		}

		/// <summary>
		/// Dispatches on verb.Index. HasButtons and HasStatusSections are checked again, so a verb
		/// that has gone stale yields an empty item list instead of items for missing entries.
		/// </summary>
		private ASPxTemplateFrameItems CreateFrameTemplateItems(TemplateEditingVerb verb) {
			ASPxTemplateFrameItems templatesItems = new ASPxTemplateFrameItems();
			if (verb.Index == 0) {
				for (int i = 0; i < fControlTemplatesNames.Length; i++)
					templatesItems.AddItem(fControlTemplatesNames[i], dataNavigator, fControlTemplatesNames[i]);
			}
			else if (verb.Index == 1 && HasButtons()) {
				// The loop runs over every bar item so that the index written into the caption
				// matches the item's position in BarItems.
				for (int i = 0; i < dataNavigator.BarItems.Count; i++)
					if (dataNavigator.BarItems[i] is BarButtonItem) {
						for (int j = 0; j < fButtonTemplatesNames.Length; j++)
							templatesItems.AddItem(String.Format(fButtonTemplatesCaptions[j], i), dataNavigator.BarItems[i], fButtonTemplatesNames[j]);
					}
			}
			else if (verb.Index == 2 && HasStatusSections()) {
				for (int i = 0; i < dataNavigator.BarItems.Count; i++)
					if (dataNavigator.BarItems[i] is BarStatusSection) {
						for (int j = 0; j < fStatusSectionTemplatesNames.Length; j++)
							templatesItems.AddItem(String.Format(fStatusSectionTemplatesCaptions[j], i), dataNavigator.BarItems[i],
								fStatusSectionTemplatesNames[j]);
					}
			}
			return templatesItems;
		}

		/// <summary>
		/// Frames take their styles from ControlStyle when they are created, so a style change only
		/// marks the verbs for rebuilding.
		/// </summary>
		protected void OnStylesChanged() {
			OnTemplateEditingVerbsChanged();
		}

		protected void OnTemplateEditingVerbsChanged() {
			templateVerbsDirty = true;
		}

		/// <summary>
		/// Marks the cache dirty again so that the next request rebuilds the verbs.
		/// </summary>
		private void DisposeTemplateVerbs() {
			if (templateVerbs != null) {
				foreach (TemplateEditingVerb verb in templateVerbs)
					verb.Dispose();
				templateVerbs = null;
				templateVerbsDirty = true;
			}
		}

		/// <summary>
		/// Returns true at the first BarButton found; an empty collection gives false.
		/// </summary>
		protected bool HasButtons() {
			for (int i = 0; i < dataNavigator.BarItems.Count; i++) {
				if (dataNavigator.BarItems[i] is BarButton)
					return true;
			}
			return false;
		}

		protected bool HasStatusSections() {
			for (int i = 0; i < dataNavigator.BarItems.Count; i++) {
				if (dataNavigator.BarItems[i] is BarStatusSection)
					return true;
			}
			return false;
		}
#endregion
#endregion

		/// <summary>
		/// Opens the designer form on the bar-items page.
		/// </summary>
		protected internal void EditItems() {
			ShowDesignerForm(DevExpress.Web.ASPxDataControls.Design.Helpers.DesignerItemsManager.BarItemsItemNavBarCaption);
		}

		private void OnItemsSelect(object sender, EventArgs e) {
			EditItems();
		}
	}
}
