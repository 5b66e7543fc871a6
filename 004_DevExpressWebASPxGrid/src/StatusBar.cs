/*
 * A grid status bar and the item collections used by grid bars. Status bar settings live in
 * ViewState, and an entry is set to null when it equals its default, so only non-default values
 * are saved. Its items sit in a StatusBarItemCollection. That collection and the button collection
 * share a base that finds the grid through the bar's owner chain. On insert they replace BarButton
 * or StatusBarSection objects with navigator items built from a mapped ASPxDataControls type. The
 * section template is saved as the name of its compiled build method and rebuilt by reflection on
 * load.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;
namespace DevExpress.Web.ASPxGrid
{
	/// <summary>
	/// Represents a Grid's Status Bar (a bar displaying the Grid's current state).
	/// </summary>
	public class StatusBar : Bar {
		/// <summary>
		/// Kept in a field, not in ViewState. SaveViewState writes only the name of its build
		/// method.
		/// </summary>
		ITemplate sectionTemplate;
		/// <summary>
		/// Custom is the default and is stored as null, so a missing entry reads back as Custom.
		/// </summary>
		internal StatusBarType StatusBarTypeInternal {
			get {
				object val = ViewState["StatusBarType"];
				return val == null ? StatusBarType.Custom : (StatusBarType)val;
			}
			set { 
				if(value != StatusBarType.Custom)
					ViewState["StatusBarType"] = value;
				else
					ViewState["StatusBarType"] = null;
			}
		}
		/// <summary>
		/// A typed view of the base item collection, which CreateItemCollection sets to a
		/// StatusBarItemCollection.
		/// </summary>
		[
		Editor(typeof(DevExpress.Web.ASPxGrid.Design.ASPxGridTypeEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Description("Returns the collection of Status bar sections."),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		public StatusBarItemCollection BarItems { get { return fBarItemCollection as StatusBarItemCollection; } }
		/// <summary>
		/// The public setter goes through SetStatusBarType, which lets the owner check the value
		/// and raises Changed. The internal property does neither.
		/// </summary>
		[
		Bindable(true),
		DefaultValue(StatusBarType.Custom),
		Description("Determines the type of the Status bar.")
		]
		public StatusBarType StatusBarType { get { return StatusBarTypeInternal; } set { SetStatusBarType(value); } }
		[
		Bindable(true), 
		DefaultValue(typeof(Unit), "24px"), 
		Description("Determines the height of the Status bar.")
		]
		public override Unit Height { 
			get {
				object res = ViewState["Height"];
				return res == null ? Unit.Pixel(24) : (Unit)res;
			}
			// Setting exactly 24 pixels removes the entry. Every set raises Changed, even when the
			// value is unchanged.
			set {
				if(value != Unit.Pixel(24))
					ViewState["Height"] = value;
				else
					ViewState["Height"] = null;
				Changed();
			}
		}
		[Browsable(false), DefaultValue(1), Obsolete("Don't use the CellSpacing property; use the BarItemSpacing instead")]
		public int CellSpacing { 
			get {
				object res = ViewState["CellSpacing"];
				return res == null ? 1 : (int)res;
			}
			// Same pattern as the other settings, with 1 as the default.
			set {
				if(value != 1)
					ViewState["CellSpacing"] = value;
				else
					ViewState["CellSpacing"] = null;
				Changed();
			}
		}
		/// <summary>
		/// This member overrides <see cref='DevExpress.Web.ASPxDataControls.Bar.BarItemSpacing'/> property to change default value.
		/// </summary>
		[
		Bindable(true), 
		DefaultValue(1), 
		Description("This member overrides the Bar.BarItemSpacing property to change the default value.")
		]
		public override int BarItemSpacing {
			// 1 is both the default and the value that GetBarItemSpacing treats as unset, so
			// choosing 1 explicitly still defers to the grid's StatusBarItemSpacing.
			get {
				object res = ViewState["BarItemSpacing"];
				return res == null ? 1:(int)res;
			}
			set {
				if(value != 1)
					ViewState["BarItemSpacing"] = value;
				else
					ViewState["BarItemSpacing"] = null;
				Changed();
			}
		}
		[
		Browsable(false),
		PersistenceMode(PersistenceMode.InnerProperty),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden),
		DefaultValue(null),
		TemplateContainer(typeof(ASPxGridStatusBarSectionCell))
		]
		public virtual ITemplate SectionTemplate { get { return sectionTemplate; } set { sectionTemplate = value; } }
		public StatusBar()
			: base() {
			fBarType = BarType.StatusBar; 
		}
		/// <summary>
		/// Uses the internal setter, so no owner check or Changed happens during construction.
		/// </summary>
		public StatusBar(StatusBarType statusBarType)
			: base() { 
			fBarType = BarType.StatusBar;
			this.StatusBarTypeInternal = statusBarType; 
		}
		/// <summary>
		/// Supplies the collection that BarItems and Assign work on.
		/// </summary>
		protected override void CreateItemCollection() { 
			fBarItemCollection = new StatusBarItemCollection(this); 
		}
		/// <summary>
		/// The type is copied through the public setter, the template reference is shared rather
		/// than cloned, and the items are copied before base.Assign runs. A source that isn't a
		/// StatusBar goes straight to base.Assign.
		/// </summary>
		public override void Assign(CollectionItem source) { 
			StatusBar src = source as StatusBar;
			if(src != null) {
				StatusBarType = src.StatusBarType;
				sectionTemplate = src.SectionTemplate;
				fBarItemCollection.Assign(src.BarItems);
			}
			base.Assign(source);
		}
		/// <summary>
		/// Uses the numeric value as an index into GetNames, which orders names by value. The
		/// result matches the type only if StatusBarType values run 0, 1, 2 and so on.
		/// </summary>
		public override string ToString() { 
			string[] fieldNames = Enum.GetNames(typeof(StatusBarType));
			return fieldNames[(int)StatusBarType]; 
		}
		/// <summary>
		/// The owner's check runs while this bar still holds the old value. The new value is stored
		/// only afterwards, followed by Changed.
		/// </summary>
		void SetStatusBarType(StatusBarType value) {
			if(Owner != null)
				Owner.CheckStatusBarType(this, value);
			this.StatusBarTypeInternal = value;	
			Changed(); 
		}
		/// <summary>
		/// Joins the grid's RenderID, "StatusBar" and this bar's position in its owner collection.
		/// For example, "grid1" and index 0 give "grid1StatusBar0". With no owner, the id is an
		/// empty string.
		/// </summary>
		protected override string GetBarId() { 
			if(Owner != null) 
				return ((ASPxGrid)Owner.Owner).RenderID + "StatusBar" + Owner.IndexOf(this).ToString();
			else
				return ""; 
		}
		/// <summary>
		/// Owner is used without a check here, so the bar must belong to a grid for spacing to
		/// resolve.
		/// </summary>
		protected override int GetBarItemSpacing() {
			if(BarItemSpacing == 1)
				return Owner.Owner.StatusBarItemSpacing;
			else
				return BarItemSpacing;
		}
		/// <summary>
		/// Reads the two-slot array from SaveViewState: slot 0 is the base state and slot 1 a
		/// method name. The template is rebuilt by binding a BuildTemplateMethod delegate to that
		/// instance method on the grid's naming container. CreateDelegate throws if no matching
		/// method exists there. Changed is raised whenever any state was present.
		/// </summary>
		protected override void LoadViewState(object savedState) {
			if(savedState != null) {
				object[] source = (object[])savedState;
				if(source[0] != null)
					base.LoadViewState(source[0]);
				if(source[1] != null) {
					BuildTemplateMethod method = (BuildTemplateMethod)Delegate.CreateDelegate(typeof(BuildTemplateMethod),((Control)this.Owner.Owner).NamingContainer, (string)source[1]);
					sectionTemplate = new CompiledTemplateBuilder(method);
				}
				Changed();
			}
		}
		protected override object SaveViewState() {
			object baseState = base.SaveViewState();
			object sectionTemplateState = null;
			// Only a CompiledTemplateBuilder is saved. The delegate is read from its private
			// _buildTemplateMethod field, and only the method's name is kept. Templates of other
			// kinds aren't saved.
			if(sectionTemplate != null && sectionTemplate is CompiledTemplateBuilder) { 
				MethodInfo method = ((Delegate)(sectionTemplate.GetType().GetField("_buildTemplateMethod", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sectionTemplate) as BuildTemplateMethod)).Method;
				sectionTemplateState = method.GetType().GetProperty("Name", BindingFlags.Public | BindingFlags.Instance).GetValue(method, null);
			}
			// Returns null when neither part has data, otherwise the pair that LoadViewState
			// expects.
			if(baseState == null && sectionTemplateState == null)
				return null;
			return new object[] { baseState, sectionTemplateState };
		}
	}
	/// <summary>
	/// OwnerControl walks from the owning Bar to its Owner and then to that object's Owner, which
	/// GetBarId casts to ASPxGrid.
	/// </summary>
	public class GridBarItemCollectionBase : BarItemCollectionBase
	{
		protected override System.Web.UI.Control OwnerControl {
			get { return (Owner as Bar).Owner.Owner;}
		}
		public GridBarItemCollectionBase() : base() { }
		internal GridBarItemCollectionBase(Bar owner) : base(owner){ }
	}
	// ButtonBarItemCollection
	public class ButtonBarItemCollection : GridBarItemCollectionBase {
		/// <summary>
		/// Both ButtonsCore and GetBarButtonOptions call SynchronizeBarButtonOptions before
		/// returning Buttons, so Buttons is never read without that step.
		/// </summary>
		internal BarButtons ButtonsCore { get { SynchronizeBarButtonOptions(); return Buttons; } }
		[Description("Returns the bar button object at the specified index in the collection. ")]
		public BarButtonItem this[int index] {
			get { return (BarButtonItem)List[index]; }
		}
		public ButtonBarItemCollection() : base() { }
		internal ButtonBarItemCollection(Bar owner) : base(owner) { }
		/// <summary>
		/// Adds the item that DataNavigatorManager builds for the given ASPxDataControls button
		/// type.
		/// </summary>
		public void Add(ASPxDataControls.BarButtonType buttonType) { 
			Add (DataNavigatorManager.CreateNavigatorBarButton(buttonType));
		}
		/// <summary>
		/// Maps each grid BarButtonType to the ASPxDataControls member of the same name. Any value
		/// not listed falls back to Custom.
		/// </summary>
		public ASPxDataControls.BarButtonType ConvertBarButtonType(BarButtonType type) { 
			switch(type) {
				case BarButtonType.MoveFirst:
					return ASPxDataControls.BarButtonType.MoveFirst;
				case BarButtonType.MovePrevPage:
					return ASPxDataControls.BarButtonType.MovePrevPage;
				case BarButtonType.MovePrev:
					return ASPxDataControls.BarButtonType.MovePrev;
				case BarButtonType.ChangePageSize:
					return ASPxDataControls.BarButtonType.ChangePageSize;
				case BarButtonType.MoveNext:
					return ASPxDataControls.BarButtonType.MoveNext;
				case BarButtonType.MoveNextPage:
					return ASPxDataControls.BarButtonType.MoveNextPage;
				case BarButtonType.MoveLast:
					return ASPxDataControls.BarButtonType.MoveLast;
				case BarButtonType.PageIndexes:
					return ASPxDataControls.BarButtonType.PageIndexes;
				case BarButtonType.GoToPage:
					return ASPxDataControls.BarButtonType.GoToPage;
				case BarButtonType.SelectPage:
					return ASPxDataControls.BarButtonType.SelectPage;
				case BarButtonType.InsertRow:
					return ASPxDataControls.BarButtonType.InsertRow;
				case BarButtonType.AppendRow:
					return ASPxDataControls.BarButtonType.AppendRow;
				case BarButtonType.EditRow:
					return ASPxDataControls.BarButtonType.EditRow;
				case BarButtonType.DeleteRow:
					return ASPxDataControls.BarButtonType.DeleteRow;
				case BarButtonType.Refresh:
					return ASPxDataControls.BarButtonType.Refresh;
				case BarButtonType.Ok:
					return ASPxDataControls.BarButtonType.Ok;
				case BarButtonType.Cancel:
					return ASPxDataControls.BarButtonType.Cancel;
				case BarButtonType.Search:
					return ASPxDataControls.BarButtonType.Search;
				case BarButtonType.Custom:
					return ASPxDataControls.BarButtonType.Custom;
				default:
					return ASPxDataControls.BarButtonType.Custom;
			}
		}
		/// <summary>
		/// A BarButton is replaced at the same index by a new navigator button of the mapped type
		/// before the base hook runs. Only its BarButtonType carries over; Title, Height and the
		/// other settings are not copied.
		/// </summary>
		protected override void OnInsertComplete(int index,object value) {
			if(value is BarButton)
				InnerList[index] = DataNavigatorManager.CreateNavigatorBarButton(ConvertBarButtonType(((BarButton)value).BarButtonType));
			base.OnInsertComplete(index, value);
		}
		public override Type GetItemType() { return typeof(CollectionItem); }
		/// <summary>
		/// Any item change raises Changed on the owning bar. Without an owner, nothing happens.
		/// </summary>
		protected override void OnChanged() {
			if(Owner != null) 
				(Owner as Bar).Changed();
		}
		internal BarButtons GetBarButtonOptions() {
			SynchronizeBarButtonOptions();
			return Buttons;
		}
		/// <summary>
		/// The ordering flag is set before the synchronization, so the synchronization sees the
		/// requested mode.
		/// </summary>
		internal void SetBarButtonOptions(BarButtons buttons, bool keepRegularBarItemsOrder) {
			KeepRegularBarItemsOrder = keepRegularBarItemsOrder;
			SynchronizeBarButtons(buttons);
		}
	}
	/// <summary>
	/// Represents a Status Bar Item Collection.
	/// </summary>
	public class StatusBarItemCollection : GridBarItemCollectionBase {
		[Description("Returns the status section object with the specified index in the collection. ")]
		public BarStatusSection this[int index] {
			get { return (BarStatusSection)List[index]; }
		}
		public StatusBarItemCollection() : base() { }
		internal StatusBarItemCollection(Bar owner) : base(owner) { }
		/// <summary>
		/// Adds the section that DataNavigatorManager builds for the given ASPxDataControls section
		/// type.
		/// </summary>
		public void Add(ASPxDataControls.BarStatusSectionType statusSectionType) { 
			Add (DataNavigatorManager.CreateStatusBarSection(statusSectionType));
		}
		/// <summary>
		/// Same-name mapping. Any value not listed falls back to Custom.
		/// </summary>
		ASPxDataControls.BarStatusSectionType ConvertStatusBarSectionType(StatusBarSectionType type) { 
			switch(type) {
				case StatusBarSectionType.Status:
					return ASPxDataControls.BarStatusSectionType.Status;
				case StatusBarSectionType.PageIndex:
					return ASPxDataControls.BarStatusSectionType.PageIndex;
				case StatusBarSectionType.PageCount:
					return ASPxDataControls.BarStatusSectionType.PageCount;
				case StatusBarSectionType.VisibleInterval:
					return ASPxDataControls.BarStatusSectionType.VisibleInterval;
				case StatusBarSectionType.TotalVisible:
					return ASPxDataControls.BarStatusSectionType.TotalVisible;
				case StatusBarSectionType.TotalRows:
					return ASPxDataControls.BarStatusSectionType.TotalRows;
				case StatusBarSectionType.RecordCount:
					return ASPxDataControls.BarStatusSectionType.RecordCount;
				case StatusBarSectionType.Custom:
					return ASPxDataControls.BarStatusSectionType.Custom;
				default:
					return ASPxDataControls.BarStatusSectionType.Custom;
			}
		}
		/// <summary>
		/// A StatusBarSection is replaced at the same index by a new section of the mapped type.
		/// Only its type carries over, not its SectionTemplate.
		/// </summary>
		protected override void OnInsertComplete(int index,object value) {
			if(value is StatusBarSection)
				InnerList[index] = DataNavigatorManager.CreateStatusBarSection(ConvertStatusBarSectionType(((StatusBarSection)value).StatusBarSectionType));
			base.OnInsertComplete(index, value);
		}
		public override Type GetItemType() { return typeof(CollectionItem); }
		protected override void OnChanged() {
			if(Owner != null) 
				(Owner as Bar).Changed();
		}
		/// <summary>
		/// Calls SynchronizeStatusSectionOptions before returning StatusSections, as the button
		/// collection does for Buttons.
		/// </summary>
		internal BarStatusSections GetStatusSectionOptions() {
			SynchronizeStatusSectionOptions();
			return StatusSections;
		}
		/// <summary>
		/// The ordering flag is set before the synchronization, so the synchronization sees the
		/// requested mode.
		/// </summary>
		internal void SetStatusSectionOptions(BarStatusSections statusSections, bool keepRegularBarItemsOrder) {
			KeepRegularBarItemsOrder = keepRegularBarItemsOrder;
			SynchronizeStatusSections(statusSections);
		}
	}
	/// <summary>
	/// Represents a Bar Button that can be displayed on a Grid's bars.
	/// </summary>
	[
	Obsolete("Don't use the DevExpress.Web.ASPxGrid.BarButton class; use the DevExpress.Web.ASPxDataControls.ButtonBarItem instead")
	]
	public class BarButton : BarButtonItem {
		/// <summary>
		/// Each BarButton setting lives in ViewState and is set to null at its default (Custom, an
		/// empty Unit or an empty string), so only non-default values are stored. When a collection
		/// receives a BarButton, only this type is used.
		/// </summary>
		[
		Bindable(true),
		DefaultValue(BarButtonType.Custom),
		Description("Gets or sets Bar Button type.")
		]
		public BarButtonType BarButtonType {
			get {
				object res = ViewState["BarBtnType"];
				return res == null ? BarButtonType.Custom : (BarButtonType)res;
			}
			set { 
				if(value != BarButtonType.Custom)
					ViewState["BarBtnType"] = value;
				else
					ViewState["BarBtnType"] = null;
			}
		}
		[
		Bindable(true), 
		DefaultValue(typeof(Unit), ""), 
		Description("Determines the height of the Bar Button.")
		]
		public Unit Height {
			get {
				object res = ViewState["Height"];
				return res == null ? Unit.Empty : (Unit)res;
			}
			set {
				if(!value.IsEmpty)
					ViewState["Height"] = value;
				else
					ViewState["Height"] = null;
			}
		}		
		[
		Bindable(true), 
		DefaultValue(typeof(Unit), ""), 
		Description("Determines the width of the editor element displayed within the compound Bar Button.")
		]
		public Unit EditorWidth {
			get {
				object res = ViewState["EdWidth"];
				return res == null ? Unit.Empty : (Unit)res;
			}
			set {
				if(!value.IsEmpty)
					ViewState["EdWidth"] = value;
				else
					ViewState["EdWidth"] = null;
			}
		}
		[
		Bindable(true), 
		DefaultValue(""), 
		Description("Gets or sets the tooltip text displayed when the mouse pointer rests over the Bar Button.")
		]
		public string Title {
			get{
				object res = ViewState["Title"];
				return res == null ? "" : (string)res;
			}
			set {
				if(value != "")
					ViewState["Title"] = value;
				else
					ViewState["Title"] = null;
			}
		}
		[
		Bindable(true),
		DefaultValue(""),
		Description("Determines the tooltip text displayed when the mouse pointer rests over the editor element of the compound Bar Button.")
		]
		public string EditorTitle {
			get{
				object res = ViewState["EdTitle"];
				return res == null ? "" : (string)res;
			}
			set {
				if(value != "")
					ViewState["EdTitle"] = value;
				else
					ViewState["EdTitle"] = null;
			}
		}
		/// <summary>
		/// Assigning Custom here stores nothing, which matches the parameterless constructor.
		/// </summary>
		public BarButton(BarButtonType type) : base() {
			BarButtonType = type;
		}
		public BarButton() : base() {}
	}
	/// <summary>
	/// Represents a status bar section.
	/// </summary>
	[
	Obsolete("Don't use the DevExpress.Web.ASPxGrid.StatusBarSection class; use the DevExpress.Web.ASPxDataControls.BarStatusSection instead")
	]
	public class StatusBarSection : BarStatusSection {
		/// <summary>
		/// Kept only in this field, not in ViewState.
		/// </summary>
		ITemplate sectionTemplate;
		[
		Bindable(true),
		DefaultValue(StatusBarSectionType.Custom),
		Description("Determines the type of the Status Bar Section.")
		]
		public StatusBarSectionType StatusBarSectionType {
			// Custom reads back from a missing entry, and setting Custom removes the entry.
			get {
				object res = ViewState["SBSectType"];
				return res == null ? StatusBarSectionType.Custom : (StatusBarSectionType)res;
			}
			set { 
				if(value != StatusBarSectionType.Custom)
					ViewState["SBSectType"] = value;
				else
					ViewState["SBSectType"] = null;
			}
		}
		[
		Browsable(false),
		PersistenceMode(PersistenceMode.InnerProperty),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden),
		DefaultValue(null),
		TemplateContainer(typeof(ASPxGridStatusBarSectionCell))
		]
		public virtual ITemplate SectionTemplate { get { return sectionTemplate; } set { sectionTemplate = value; } }
		/// <summary>
		/// As with BarButton, Custom leaves ViewState empty.
		/// </summary>
		public StatusBarSection(StatusBarSectionType type) : base() {
			StatusBarSectionType = type;
		}
		public StatusBarSection() : base() {}
	}
}
