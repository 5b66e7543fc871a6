/*
 * Defines a base item that sits in an indexed collection, and a navigator bar item that keeps its
 * settings in view state and reads paging and search state from the navigator that owns it. An
 * item learns its collection through SetCollection. Index, Bar and the protected state accessors
 * are all worked out from that owner, and they fall back to fixed defaults when no navigator can
 * be reached. Setting HorizontalIndent or Visible asks the navigator to rebuild its control
 * hierarchy. Subclasses override the empty script, hierarchy and template hooks, and Assign copies
 * the six stored settings from one item to another.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Drawing.Design;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxDataControls {
	#region BarItem

	/// <summary>
	/// Base for items held in a Collection; the owner reference changes only through SetCollection.
	/// </summary>
	public class CollectionItem : StateManager {
		protected Collection fOwner = null;

		public CollectionItem() : base() {
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual int Index {
			// Gives -1 while the item is detached; otherwise it gives the position that the
			// owner's IndexOf reports.
			get { return Owner == null ? -1 : Owner.IndexOf(this); }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Collection Owner { get { return fOwner; } }

		public virtual void Assign(CollectionItem source) {
		}

		public override string ToString() {
			return this.GetType().Name;
		}

		/// <summary>
		/// Sets the owner that Index, Bar and OwnerControl depend on; passing null detaches the
		/// item, and Index then goes back to -1.
		/// </summary>
		protected internal void SetCollection(Collection owner) {
			fOwner = owner;
		}
	}

	public class BarItem: CollectionItem {
		protected TableCell fItemIndentCell = null;

		public BarItem() : base() {
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public ASPxDataNavigator Bar {
			// Finds the navigator in two steps: the owner must be a BarItemCollection, and that
			// collection's owner must be an ASPxDataNavigator. In any other case the result is
			// null, and the fallbacks below depend on that.
			get { return (Owner is BarItemCollection ? ((BarItemCollection)Owner).Owner : null) as ASPxDataNavigator; }
		}

		// Parent must also be notified, so that its Controls collection can be rebuild.
		[DefaultValue(typeof(Unit), "")]
		[NotifyParentProperty(true)]
		[Description("Gets or sets the horizontal indent of the bar item.")]
		public Unit HorizontalIndent {
			get {
				object value = ViewState["HIndent"];
				return value != null ? (Unit)value : Unit.Empty;
			}
			set {
				// An empty unit removes the key, so the getter returns Unit.Empty and no indent is
				// kept in view state.
				if(value.IsEmpty)
					ViewState["HIndent"] = null;
				else
					ViewState["HIndent"] = value;
				if(Bar != null)
                    Bar.ControlsHierarchChanged();
			}
		}

		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Description("Gets or sets the text to be displayed within the bar item as a specific text portion.")]
		public string Text {
			get {
				object value = ViewState["Text"];
				return value != null ? (string)value : "";
			}
			set {
				ViewState["Text"] = (value != "") ? value : null;
			}
		}

		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Description("Gets or sets the bar item's tooltip text.")]
		public string ToolTip {
			get {
				object value = ViewState["ToolTip"];
				return value != null ? (string)value : "";
			}
			set {
				ViewState["ToolTip"] = (value != "") ? value : null;
			}
		}

		// Parent must also be notified, so that its Controls collection can be rebuild.
		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		[Description("Gets or sets a value that specifies whether the bar item is displayed within the data navigator bar.")]
		public bool Visible {
			get {
				object value = ViewState["Visible"];
				// The setter only ever stores false, so any stored value means hidden; when the
				// key is absent the item is visible.
				return (value != null) ? false : true;
			}
			set {
				if(value)
					ViewState["Visible"] = null;
				else
					ViewState["Visible"] = false;
				if(Bar != null)
                    Bar.ControlsHierarchChanged();
			}
		}

		[DefaultValue(typeof(Unit), "")]
		[NotifyParentProperty(true)]
		[Description("Gets or sets the width of the bar item. ")]
		public Unit Width {
			get {
				object value = ViewState["Width"];
				return value != null ? (Unit)value : Unit.Empty;
			}
			set {
				// An empty width clears the key and returns early, so nothing more is kept in view
				// state.
				if(value.IsEmpty) {
					ViewState["Width"] = null;
					return;
				}
				ViewState["Width"] = value;
			}
		}

		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Description("Gets or sets the name of the bar item object. ")]
		public string Name {
			get {
				object value = ViewState["Name"];
				return value != null ? (string)value : "";
			}
			set {
				if(value != "")
					ViewState["Name"] = value;
				else 
					ViewState["Name"] = null;
			}
		}
		
		protected Control OwnerControl { 
			get { return (Owner is BarItemCollectionBase) ? ((BarItemCollectionBase)Owner).OwnerControl : null; } 
		}
		
		protected INavigatable Navigatable { 
			get { return (Bar != null) ? Bar.Navigatable : null; } 
		}
		
		protected INavigatableEx NavigatableEx { 
			get { return (Bar != null) ? Bar.NavigatableEx : null; } 
		}
		
		/// <summary>
		/// These accessors pass through to the navigator. When detached they return fixed defaults,
		/// such as one page of one record, page index 0 and the status "Ok", so code that uses them
		/// still gets values.
		/// </summary>
		protected string StatusText {
			get { return (Bar != null) ? Bar.StatusText : "Ok"; }
		}

		protected int FirstVisibleIndex {
			get { return (Bar != null) ? Bar.FirstVisibleIndex : 0; }
		}

		protected int LastVisibleIndex {
			get { return (Bar != null) ? Bar.LastVisibleIndex : 1; }
		}

		protected int RecordCount {
			get { return (Bar != null) ? Bar.RecordCount : 1; }
		}

		protected int PageSize {
			get { return (Bar != null) ? Bar.PageSize : 1; }
		}

		protected int PageCount {
			get { return (Bar != null) ? Bar.PageCount : 1; }
		}

		protected int CurrentPageIndex {
			get { return (Bar != null) ? Bar.CurrentPageIndex : 0; }
		}

		protected int PageIndexButtonCount {
			get { return (Bar != null) ? Bar.PageIndexButtonCount : 1; }
		}

		protected int RowCount {
			get { return (Bar != null) ? Bar.RowCount : 1; }
		}

		protected int VisibleRowCount {
			get { return (Bar != null) ? Bar.VisibleRowCount : 1; }
		}

		protected int[] SearchColumnIndexes {
			get { return (Bar != null) ? Bar.SearchColumnIndexes : new int[] {}; }
		}

		protected string[] SearchColumnCaptions {
			get { return (Bar != null) ? Bar.SearchColumnCaptions : new string[] {}; }
		}

		protected int CurrentSearchColumnIndex {
			get { return (Bar != null) ? Bar.CurrentSearchColumnIndex : 0; }
		}

		protected string CurrentSearchString {
			get { return (Bar != null) ? Bar.CurrentSearchString : ""; }
		}

		public override void Assign(CollectionItem source) {
			// Copies through the property setters, so copying HorizontalIndent and Visible also
			// tells the bar to rebuild. A source that is not a BarItem copies nothing at this
			// level.
			if(source is BarItem) {
				this.HorizontalIndent = (source as BarItem).HorizontalIndent;
				this.Name = (source as BarItem).Name;
				this.Text = (source as BarItem).Text;
				this.ToolTip = (source as BarItem).ToolTip;
				this.Visible = (source as BarItem).Visible;
				this.Width = (source as BarItem).Width;
			}
			base.Assign(source);
		}
		
		protected internal virtual string CreateItemStartupScript(string localVarName) {
			return "";
		}

		protected internal virtual void RegisterScript(Page page, string path, CultureInfo culture) {
		}

		/// <summary>
		/// Creates the cell, adds it to parentControl's Controls and hands it back through ref;
		/// PrepareIndentCell later sets its width to HorizontalIndent.
		/// </summary>
		protected virtual void CreateIndentCell(WebControl parentControl, ref TableCell cell) {
			cell = new TableCell();
			parentControl.Controls.Add(cell);
		}

		protected virtual void PrepareIndentCell(TableCell cell) {
			if(cell != null)
				cell.Width = HorizontalIndent;
		}

		protected internal virtual void DataBind() {
		}

		protected internal virtual void CreateItemHierarchy(WebControl parentControl) {
		}

		protected internal virtual void PrepareItemHierarchy() {
		}
		
		protected string GetPropertyStringValue(object owner, string propName) {
			// Finds a public property by name through reflection and returns "" if there is none;
			// a value that is not a string makes the cast throw.
			PropertyInfo prop = owner.GetType().GetProperty(propName);
			if(prop != null)
				return (string)prop.GetValue(owner, null);
			return "";
		}

		protected string GetPropertyStringDefaultValue(object owner, string propName) {
			PropertyInfo prop = owner.GetType().GetProperty(propName);
			if(prop != null) {
				// Returns the DefaultValueAttribute value declared on the property, or "" when the
				// property or the attribute is missing.
				object[] attrs = prop.GetCustomAttributes(typeof(DefaultValueAttribute), false);
				if(attrs.Length > 0)
					return (string)((DefaultValueAttribute)attrs[0]).Value;
			}
			return "";
		}

		protected bool GetPropertyBoolValue(object owner, string propName) {
			PropertyInfo prop = owner.GetType().GetProperty(propName);
			// Returns false when the property is missing; a value that is not a bool makes the
			// unboxing throw.
			if(prop != null)
				return (bool)prop.GetValue(owner, null);
			return false;
		}

		protected virtual bool IsClientSideRender() {
			return (Bar != null) && Bar.IsClientSideRender();
		}

		protected virtual bool IsDesignTime() {
			return (Bar != null) && Bar.DesignTime;
		}

		protected virtual bool IsSupported() {
			return false;
		}

		protected virtual string GetBarId() {
			if(Bar == null) return "";
			return Bar.RenderID;
		}

		protected virtual string GetId() {
			// Joins the bar's RenderID and the index, so RenderID "Nav" at index 2 gives "Nav2". A
			// detached item gives "-1".
			return GetBarId() + Index;
		}
		
		protected internal virtual ITemplate GetTemplate() { 
			return null; 
		}

		protected virtual string GetToolTip() {
			return ToolTip;
		}

		public virtual bool GetVisible() {
			// Example: with Visible false, client-side rendering on, design time off and
			// IsSupported true, the result is true, so the item is still created. Since the base
			// IsSupported returns false, a plain BarItem is visible only at design time.
			return (Visible || (IsClientSideRender() && !IsDesignTime())) && (IsDesignTime() || IsSupported());
		}

		public virtual bool GetDisplay() {
			// Unlike GetVisible, this reads only the stored flag.
			return Visible;
		}

		protected internal virtual Unit GetHeight() {
			// Reads the navigator's height directly, so the item must be attached to a navigator
			// before this is called.
			return Bar.Height;
		}

		protected internal virtual Unit GetWidth() {
			return Bar.Width;
		}

		protected internal virtual int GetFixedWidthPart() {
			return 0;
		}

		protected internal virtual Unit GetFixedWidth() { 
			return Unit.Empty; 
		}

		protected internal virtual void SetFixedWidth(Unit value) {
		}

		protected Control GetTemplateMethodTarget() {
			// Follows NamingContainer links up from the owner control and returns the first Page
			// it finds, or null if the chain ends first.
			for(Control ctrl = OwnerControl; ctrl != null; ctrl = ctrl.NamingContainer)
				if(ctrl is Page) 
					return ctrl;
			return null;
		}
		
		protected object SaveTemplateState(CompiledTemplateBuilder template) {
			// Reads the builder's non-public _buildTemplateMethod field, casts it to a delegate
			// and takes its MethodInfo. It then reads that method's Name through reflection and
			// returns the name, boxed as an object, as the saved state.
			MethodInfo method = ((Delegate)(template.GetType().GetField(
				"_buildTemplateMethod", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(template) as BuildTemplateMethod)).Method;
			return method.GetType().GetProperty(
				"Name", BindingFlags.Public | BindingFlags.Instance).GetValue(method, null);
		}
	}
	#endregion BarItem
}
