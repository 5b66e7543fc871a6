/*
 * Base designer for the web controls. It builds its designer items and its designer form lazily,
 * the items on first request and the form on first use. Initialize subscribes to the
 * component-change service and Dispose unsubscribes, routing every event to overridable no-op
 * handlers. GetDesignTimeHtml wraps rendering in Before, Prepare and After hooks and turns
 * failures into placeholder HTML. Verbs are rebuilt on every read, and each verb opens the
 * designer form at a chosen page. Template editing is disabled.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
using DevExpress.Web.ASPxDataControls.Design.Helpers;
using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.About;

namespace DevExpress.Web.ASPxDataControls.Design {
	public class ASPxControlDesignerBase : TemplatedControlDesigner, IGetDesignerFrames {
		private WebControlDesignerForm designerForm = null;
		protected ASPxWebControlBase baseControl = null;
		/// <summary>
		/// The form is created on first access. Assigning a different value disposes the previous
		/// form, and assigning null makes the next access create a new one.
		/// </summary>
		protected WebControlDesignerForm DesignerForm {
			get {
				if (designerForm == null) {
					designerForm = new WebControlDesignerForm();
				}
				return designerForm;
			}
			set {
				if(designerForm == value) return;
				if(designerForm != null) designerForm.Dispose();
				designerForm = value;
			}
		}
		private ArrayList designerItems = null;
		/// <summary>
		/// The list is assigned before InitDesignerItems runs. The AddDesignerItem overloads write
		/// to the field directly, so they rely on that order.
		/// </summary>
		private ArrayList DesignerItems {
			get {
				if(designerItems == null) {
					designerItems = new ArrayList();
					InitDesignerItems();
				}
				return designerItems;
			}
		}
		/// <summary>
		/// A new collection is built on each read, so HasAutoFormat, HasColumns and HasClientEvents
		/// are evaluated again every time.
		/// </summary>
		public override DesignerVerbCollection Verbs {
			get {
				DesignerVerbCollection verbs = new DesignerVerbCollection();
				AddDesignerVerbs(verbs);
				return verbs;
			}
		}
		public override void Initialize(IComponent component) {
			// The cast throws unless the component is an ASPxWebControlBase. This applies to every
			// derived designer that calls this method, component designers included.
			baseControl = (ASPxWebControlBase)component;
			base.Initialize(component);
			// Subscription happens only for a sited component. The change service is assumed to be
			// available from the site.
			if(component.Site != null) {
				IComponentChangeService changeSvc = ((IComponentChangeService)component.Site.GetService(typeof(IComponentChangeService)));
				changeSvc.ComponentChanged += new ComponentChangedEventHandler(OnComponentChangedEx);
				changeSvc.ComponentChanging += new ComponentChangingEventHandler(OnComponentChanging);
				changeSvc.ComponentAdding += new ComponentEventHandler(OnComponentAdding);
				changeSvc.ComponentAdded += new ComponentEventHandler(OnComponentAdded);
				changeSvc.ComponentRemoving += new ComponentEventHandler(OnComponentRemoving);
				changeSvc.ComponentRemoved += new ComponentEventHandler(OnComponentRemoved);
				changeSvc.ComponentRename += new ComponentRenameEventHandler(OnComponentRename);
			}
		}
		protected override void Dispose(bool disposing) {
			// Removes the same handlers that Initialize added. New delegate instances match
			// because delegates compare by target and method.
			if(disposing && (Component != null) && (Component.Site != null)) {
				IComponentChangeService changeSvc = ((IComponentChangeService)Component.Site.GetService(typeof(IComponentChangeService)));
				changeSvc.ComponentChanged -= new ComponentChangedEventHandler(OnComponentChangedEx);
				changeSvc.ComponentChanging -= new ComponentChangingEventHandler(OnComponentChanging);
				changeSvc.ComponentAdding -= new ComponentEventHandler(OnComponentAdding);
				changeSvc.ComponentAdded -= new ComponentEventHandler(OnComponentAdded);
				changeSvc.ComponentRemoving -= new ComponentEventHandler(OnComponentRemoving);
				changeSvc.ComponentRemoved -= new ComponentEventHandler(OnComponentRemoved);
				changeSvc.ComponentRename -= new ComponentRenameEventHandler(OnComponentRename);
			}
			base.Dispose(disposing);
		}
		public override bool DesignTimeHtmlRequiresLoadComplete {
			get { return true; }
		}
		/// <summary>
		/// Template editing is turned off: the content is empty and not editable, there are no
		/// editing verbs, and no editing frame is created.
		/// </summary>
		public override string GetTemplateContent(ITemplateEditingFrame editingFrame,
			string templateName, out bool allowEditing) {
			allowEditing = false;
			return "";
		}
		public override void SetTemplateContent(ITemplateEditingFrame editingFrame,
			string templateName, string templateContent) {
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
		/// An exception from BeforeGetDesignTimeHtml propagates and skips AfterGetDesignTimeHtml.
		/// Exceptions from Prepare or from the base render become placeholder HTML showing the
		/// message. Once the try is entered, After always runs, including when the catch returns.
		/// </summary>
		public override string GetDesignTimeHtml() {
			string result = null;
			BeforeGetDesignTimeHtml();
			try {
				try {
					PrepareGetDesignTimeHtml();
					result = base.GetDesignTimeHtml();
				}
				catch (Exception ex) {
					return GetErrorDesignTimeHtml(ex);
				}
			}
			finally {
				AfterGetDesignTimeHtml();
			}
			return result;
		}
		protected override string GetErrorDesignTimeHtml(Exception e) {
			return CreatePlaceHolderDesignTimeHtml(e.Message);
		}
		protected void OnAboutSelect(object sender, EventArgs e) {
			ASPxWebControlBase.About();
		}
		protected void OnComponentDesignerSelect(object sender, EventArgs e) {
			ShowDesignerForm(GetStartDesignerItemCaption());
		}
		protected void OnComponentAutoFormatSelect(object sender, EventArgs e) {
			ShowDesignerForm(DesignerItemsManager.LookAndFeelAutoFormatNavBarCaption);
		}
		protected void OnComponentClientEventsSelect(object sender, EventArgs e) {
			ShowDesignerForm(DesignerItemsManager.ClientSideEventsItemNavBarCaption);
		}
		protected void OnComponentColumnsSelect(object sender, EventArgs e) {
			ShowDesignerForm(DesignerItemsManager.ColumnsItemNavBarCaption);
		}
		/// <summary>
		/// Opens the form modally at the page with the given caption, then disposes it and clears
		/// the cache, so every opening uses a new form. Without a component nothing is shown.
		/// </summary>
		protected void ShowDesignerForm(string itemCaption) {
			if (Component == null) return;
			DesignerForm.InitEditingObject(Component, itemCaption);
			DesignerForm.ShowDialog();
			DesignerForm.Dispose();
			DesignerForm = null;
		}
		protected virtual string GetStartDesignerItemCaption() { return ""; }
		protected virtual void InitDesignerItems() { }
		protected virtual bool HasAutoFormat() {
			return true;
		}
		protected virtual bool HasClientEvents() {
			return true;
		}
		protected internal virtual bool HasColumns() { return false; }
		/// <summary>
		/// Verb order: About, Designer, then Auto Format, Customize Columns and Client-Side Events,
		/// each added only when its Has method returns true.
		/// </summary>
		void AddDesignerVerbs(DesignerVerbCollection verbs) {
			verbs.Add(new DesignerVerb(string.Format("About...", baseControl.GetType().Name), new EventHandler(OnAboutSelect)));
			verbs.Add(new DesignerVerb(string.Format("Designer...", baseControl.GetType().Name), new EventHandler(OnComponentDesignerSelect)));
			if(HasAutoFormat())
				verbs.Add(new DesignerVerb(string.Format("Auto Format...", baseControl.GetType().Name), new EventHandler(OnComponentAutoFormatSelect)));
			if(HasColumns())
				verbs.Add(new DesignerVerb("Customize &Columns...", new EventHandler(OnComponentColumnsSelect)));
			if(HasClientEvents())
				verbs.Add(new DesignerVerb(string.Format("Client-Side Events...", baseControl.GetType().Name), new EventHandler(OnComponentClientEventsSelect)));
		}
		ASPxDesignerItem FindDesignerItem(ASPxDesignerItem di) {
			return FindDesignerItemByCaption(di.Caption);
		}
		/// <summary>
		/// Linear search that returns the first item with an equal caption, or null. It requires
		/// the item list to exist already.
		/// </summary>
		ASPxDesignerItem FindDesignerItemByCaption(string caption) {
			for (int i = 0; i < designerItems.Count; i++) {
				ASPxDesignerItem tmpItem = designerItems[i] as ASPxDesignerItem;
				if (tmpItem.Caption == caption) {
					return tmpItem;
				}
			}
			return null;
		}
		protected void RemoveDesignerItem(ASPxDesignerItem di) {
			designerItems.Remove(di);
		}
		/// <summary>
		/// An item with the same caption is replaced, and the new item goes to the end. For
		/// example, [A,B,C] plus a new B gives [A,C,B].
		/// </summary>
		protected void AddDesignerItem(ASPxDesignerItem di) {
			ASPxDesignerItem found = FindDesignerItem(di);
			if (found != null) {
				RemoveDesignerItem(found);
			}
			designerItems.Add(di);
		}
		/// <summary>
		/// Inserts at the index with no caption check, so a duplicate caption is possible here.
		/// </summary>
		protected void AddDesignerItemAt(int index, ASPxDesignerItem di) {
			designerItems.Insert(index, di);
		}
		protected void AddDesignerItem(string groupCaption, string caption, string description, Type frameType, Image largeImage, Image smallImage) {
			AddDesignerItem(new ASPxDesignerItem(groupCaption, caption, description, frameType, largeImage, smallImage));
		}
		protected void AddDesignerItemAt(int index, string groupCaption, string caption, string description, Type frameType, Image largeImage, Image smallImage) {
			AddDesignerItemAt(index, new ASPxDesignerItem(groupCaption, caption, description, frameType, largeImage, smallImage));
		}
		/// <summary>
		/// No-op hooks for subclasses. Initialize subscribes every one of them except
		/// OnDesignerLoadComplete.
		/// </summary>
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
		public virtual void OnComponentRemoved(object sender, ComponentEventArgs e) {
		}
		public virtual void OnComponentRename(object sender, ComponentRenameEventArgs e) {
		}
		/// <summary>
		/// Reading the DesignerItems property here triggers the lazy build, and the caller gets a
		/// snapshot array.
		/// </summary>
		ASPxDesignerItem[] IGetDesignerFrames.GetDesignerItems() {
			return DesignerItems.ToArray(typeof(ASPxDesignerItem)) as ASPxDesignerItem[];
		}
	}
	/// <summary>
	/// Adds nothing to the base designer; designers for non-visual components derive from it.
	/// </summary>
	public abstract class ASPxComponentDesigner : ASPxControlDesignerBase {
	}
}
