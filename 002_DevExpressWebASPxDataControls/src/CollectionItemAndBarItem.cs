/*
 * Defines items that belong to an owning collection, and a base class for the items of a data
 * navigator bar. Item settings live in inherited name-keyed property helpers, each with a default
 * value. Each item finds its bar by going from Owner to a BarItemCollection and then to that
 * collection's ASPxDataNavigator owner. It reads paging and search values from the bar, and
 * returns fixed defaults when it has no bar. Changing HorizontalIndent or Visible tells the bar
 * its controls changed, while the script, hierarchy and template hooks are empty virtuals for
 * derived items to fill.
 */
namespace DevExpress.Web.ASPxDataControls
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing.Design;
    using System.Globalization;
    using System.Reflection;
    using System.Security.Permissions;
    using System.Text;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.Design;
    using System.Web.UI.WebControls;    

    public class CollectionItem : StateManager
    {
        /// <summary>
        /// Set only through SetCollection. While it is null, Index is -1 and Bar, OwnerControl and
        /// the navigation properties fall back to their detached values.
        /// </summary>
        protected Collection fOwner = null;

        public CollectionItem() { 
        }
        /// <summary>
        /// The base copies nothing. Overrides copy their own settings and then call base, so each
        /// level of the hierarchy adds its part.
        /// </summary>
        public virtual void Assign(CollectionItem source) {
        }
        public override string ToString() {
            return this.GetType().Name;
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int Index {
            get {
                if(Owner == null) return -1;
                return Owner.IndexOf(this);
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Collection Owner { get { return fOwner; } }
        /// <summary>
        /// Assign never copies this back-reference, so an item filled from another one keeps its
        /// own owner.
        /// </summary>
        protected internal void SetCollection(Collection owner) {
            fOwner = owner;
        }
    }
    public class BarItem : CollectionItem
    {
        protected TableCell fItemIndentCell = null;

        public BarItem() { 
        }
        /// <summary>
        /// The six settings are copied only when source is a BarItem, and any other source reaches
        /// only base. Because the HorizontalIndent and Visible setters each notify an attached bar,
        /// one Assign can notify it twice.
        /// </summary>
        public override void Assign(CollectionItem source) {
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
        /// <summary>
        /// Looks up a public property by name through reflection and returns "" when no such
        /// property exists. The cast to string throws InvalidCastException if the value is of
        /// another type.
        /// </summary>
        protected string GetPropertyStringValue(object owner, string propName) {
            PropertyInfo prop = owner.GetType().GetProperty(propName);
            if(prop != null)
                return (string)prop.GetValue(owner, null);
            return "";
        }
        /// <summary>
        /// Reads a DefaultValueAttribute declared on the property itself, because inherit is false.
        /// It returns "" when the property or the attribute is missing, and the cast expects a
        /// string value.
        /// </summary>
        protected string GetPropertyStringDefaultValue(object owner, string propName) {
            PropertyInfo prop = owner.GetType().GetProperty(propName);
            if(prop != null) {
                object[] attributes = prop.GetCustomAttributes(typeof(DefaultValueAttribute), false);
                if(attributes.Length > 0)
                    return (string)((DefaultValueAttribute)attributes[0]).Value;
            }
            return "";
        }
        protected bool GetPropertyBoolValue(object owner, string propName) {
            PropertyInfo prop = owner.GetType().GetProperty(propName);
            // A missing property gives false. Otherwise the value is unboxed as bool, so a
            // property of another type throws.
            return prop != null && (bool)prop.GetValue(owner, null);
        }
        protected internal virtual void GetCreateItemStartupScript(StringBuilder stb, string localVarName) { }
        protected internal virtual void GetInitializeItemStartupScript(StringBuilder stb, string localVarName) { }
        protected internal virtual void RegisterScript(Page page, string path, CultureInfo culture) { }

        /// <summary>
        /// Passed by ref so the caller's field, such as fItemIndentCell, receives the new cell.
        /// Adding it to the parent's Controls places it in the rendered hierarchy.
        /// </summary>
        protected virtual void CreateIndentCell(WebControl parentControl, ref TableCell cell) {
            cell = new TableCell();
            parentControl.Controls.Add(cell);
        }
        protected virtual void PrepareIndentCell(TableCell cell) {
            // A null cell is skipped. An Empty HorizontalIndent gives the cell an empty width.
            if(cell != null)
                cell.Width = this.HorizontalIndent;
        }
        protected internal virtual void DataBind() { }
        protected internal virtual void CreateItemHierarchy(WebControl parentControl) { }
        protected internal virtual void PrepareItemHierarchy() { }
        protected virtual bool IsClientSideRender() {
            return Bar != null && Bar.IsClientSideRender();
        }
        protected virtual bool IsDesignTime() {
            return Bar != null && Bar.DesignTime;
        }
        protected virtual bool IsSupported() {
            // Because the base returns false, GetVisible for a plain BarItem is true only at
            // design time.
            return false;
        }
        [Browsable (false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ASPxDataNavigator Bar {
            // Resolved again on every read. It is null unless the owner is a BarItemCollection
            // whose own owner is an ASPxDataNavigator.
            get {
                BarItemCollection owner = Owner as BarItemCollection;
                if (owner == null) return null;
                return owner.Owner as ASPxDataNavigator;
            }
        }
        [NotifyParentProperty(true), DefaultValueAttribute(typeof(Unit), ""),
        Description("Gets or sets the horizontal indent of the bar item.")]
        public Unit HorizontalIndent {
            get { return GetUnitProperty("HIndent", Unit.Empty); }
            set {
                SetUnitProperty("HIndent", Unit.Empty, value); 
                // Only the indent and visibility setters ask the bar to rebuild its controls.
                // Text, ToolTip, Width and Name changes do not notify it.
                if (Bar != null) Bar.ControlsHierarchChanged();
            }
        }
        [NotifyParentProperty(true), DefaultValue(""), 
        Description("Gets or sets the text to be displayed within the bar item as a specific text portion.")]
        public string Text {
            get { return GetStringProperty("Text", ""); }
            set { SetStringProperty("Text", "", value); }
        }
        [NotifyParentProperty(true), DefaultValue(""),
        Description("Gets or sets the bar item's tooltip text.")]
        public string ToolTip {
            get { return GetStringProperty("ToolTip", ""); }
            set { SetStringProperty("ToolTip", "", value); }
        }
        [NotifyParentProperty(true), DefaultValue(true),
        Description("Gets or sets a value that specifies whether the bar item is displayed within the data navigator bar.")]
        public bool Visible {
            get { return this.GetBooleanProperty("Visible", true); }
            set {
                SetBooleanProperty("Visible", true, value); 
                if(Bar != null)  Bar.ControlsHierarchChanged();
            }
        }
        [NotifyParentProperty(true), DefaultValue(typeof(Unit), ""),
        Description("Gets or sets the width of the bar item. ")]
        public Unit Width {
            get { return GetUnitProperty("Width", Unit.Empty); }
            set { SetUnitProperty("Width", Unit.Empty, value); }
        }
        [NotifyParentProperty(true), DefaultValue(""),
        Description("Gets or sets the name of the bar item object. ")]
        public string Name {
            get { return GetStringProperty("Name", ""); }
            set { SetStringProperty("Name", "", value); }
        }
        protected Control OwnerControl {
            get {
                // Casts to BarItemCollectionBase instead of BarItemCollection, so OwnerControl can
                // be non-null while Bar is null.
                BarItemCollectionBase owner = Owner as BarItemCollectionBase;
                if(owner == null)   return null;
                return owner.OwnerControl;
            }
        }
        protected INavigatable Navigatable {
            get { 
                if(Bar == null) return null;
                return Bar.Navigatable;
            }
        }
        protected INavigatableEx NavigatableEx {
            get {
                if(Bar == null) return null;
                return Bar.NavigatableEx;
            }
        }
        protected string StatusText {
            get {
                // When there is no bar, this and the properties below return fixed values such as
                // "Ok", 0, 1 or empty arrays. For example, PageCount 1 with CurrentPageIndex 0
                // describes a single first page.
                if(Bar == null) return "Ok";
                return Bar.StatusText;
            }
        }
        protected int FirstVisibleIndex {
            get {
                if(Bar == null) return 0;
                return Bar.FirstVisibleIndex;
            }
        }
        protected int LastVisibleIndex {
            get {
                if(Bar == null) return 1;
                return Bar.LastVisibleIndex;
            }
        }
        protected int RecordCount {
            get {
                if(Bar == null) return 1;
                return Bar.RecordCount;
            }
        }
        protected int PageSize {
            get {
                if(Bar == null) return 1;
                return Bar.PageSize;
            }
        }
        protected int PageCount {
            get {
                if(Bar == null) return 1;
                return Bar.PageCount;
            }
        }
        protected int CurrentPageIndex {
            get {
                if(Bar == null) return 0;
                return Bar.CurrentPageIndex;
            }
        }
        protected int PageIndexButtonCount {
            get {
                if(Bar == null) return 1;
                return Bar.PageIndexButtonCount;
            }
        }
        protected int RowCount {
            get {
                if(Bar == null) return 1;
                return Bar.RowCount;
            }
        }
        protected int VisibleRowCount {
            get {
                if(Bar == null) return 1;
                return Bar.VisibleRowCount;
            }
        }
        protected int[] SearchColumnIndexes {
            get {
                // Each detached read returns a new empty array.
                if(Bar == null) return new int[0];
                return Bar.SearchColumnIndexes;
            }
        }
        protected string[] SearchColumnCaptions {
            get {
                if(Bar == null) return new string[0];
                return Bar.SearchColumnCaptions;
            }
        }
        protected int CurrentSearchColumnIndex {
            get {
                if(Bar == null) return 0;
                return Bar.CurrentSearchColumnIndex;
            }
        }
        protected string CurrentSearchString {
            get {
                if(Bar == null) return "";
                return Bar.CurrentSearchString;
            }
        }
        protected virtual string GetBarId() {
            if(Bar == null)   return "";
            return Bar.RenderID;
        }
        protected virtual string GetId() {
            // Joins the bar's RenderID and Index with no separator. For example, RenderID "Bar1"
            // with index 2 gives "Bar12", and a detached item gives "" + "-1", which is "-1".
            return GetBarId() + Index.ToString();
        }
        protected internal virtual ITemplate GetTemplate() {
            return null;
        }
        protected virtual string GetToolTip() { return ToolTip; }

        /// <summary>
        /// Shown when Visible is true, or when rendering client-side outside design time, and only
        /// if in design time or supported. Traced: Visible false, client-side, not design time,
        /// supported gives true, and Visible true, not design time, unsupported gives false.
        /// </summary>
        public virtual bool GetVisible() { return (Visible || IsClientSideRender() && !IsDesignTime()) && (IsDesignTime() || IsSupported()); }
        /// <summary>
        /// Reflects Visible alone, so a client-side item with Visible false can have GetVisible
        /// true and GetDisplay false.
        /// </summary>
        public virtual bool GetDisplay() { return Visible; }
        /// <summary>
        /// Reads Bar with no null check, so this and GetWidth require an attached item.
        /// </summary>
        protected internal virtual Unit GetHeight() { return Bar.Height; }
        protected internal virtual Unit GetWidth() { return Bar.Width; }
        /// <summary>
        /// The base has no fixed-width part, and SetFixedWidth ignores the value it is given.
        /// </summary>
        protected internal virtual int GetFixedWidthPart() { return 0; }
        protected internal virtual Unit GetFixedWidth() { return Unit.Empty; }
        protected internal virtual void SetFixedWidth(Unit value) { }
    }
}
