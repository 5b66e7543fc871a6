/*
 * Base design-time support for the web controls. It builds designer verbs, opens the designer form
 * on a chosen navigation item and keeps a lazily built list of designer items for that form. It
 * also wraps design-time HTML rendering with hooks and an error placeholder. Initialize stores the
 * control and subscribes to the host's component change events, which Dispose unsubscribes.
 * Subclasses decide which items and verbs exist by overriding InitDesignerItems and the Has
 * methods.
 */
namespace DevExpress.Web.ASPxDataControls.Design {
	using System;
	using System.Web;
	using System.Windows.Forms;
	using System.Collections;
	using System.Windows.Forms.Design;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.Design;
	using System.Design;

	using DevExpress.Web;
	using DevExpress.Web.ASPxDataControls;
	using DevExpress.Web.ASPxDataControls.Design.Helpers;

	public class ASPxControlDesignerBase : TemplatedControlDesigner, IGetDesignerFrames {
		#region consts
		protected internal const string DesignerActionAbout = "About...";
		protected internal const string DesignerActionDesigner = "&Designer...";
		protected internal const string DesignerActionAutoFormat = "&Auto Format...";
		protected internal const string DesignerActionColumns = "Customize &Columns...";
		protected internal const string DesignerActionClientSideEvents = "Client-Side &Events...";
		#endregion

		#region members
		/// <summary>
		/// Set in Initialize; the cast there throws if the component is not an ASPxWebControlBase.
		/// </summary>
		protected ASPxWebControlBase baseControl = null;
		#endregion
		#region props

		private WebControlDesignerForm designerForm;
		/// <summary>
		/// Created on first read. Assigning a different form disposes the current one, so setting
		/// null after use makes the next read create a fresh form.
		/// </summary>
		protected WebControlDesignerForm DesignerForm {
			get { 
				if(designerForm == null)
					designerForm = new WebControlDesignerForm();
				return designerForm; 
			}
			set {
				if(designerForm == value)
					return;
				if(designerForm != null)
					designerForm.Dispose();
				designerForm = value;
			}
		}

		/// <summary>
		/// Null until the control is sited; otherwise the host is taken from the site's services.
		/// </summary>
		protected IDesignerHost DesignerHost { 
			get { return baseControl != null && baseControl.Site != null ? 
						 (IDesignerHost)baseControl.Site.GetService(typeof(IDesignerHost)) : 
						 null; } 
		}

		private ArrayList designerItems = null;
		/// <summary>
		/// The list is assigned before InitDesignerItems runs because AddDesignerItem and the
		/// caption lookup work directly on the field. Calling them before this getter has run would
		/// meet a null list.
		/// </summary>
		protected ArrayList DesignerItems {
			get { 
				if(designerItems == null) {
					designerItems = new ArrayList();
					InitDesignerItems();
				}
				return designerItems; 
			}
		}

		#endregion

		/// <summary>
		/// Runs once per type, before the first designer instance is created; the about box is
		/// shown when the license check fails.
		/// </summary>
		static ASPxControlDesignerBase() {
			if(!LicenseHelper.CheckLicense()) LicenseHelper.ShowAbout();
		}
		
		/// <summary>
		/// Rebuilt on every read. About and Designer are always present. Auto Format, Columns and
		/// Client-Side Events follow in that order when the matching Has method returns true, so
		/// with the defaults there are four verbs.
		/// </summary>
		public override DesignerVerbCollection Verbs { 
			get { 
				DesignerVerbCollection verbs = new DesignerVerbCollection();
				verbs.Add(new DesignerVerb(DesignerActionAbout, new EventHandler(OnAboutSelect)));
				verbs.Add(new DesignerVerb(DesignerActionDesigner, new EventHandler(OnComponentDesignerSelect)));
				if(HasAutoFormat()) verbs.Add(new DesignerVerb(DesignerActionAutoFormat, new EventHandler(OnComponentAutoFormatSelect)));
				if(HasColumns()) verbs.Add(new DesignerVerb(DesignerActionColumns, new EventHandler(OnComponentColumnsSelect)));
				if(HasClientEvents()) verbs.Add(new DesignerVerb(DesignerActionClientSideEvents, new EventHandler(OnComponentClientEventsSelect)));
				return verbs; 
			} 
		}

		/// <summary>
		/// Each handler subscribed here is matched in Dispose; without a site nothing is
		/// subscribed.
		/// </summary>
		public override void Initialize(IComponent component) { 
			baseControl = (ASPxWebControlBase)component;
			base.Initialize(component);

			if(component.Site != null) {
				IComponentChangeService changeService = 
					component.Site.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
				changeService.ComponentChanged += new ComponentChangedEventHandler(OnComponentChangedEx);
				changeService.ComponentChanging += new ComponentChangingEventHandler(OnComponentChanging);
				changeService.ComponentAdding += new ComponentEventHandler(OnComponentAdding);
				changeService.ComponentAdded += new ComponentEventHandler(OnComponentAdded);
				changeService.ComponentRemoving += new ComponentEventHandler(OnComponentRemoving);
				changeService.ComponentRemoved += new ComponentEventHandler(OnComponentRemoved);
				changeService.ComponentRename += new ComponentRenameEventHandler(OnComponentRename);
			}
		}

		/// <summary>
		/// Removing with newly created delegates works because delegates compare equal when their
		/// target and method match.
		/// </summary>
		protected override void Dispose(bool disposing) { 
			if(disposing && Component != null && Component.Site != null) {
				IComponentChangeService changeService = 
					Component.Site.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
				changeService.ComponentChanged -= new ComponentChangedEventHandler(OnComponentChangedEx);
				changeService.ComponentChanging -= new ComponentChangingEventHandler(OnComponentChanging);
				changeService.ComponentAdding -= new ComponentEventHandler(OnComponentAdding);
				changeService.ComponentAdded -= new ComponentEventHandler(OnComponentAdded);
				changeService.ComponentRemoving -= new ComponentEventHandler(OnComponentRemoving);
				changeService.ComponentRemoved -= new ComponentEventHandler(OnComponentRemoved);
				changeService.ComponentRename -= new ComponentRenameEventHandler(OnComponentRename);
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Design-time HTML is requested only after the designer has finished loading.
		/// </summary>
		public override bool DesignTimeHtmlRequiresLoadComplete { get { return true; } }

		/// <summary>
		/// Template editing is switched off: no content, no editing verbs and no frame, and
		/// SetTemplateContent ignores its input.
		/// </summary>
		public override string GetTemplateContent(ITemplateEditingFrame editingFrame, string templateName, out bool allowEditing) { 
			allowEditing = false;
			return "";
		}

		public override void SetTemplateContent(ITemplateEditingFrame editingFrame, string templateName, string templateContent) { 
		}

		protected override TemplateEditingVerb[] GetCachedTemplateEditingVerbs() { 
			return new TemplateEditingVerb[0];
		}

		protected override ITemplateEditingFrame CreateTemplateEditingFrame(TemplateEditingVerb verb) {
			return null;
		}

		protected virtual void AfterGetDesignTimeHtml() { 
		}

		protected virtual void BeforeGetDesignTimeHtml() { 
		}

		protected virtual void PrepareGetDesignTimeHtml() { 
		}

		/// <summary>
		/// BeforeGetDesignTimeHtml runs outside the try, so an error there propagates and
		/// AfterGetDesignTimeHtml is not called. An error in PrepareGetDesignTimeHtml or in base
		/// rendering becomes placeholder HTML, and AfterGetDesignTimeHtml still runs through the
		/// finally block.
		/// </summary>
		public override string GetDesignTimeHtml() { 
			string html = null;
			BeforeGetDesignTimeHtml();
			try {
				PrepareGetDesignTimeHtml();
				html = base.GetDesignTimeHtml();
			}
			catch(Exception e) {
				return GetErrorDesignTimeHtml(e);
			}
			finally {
				AfterGetDesignTimeHtml();
			}
			return html;
		}

		/// <summary>
		/// Shows the exception message in the standard placeholder instead of the control.
		/// </summary>
		protected override string GetErrorDesignTimeHtml(Exception e) {
			return CreatePlaceHolderDesignTimeHtml(e.Message);
		}


		#region misc
		/// <summary>
		/// By default auto format and client events are offered, but columns are not.
		/// </summary>
		protected internal virtual bool HasAutoFormat() { return true; }
		protected internal virtual bool HasClientEvents() { return true; }
		protected internal virtual bool HasColumns() { return false; }

		protected internal void ShowAbout() {
			LicenseHelper.ShowAbout();
		}
		protected internal void ShowDesigner() { 
			ShowDesignerForm(GetStartDesignerItemCaption());
		}
		protected internal void EditAutoFormat() { 
			ShowDesignerForm(DesignerItemsManager.LookAndFeelAutoFormatNavBarCaption);
		}
		protected internal void EditClientEvents() { 
			ShowDesignerForm(DesignerItemsManager.ClientSideEventsItemNavBarCaption);
		}
		protected internal void EditColumns() { 
			ShowDesignerForm(DesignerItemsManager.ColumnsItemNavBarCaption);
		}
		#endregion

		#region procs
		private void OnAboutSelect(object sender, EventArgs e) { 
			ShowAbout();
		}
		private void OnComponentDesignerSelect(object sender, EventArgs e) {
			ShowDesigner();
		}
		private void OnComponentAutoFormatSelect(object sender, EventArgs e) {
			EditAutoFormat();
		}
		private void OnComponentClientEventsSelect(object sender, EventArgs e) { 
			EditClientEvents();
		}
		private void OnComponentColumnsSelect(object sender, EventArgs e) { 
			EditColumns();
		}
	
		/// <summary>
		/// Does nothing without a component. The form is shown modally, then disposed and released,
		/// so each call works on a new form opened at the given item caption.
		/// </summary>
		protected void ShowDesignerForm(string itemCaption) { 
			if(Component == null) return;
			DesignerForm.InitEditingObject(Component, itemCaption);
			DesignerForm.ShowDialog();
			DesignerForm.Dispose();
			DesignerForm = null;
		}

		/// <summary>
		/// Empty caption by default; subclasses name the page the Designer verb opens on.
		/// </summary>
		protected virtual string GetStartDesignerItemCaption() {
			return "";
		}

		protected virtual void InitDesignerItems() { 
		}
		private ASPxDesignerItem FindDesignerItem(ASPxDesignerItem di) {
			return FindDesignerItemByCaption(di.Caption);
		}
		/// <summary>
		/// Linear search by caption that returns the first match or null; it reads the field
		/// directly.
		/// </summary>
		private ASPxDesignerItem FindDesignerItemByCaption(string caption) {
			for(int i = 0; i < designerItems.Count; i++) {
				ASPxDesignerItem item = designerItems[i] as ASPxDesignerItem;
				if(item.Caption == caption) return item;
			}
			return null;
		}
		protected void RemoveDesignerItem(ASPxDesignerItem di) {
			designerItems.Remove(di);
		}
		/// <summary>
		/// Keeps captions unique: an item with the same caption is removed and the new one is
		/// appended at the end.
		/// </summary>
		protected void AddDesignerItem(ASPxDesignerItem di) { 
			ASPxDesignerItem item = FindDesignerItem(di);
			if(item != null)
				RemoveDesignerItem(item);
			designerItems.Add(di);
		}
		/// <summary>
		/// Inserts at the given position without looking for an existing item with that caption.
		/// </summary>
		protected void AddDesignerItemAt(int index, ASPxDesignerItem di) { 
			designerItems.Insert(index, di);
		}
		protected void AddDesignerItem(string groupCaption, string caption, string description,
			Type frameType, System.Drawing.Image largeImage, System.Drawing.Image smallImage) { 
			AddDesignerItem(new ASPxDesignerItem(groupCaption, caption, description, frameType, 
				largeImage, smallImage));
		}
		protected void AddDesignerItemAt(int index, string groupCaption, string caption, string description,
			Type frameType, System.Drawing.Image largeImage, System.Drawing.Image smallImage) { 
			AddDesignerItemAt(index, new ASPxDesignerItem(groupCaption, caption, description, frameType, 
				largeImage, smallImage));
		}

		public virtual void OnComponentChanging(object sender, ComponentChangingEventArgs e) { 
		}

		public virtual void OnComponentChangedEx(object sender, ComponentChangedEventArgs e) { 

		}

		public virtual void OnDesignerLoadComplete(object sender, EventArgs e) { 

		}
		
		public virtual void OnComponentAdding(object sender, ComponentEventArgs e) { 
		}

		public virtual void OnComponentAdded(object sender, ComponentEventArgs e) { 
		}

		public virtual void OnComponentRemoving(object sender, ComponentEventArgs e) { 
		}

		/// <summary>
		/// When an ASPxLookAndFeelController is removed and this control owns a look and feel, that
		/// look and feel is told its controller changed, with true passed.
		/// </summary>
		public virtual void OnComponentRemoved(object sender, ComponentEventArgs e) {
			if(e.Component is ASPxLookAndFeelController && baseControl is ILookAndFeelOwner) {
				LookAndFeel lF = (baseControl as ILookAndFeelOwner).GetLookAndFeel();
				lF.OnLookAndFeelControllerChanged(true);
			}
		}

		public virtual void OnComponentRename(object sender, ComponentRenameEventArgs e) { 

		}
		#endregion

		#region IGetDesignerFrames
		/// <summary>
		/// Goes through the DesignerItems property, so asking for the items first builds them.
		/// </summary>
		ASPxDesignerItem[] IGetDesignerFrames.GetDesignerItems() { 
			return DesignerItems.ToArray(typeof(ASPxDesignerItem)) as ASPxDesignerItem[];
		}
		#endregion
	}

	/// <summary>
	/// Adds nothing to the base designer except that it cannot be instantiated directly.
	/// </summary>
	public abstract class ASPxComponentDesigner : ASPxControlDesignerBase {
		protected ASPxComponentDesigner() : base() {
		}
	}

	public class ClientSideEventHandlerConverter : TypeConverter {
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type type) {
			if(type == typeof(string))
				return true;

			return base.CanConvertFrom(context, type);
		}

		/// <summary>
		/// Null stays null, and a string becomes a new handler built from that text.
		/// </summary>
		public override object ConvertFrom(ITypeDescriptorContext context, 
			System.Globalization.CultureInfo culture, object value) {
			if(value == null)
				return null;

			if(value is string) {
				ClientSideEventHandler events = new ClientSideEventHandler((string)value);
				return events;
			}
			return base.ConvertFrom(context, culture, value);
		}

		/// <summary>
		/// A value already of the target type is returned unchanged. For string, a handler gives
		/// its ClientFunction and anything else, null included, gives an empty string.
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context, 
			System.Globalization.CultureInfo culture, object value, Type destinationType) {
			if(value != null && destinationType == value.GetType())
				return value;

			if(destinationType == typeof(string)) {
				ClientSideEventHandler events = value as ClientSideEventHandler;
				return events != null ? events.ClientFunction : string.Empty;
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
