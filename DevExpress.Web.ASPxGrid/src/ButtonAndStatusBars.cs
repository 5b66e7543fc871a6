/*
 * Two concrete bars, ButtonBar and StatusBar, build on Bar, along with the item collections they
 * own and two obsolete item types. Bar's constructor calls CreateItemCollection, and each bar
 * overrides it to create its own collection. Property setters write to property storage and then
 * call Changed, which passes a notice through the owning BarCollection to the grid. Sizes and
 * spacings left at their defaults are resolved against the grid through Owner.Owner. The
 * collections replace inserted legacy items with items built by DataNavigatorManager and pass
 * their own change notices to the owning bar. ButtonBar saves view state in four slots and
 * StatusBar in two.
 */
namespace DevExpress.Web.ASPxGrid {
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Windows.Forms.Design;
	using DevExpress.Web.ASPxDataControls;
	using DevExpress.Web.ASPxDataControls.Internal;
	using DevExpress.Web.ASPxGrid.Design;
	
#region Bars

	/// <summary>
	/// A bar whose items are buttons. Besides Bar.Style it keeps a button style and an editor
	/// style, both created on first read, plus an optional template for button cells. The Get
	/// helpers below read the grid through Owner.Owner, so they need the bar to be in a
	/// BarCollection that belongs to a grid.
	/// </summary>
	public class ButtonBar : Bar {
		LookAndFeelButtonStyle buttonStyle;
		LookAndFeelStyle editorStyle;
		ITemplate buttonTemplate;

		[
		PersistenceMode(PersistenceMode.InnerProperty),
		Description("Returns the collection of buttons within the bar."),
		Editor(typeof(ASPxGridTypeEditor), typeof(UITypeEditor))
		]
		public ButtonBarItemCollection BarItems {
			// Bar's constructor filled this field through the CreateItemCollection override, so
			// the cast returns the ButtonBarItemCollection made there.
			get { return fBarItemCollection as ButtonBarItemCollection; }
		}

		/// <summary>
		/// Like StyleInternal, these read or replace the fields directly, without the
		/// create-on-read of ButtonStyle and EditorStyle, so they can return null.
		/// </summary>
		protected internal LookAndFeelButtonStyle ButtonStyleInternal {
			get { return buttonStyle; }
			set { buttonStyle = value; }
		}
		protected internal LookAndFeelStyle EditorStyleInternal {
			get { return editorStyle; }
			set { editorStyle = value; }
		}
		protected internal ButtonBarType ButtonBarTypeInternal {
			// Writing here skips both the owner check and the change notice that the public
			// ButtonBarType setter performs.
			get { return (ButtonBarType)GetEnumProperty("BtnBarType", ButtonBarType.Custom); }
			set { SetEnumProperty("BtnBarType", ButtonBarType.Custom, value); }
		}

		[
		DefaultValue(ButtonBarType.Custom),
		Description("Determines the type of the Button bar."),
		Bindable(true)
		]
		public ButtonBarType ButtonBarType {
			get { return ButtonBarTypeInternal; }
			set { SetButtonBarType(value); }
		}
		/// <summary>
		/// The default new Unit(15) is a pixel unit that matches the "15px" in DefaultValue; the
		/// two must stay in step for design-time serialization to see the default as unchanged.
		/// </summary>
		[
		Bindable(true), DefaultValue(typeof(Unit), "15px"),
		Description("Determines the vertical indent of the Button bar.")
		]
		public Unit VerticalIndent {
			get { return GetUnitProperty("VertIndent", new Unit(15)); }
			set {
				SetUnitProperty("VertIndent", new Unit(15), value);
				Changed();
			}
		}
		[
		Bindable(true), DefaultValue(VerticalPosition.Bottom),
		Description("Determines the vertical position of the Button bar.")
		]
		public VerticalPosition VerticalPosition {
			get { return (VerticalPosition)GetEnumProperty("VertPos", VerticalPosition.Bottom); }
			set {
				SetEnumProperty("VertPos", VerticalPosition.Bottom, value);
				Changed();
			}
		}
		[
		Bindable(true), DefaultValue(typeof(Unit), ""),
		Description("Determines the height of buttons within the Button bar.")
		]
		public Unit BtnHeight {
			get { return GetUnitProperty("BtnHeight", Unit.Empty); }
			set {
				SetUnitProperty("BtnHeight", Unit.Empty, value);
				Changed();
			}
		}
		[
		Bindable(true), DefaultValue(typeof(Unit), ""),
		Description("Determines the width of buttons within the Button bar.")
		]
		public Unit BtnWidth {
			get { return GetUnitProperty("BtnWidth", Unit.Empty); }
			set {
				SetUnitProperty("BtnWidth", Unit.Empty, value);
				Changed();
			}
		}
		/// <summary>
		/// The value is kept under its own key and then ignored: none of the size or style helpers
		/// here read it.
		/// </summary>
		[ 
		Browsable(false), DefaultValue(typeof(Color), ""),
		Obsolete("Don't use the BtnBackColor property; use the ButtonStyle instead")
		]
		public Color BtnBackColor {
			get { return GetColorProperty("BtnBackColor", Color.Empty); }
			set {
				SetColorProperty("BtnBackColor", Color.Empty, value);
				Changed();
			}
		}

		/// <summary>
		/// This overrides the base bar's fixed empty height so a ButtonBar can store one. If it is
		/// left empty, GetHeight falls back to the button height.
		/// </summary>
		[
		Bindable(true), DefaultValue(typeof(Unit), ""),
		Description("Determines the height of the Button bar.")
		]
		public override Unit Height {
			get { return GetUnitProperty("Height", Unit.Empty); }
			set {
				SetUnitProperty("Height", Unit.Empty, value);
				Changed();
			}
		}
		[Description("Gets the style of the button elements displayed within the button bar.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public LookAndFeelButtonStyle ButtonStyle {
			// The style is created on first read and tied to the grid when the bar is owned. If
			// tracking is already on, it starts tracking at once so its changes get saved.
			// SaveViewState skips a style that was never read.
			get {
				if(buttonStyle == null) {
					buttonStyle = new LookAndFeelButtonStyle(Owner != null ? Owner.Owner : null);
					if(IsTrackingViewState)
						((IStateManager)buttonStyle).TrackViewState();
				}
				return buttonStyle;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets or sets the style of the editor elements displayed within the button bar.")]
		public LookAndFeelStyle EditorStyle {
			// Same create-on-read and tracking rule as ButtonStyle.
			get {
				if(editorStyle == null) {
					editorStyle = new LookAndFeelStyle(Owner != null ? Owner.Owner : null);
					if(IsTrackingViewState)
						((IStateManager)editorStyle).TrackViewState();
				}
				return editorStyle;
			}
		}
		[
		Browsable(false),
		DefaultValue(null),
		TemplateContainer(typeof(ASPxGridBarBtnCell)),
		PersistenceMode(PersistenceMode.InnerProperty),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible)
		]
		public virtual ITemplate ButtonTemplate { 
			get {
				return buttonTemplate;
			}
			set {
				buttonTemplate = value;
			}
		}
		
		/// <summary>
		/// The item collection already exists when this body runs, because Bar's constructor called
		/// the override.
		/// </summary>
		public ButtonBar() {
			fBarType = BarType.ButtonBar;
		}
		/// <summary>
		/// The type goes straight to storage, so the owner check and Changed are skipped; a new bar
		/// has no owner yet anyway.
		/// </summary>
		public ButtonBar(ButtonBarType buttonBarType) {
			fBarType = BarType.ButtonBar;
			ButtonBarTypeInternal = buttonBarType;
		}
		protected override void CreateItemCollection() {
			fBarItemCollection = new ButtonBarItemCollection(this);
		}
		/// <summary>
		/// The public setters run here, so ButtonBarType passes through the owner check and each
		/// setter raises Changed. Reading the source's ButtonStyle and EditorStyle creates them on
		/// the source if they are missing.
		/// </summary>
		public override void Assign(CollectionItem source) {
			ButtonBar saveStyle = source as ButtonBar;
			if(saveStyle != null) {
				ButtonBarType = saveStyle.ButtonBarType;
				VerticalIndent = saveStyle.VerticalIndent;
				VerticalPosition	= saveStyle.VerticalPosition;
				BtnHeight = saveStyle.BtnHeight;
				BtnWidth = saveStyle.BtnWidth;

				// Fresh styles copied from the source replace any existing ones. Unlike the
				// getters, they are built without the grid argument and do not start tracking.
				buttonStyle = new LookAndFeelButtonStyle();
				buttonStyle.CopyFrom(saveStyle.ButtonStyle);
				editorStyle = new LookAndFeelStyle();
				editorStyle.CopyFrom(saveStyle.EditorStyle);
				
				// The template is shared with the source by reference, not cloned.
				buttonTemplate = saveStyle.ButtonTemplate; 
				fBarItemCollection.Assign(saveStyle.BarItems);
			}
			// The base call runs even when the source is not a ButtonBar, and it copies the type,
			// Style, Height and spacing.
			base.Assign(source);
		}
		public override string ToString() {
			// The index works only if ButtonBarType values run 0, 1, 2 and so on. Enum.GetNames
			// returns names in value order.
			string[] ouputs = Enum.GetNames(typeof(ButtonBarType));
			return ouputs[(int)this.ButtonBarType];
		}

		void SetButtonBarType(ButtonBarType value) {
			// The owner is given the bar and the new value before it is stored, so during the
			// check the bar still reports its old type.
			if(Owner != null)
				Owner.CheckButtonBarType(this, value);
			ButtonBarTypeInternal = value;
			Changed();
		}
		internal Unit GetHeight() {
			// Example: with Height empty and BtnHeight 20px, the result is 20px. With both empty,
			// it is the grid's BarBtnHeight.
			if(!Height.IsEmpty)
				return Height;
			return GetBtnHeight();
		}
		protected override string GetBarId() {
			// Example: for a grid with RenderID "Grid1", the first bar gets "Grid1ButtonBar0". The
			// id follows the bar's position, so reordering bars changes it.
			if(Owner != null)
				return Owner.Owner.RenderID + "ButtonBar" + Owner.IndexOf(this).ToString();
			return "";
		}
		protected override int GetBarItemSpacing() {
			// Zero is the stored default and means unset, so 0 falls back to the grid's
			// ButtonBarItemSpacing while 3 returns 3. A bar cannot ask for zero spacing by itself.
			// There is no null check on Owner.
			if(BarItemSpacing == 0)
				return Owner.Owner.ButtonBarItemSpacing;
			return BarItemSpacing;
		}
		internal Unit GetBtnWidth() {
			// An empty width means unset and takes the grid's BarBtnWidth; GetBtnHeight follows
			// the same rule with BarBtnHeight.
			if(BtnWidth.IsEmpty)
				return Owner.Owner.BarBtnWidth;
			return BtnWidth;
		}
		internal Unit GetBtnHeight() {
			if(BtnHeight.IsEmpty)
				return Owner.Owner.BarBtnHeight;
			return BtnHeight;
		}
		protected override void LoadViewState(object savedState) {
			// The slots match SaveViewState: base, button style, editor style, template. Reading
			// ButtonStyle and EditorStyle creates them if they are missing, and restoring the
			// template needs an owner.
			if(savedState != null) {
				object[] state = (object[])savedState;
				if(state[0] != null)
					base.LoadViewState(state[0]);
				if(state[1] != null)
					((IStateManager)ButtonStyle).LoadViewState(state[1]);
				if(state[2] != null)
					((IStateManager)EditorStyle).LoadViewState(state[2]);
				if(state[3] != null)
					buttonTemplate = Utils.LoadTemplateState(Owner.Owner, state[3]);
				Changed();
			}
		}
		protected override object SaveViewState() {
			// The array is returned even when every slot is null.
			object[] state = new object[4];
			// Slot 0 holds Bar's own three-slot state, which covers the item collection and
			// Bar.Style.
			state[0] = base.SaveViewState();
			if(buttonStyle != null)
				state[1] = ((IStateManager)buttonStyle).SaveViewState();
			if(editorStyle != null)
				state[2] = ((IStateManager)editorStyle).SaveViewState();
			state[3] = Utils.SaveTemplateState(buttonTemplate);
			return state;
		}
		/// <summary>
		/// The base covers the items and Bar.Style. This adds the two styles that already exist,
		/// and the getters start tracking for styles created later.
		/// </summary>
		protected override void TrackViewState() {
			base.TrackViewState();
			if(buttonStyle != null)
				((IStateManager)buttonStyle).TrackViewState();
			if(editorStyle != null)
				((IStateManager)editorStyle).TrackViewState();
		}
	}
	/// <summary>
	/// A bar whose items are status sections. It has no styles of its own, so Bar's tracking covers
	/// it, and a spacing left at 1 takes the grid's value.
	/// </summary>
	public class StatusBar : Bar {
		ITemplate sectionTemplate;

		internal StatusBarType StatusBarTypeInternal {
			get {
				return (StatusBarType)GetEnumProperty("StatusBarType", StatusBarType.Custom);
			}
			set {
				SetEnumProperty("StatusBarType", StatusBarType.Custom, value);
			}
		}

		[
		PersistenceMode(PersistenceMode.InnerProperty),
		Description("Returns the collection of Status bar sections."),
		Editor(typeof(ASPxGridTypeEditor), typeof(UITypeEditor))
		]
		public StatusBarItemCollection BarItems {
			get { return fBarItemCollection as StatusBarItemCollection; }
		}

		[
		DefaultValue(StatusBarType.Custom),
		Bindable(true),
		Description("Determines the type of the Status bar.")
		]
		public StatusBarType StatusBarType {
			get { return StatusBarTypeInternal; }
			set { SetStatusBarType(value); }
		}
		/// <summary>
		/// Unlike ButtonBar, the default height is 24 pixels, not empty.
		/// </summary>
		[
		Bindable(true), DefaultValue(typeof(Unit), "24px"),
		Description("Determines the height of the Status bar.")
		]
		public override Unit Height {
			get { return GetUnitProperty("Height", new Unit(24)); }
			set {
				SetUnitProperty("Height", new Unit(24), value); 
				Changed();
			}
		}
		/// <summary>
		/// This is stored apart from BarItemSpacing, and GetBarItemSpacing does not read it.
		/// </summary>
		[
		Browsable(false), DefaultValue(1),
		Obsolete("Don't use the CellSpacing property; use the BarItemSpacing instead")
		]
		public int CellSpacing {
			get { return GetIntProperty("CellSpacing", 1); }
			set { 
				SetIntProperty("CellSpacing", 1, value);
				Changed();
			}
		}
		/// <summary>
		/// The default moves from 0 to 1 under the same "BarItemSpacing" key. GetBarItemSpacing
		/// below relies on that 1.
		/// </summary>
		[
		Bindable(true), DefaultValue(1),
		Description("This member overrides the Bar.BarItemSpacing property to change the default value.")
		]
		public override int BarItemSpacing {
			get { return GetIntProperty("BarItemSpacing", 1); }
			set { 
				SetIntProperty("BarItemSpacing", 1, value);
				Changed();
			}
		}
		[
		Browsable(false),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible),
		PersistenceMode(PersistenceMode.InnerProperty),
		DefaultValue(null),
		TemplateContainer(typeof(ASPxGridStatusBarSectionCell))
		]
		public virtual ITemplate SectionTemplate { 
			get {
				return sectionTemplate;
			}
			set {
				sectionTemplate = value;
			}
		}
		
		public StatusBar() {
			fBarType = BarType.StatusBar;
		}
		public StatusBar(StatusBarType statusBarType) {
			fBarType = BarType.StatusBar;
			StatusBarTypeInternal = statusBarType;
		}
		protected override void CreateItemCollection() {
			fBarItemCollection = new StatusBarItemCollection(this);
		}
		/// <summary>
		/// The StatusBarType setter runs the owner check and Changed. The template is shared by
		/// reference, and the base then copies the Bar settings.
		/// </summary>
		public override void Assign(CollectionItem source) {
			StatusBar saveStyle = source as StatusBar;
			if(saveStyle != null) {
				StatusBarType = saveStyle.StatusBarType;
				sectionTemplate = saveStyle.SectionTemplate;
				fBarItemCollection.Assign(saveStyle.BarItems);
			}
			base.Assign(source);
		}
		/// <summary>
		/// This has the same value-order precondition as ButtonBar.ToString.
		/// </summary>
		public override string ToString() {
			string[] ouputs = Enum.GetNames(typeof(StatusBarType));
			return ouputs[(int)this.StatusBarType];
		}

		void SetStatusBarType(StatusBarType value) {
			// As in ButtonBar, the check runs while the old type is still stored.
			if(Owner != null)
				Owner.CheckStatusBarType(this, value);
			StatusBarTypeInternal = value;
			Changed();
		}
		protected override string GetBarId() {
			if(Owner != null)
				return Owner.Owner.RenderID + "StatusBar" + Owner.IndexOf(this).ToString();
			return "";
		}
		protected override int GetBarItemSpacing() {
			// Example: with a stored 1, the grid's StatusBarItemSpacing is used; with 4, the
			// result is 4. A value of 1 cannot be forced per bar, and the method needs an owner.
			if(BarItemSpacing == 1)
				return Owner.Owner.StatusBarItemSpacing;
			return BarItemSpacing;
		}
		protected override void LoadViewState(object savedState) {
			if(savedState != null) {
				// The slots are base state and section template. Restoring the template needs an
				// owner.
				object[] state = (object[])savedState;
				if(state[0] != null)
					base.LoadViewState(state[0]);
				if(state[1] != null)
					sectionTemplate = Utils.LoadTemplateState(Owner.Owner, state[1]);
				Changed();
			}
		}
		protected override object SaveViewState() {
			// This always returns a two-slot array; slot 0 nests Bar's state.
			object[] state = new object[2];
			state[0] = base.SaveViewState();
			state[1] = Utils.SaveTemplateState(sectionTemplate);
			return state;
		}
	}


	/// <summary>
	/// This ties bar item collections to the grid control for the base class.
	/// </summary>
	public class GridBarItemCollectionBase : BarItemCollectionBase {
		protected override Control OwnerControl {
			get {
				// The chain runs from the owning bar to its BarCollection to the grid, so it needs
				// the collection to have a Bar owner that sits in a grid's collection.
				return (Owner as Bar).Owner.Owner;
			}
		}
		public GridBarItemCollectionBase() : base() { }
		internal GridBarItemCollectionBase(Bar owner) : base(owner) { }
	}
	public class ButtonBarItemCollection : GridBarItemCollectionBase {
		/// <summary>
		/// Synchronizes before returning Buttons, the same as GetBarButtonOptions.
		/// </summary>
		internal BarButtons ButtonsCore {
			get {
				SynchronizeBarButtonOptions();
				return Buttons;
			}
		}
		[ Description("Returns the bar button object at the specified index in the collection. ")]
		public BarButtonItem this[int index] { get { return (BarButtonItem)List[index]; } }

		public ButtonBarItemCollection() { }
		internal ButtonBarItemCollection(Bar owner) : base(owner) { }
		/// <summary>
		/// This takes the data-controls enum, not the grid's own BarButtonType;
		/// ConvertBarButtonType maps between the two.
		/// </summary>
		public void Add(DevExpress.Web.ASPxDataControls.BarButtonType buttonType) {
			Add(DataNavigatorManager.CreateNavigatorBarButton(buttonType));
		}
		public DevExpress.Web.ASPxDataControls.BarButtonType ConvertBarButtonType(BarButtonType type) {
			// Each grid value maps to the same-named data-controls value. Any value not listed
			// falls through to Custom.
			switch(type) {
				case BarButtonType.MoveFirst:
					return DevExpress.Web.ASPxDataControls.BarButtonType.MoveFirst;
				case BarButtonType.MovePrevPage:
					return DevExpress.Web.ASPxDataControls.BarButtonType.MovePrevPage;
				case BarButtonType.MovePrev:
					return DevExpress.Web.ASPxDataControls.BarButtonType.MovePrev;
				case BarButtonType.ChangePageSize:
					return DevExpress.Web.ASPxDataControls.BarButtonType.ChangePageSize;
				case BarButtonType.MoveNext:
					return DevExpress.Web.ASPxDataControls.BarButtonType.MoveNext;
				case BarButtonType.MoveNextPage:
					return DevExpress.Web.ASPxDataControls.BarButtonType.MoveNextPage;
				case BarButtonType.MoveLast:
					return DevExpress.Web.ASPxDataControls.BarButtonType.MoveLast;
				case BarButtonType.PageIndexes:
					return DevExpress.Web.ASPxDataControls.BarButtonType.PageIndexes;
				case BarButtonType.GoToPage:
					return DevExpress.Web.ASPxDataControls.BarButtonType.GoToPage;
				case BarButtonType.SelectPage:
					return DevExpress.Web.ASPxDataControls.BarButtonType.SelectPage;
				case BarButtonType.InsertRow:
					return DevExpress.Web.ASPxDataControls.BarButtonType.InsertRow;
				case BarButtonType.AppendRow:
					return DevExpress.Web.ASPxDataControls.BarButtonType.AppendRow;
				case BarButtonType.EditRow:
					return DevExpress.Web.ASPxDataControls.BarButtonType.EditRow;
				case BarButtonType.DeleteRow:
					return DevExpress.Web.ASPxDataControls.BarButtonType.DeleteRow;
				case BarButtonType.Refresh:
					return DevExpress.Web.ASPxDataControls.BarButtonType.Refresh;
				case BarButtonType.Post:
					return DevExpress.Web.ASPxDataControls.BarButtonType.Post;
				case BarButtonType.Cancel:
					return DevExpress.Web.ASPxDataControls.BarButtonType.Cancel;
				case BarButtonType.Search:
					return DevExpress.Web.ASPxDataControls.BarButtonType.Search;
				case BarButtonType.Custom:
					return DevExpress.Web.ASPxDataControls.BarButtonType.Custom;
			}
			return DevExpress.Web.ASPxDataControls.BarButtonType.Custom;
		}
		protected override void OnInsertComplete(int index, object value) {
			// An inserted obsolete BarButton is swapped in place for a navigator button of the
			// matching type before the base is told. Only the type carries over: its Height, Title
			// and editor settings are dropped.
			if(value is BarButton)
				InnerList[index] = DataNavigatorManager.CreateNavigatorBarButton(
					ConvertBarButtonType((value as BarButton).BarButtonType));
			base.OnInsertComplete(index, value);
		}
		public override Type GetItemType() {
			return typeof(CollectionItem); }
		protected override void OnChanged() {
			// The notice goes to the bar's Changed, then on to the BarCollection and the grid.
			if(Owner != null)
				(Owner as Bar).Changed();
		}
		internal BarButtons GetBarButtonOptions() {
			SynchronizeBarButtonOptions();
			return Buttons;
		}
		internal void SetBarButtonOptions(BarButtons buttons, bool keepRegularBarItemsOrder) {
			// The flag is set before the buttons are synchronized.
			KeepRegularBarItemsOrder = keepRegularBarItemsOrder;
			SynchronizeBarButtons(buttons);
		}
	}
	/// <summary>
	/// This mirrors ButtonBarItemCollection for status sections.
	/// </summary>
	public class StatusBarItemCollection : GridBarItemCollectionBase {
		[ Description("Returns the status section object with the specified index in the collection. ")]
		public BarStatusSection this[int index] { get { return (BarStatusSection)List[index]; } }
		
		public StatusBarItemCollection() { }
		internal StatusBarItemCollection(Bar owner) : base(owner) { }
		public void Add(BarStatusSectionType statusSectionType) {
			Add(DataNavigatorManager.CreateStatusBarSection(statusSectionType));
		}
		/// <summary>
		/// Each value maps to the same-named data-controls value; anything unlisted becomes Custom.
		/// </summary>
		DevExpress.Web.ASPxDataControls.BarStatusSectionType ConvertStatusBarSectionType(StatusBarSectionType type) {
			switch(type) {
				case StatusBarSectionType.Status:
					return DevExpress.Web.ASPxDataControls.BarStatusSectionType.Status;
				case StatusBarSectionType.PageIndex:
					return DevExpress.Web.ASPxDataControls.BarStatusSectionType.PageIndex;
				case StatusBarSectionType.PageCount:
					return DevExpress.Web.ASPxDataControls.BarStatusSectionType.PageCount;
				case StatusBarSectionType.VisibleInterval:
					return DevExpress.Web.ASPxDataControls.BarStatusSectionType.VisibleInterval;
				case StatusBarSectionType.TotalVisible:
					return DevExpress.Web.ASPxDataControls.BarStatusSectionType.TotalVisible;
				case StatusBarSectionType.TotalRows:
					return DevExpress.Web.ASPxDataControls.BarStatusSectionType.TotalRows;
				case StatusBarSectionType.RecordCount:
					return DevExpress.Web.ASPxDataControls.BarStatusSectionType.RecordCount;
				case StatusBarSectionType.Custom:
					return DevExpress.Web.ASPxDataControls.BarStatusSectionType.Custom;
			}
			return DevExpress.Web.ASPxDataControls.BarStatusSectionType.Custom;
		}
		protected override void OnInsertComplete(int index, object value) {
			// An inserted obsolete StatusBarSection is replaced by a new section of the matching
			// type, so its SectionTemplate is not carried over.
			if(value is StatusBarSection)
				InnerList[index] = DataNavigatorManager.CreateStatusBarSection(
					ConvertStatusBarSectionType((value as StatusBarSection).StatusBarSectionType));
			base.OnInsertComplete(index, value);
		}
		public override Type GetItemType() {
			return typeof(CollectionItem); }
		protected override void OnChanged() {
			if(Owner != null)
				(Owner as Bar).Changed();
		}
		internal BarStatusSections GetStatusSectionOptions() {
			SynchronizeStatusSectionOptions();
			return StatusSections;
		}
		internal void SetStatusSectionOptions(BarStatusSections statusSections, bool keepRegularBarItemsOrder) {
			KeepRegularBarItemsOrder = keepRegularBarItemsOrder;
			SynchronizeStatusSections(statusSections);
		}
	}
	/// <summary>
	/// This adds a grid-side type, sizes and titles in property storage. On insertion into a
	/// ButtonBarItemCollection, only its type survives.
	/// </summary>
	[Obsolete("Don't use the DevExpress.Web.ASPxGrid.BarButton class; use the DevExpress.Web.ASPxDataControls.ButtonBarItem instead")]
	public class BarButton : BarButtonItem {
		[DefaultValue(BarButtonType.Custom)]
		[Description("Gets or sets Bar Button type.")]
		[Bindable(true)]
		public BarButtonType BarButtonType {
			get { return (BarButtonType) GetEnumProperty("BarBtnType", BarButtonType.Custom); }
			set {SetEnumProperty("BarBtnType", BarButtonType.Custom, value);}
		}
		[DefaultValue(typeof(Unit), "")]	
		[Description("Determines the height of the Bar Button.")]
		[Bindable(true)]
		public Unit Height {
			get {return GetUnitProperty("Height", Unit.Empty);}
			set {
				SetUnitProperty("Height", Unit.Empty, value); }
		}
		[DefaultValue(typeof(Unit), "")]	
		[Description("Determines the width of the editor element displayed within the compound Bar Button.")]
		[Bindable(true)]
		public Unit EditorWidth {
			get {return GetUnitProperty("EdWidth", Unit.Empty);}
			set { SetUnitProperty("EdWidth", Unit.Empty, value); }
		}
		[DefaultValue("")]
		[Description("Gets or sets the tooltip text displayed when the mouse pointer rests over the Bar Button.")]
		[Bindable(true)]
		public string Title {
			get {return GetStringProperty("Title", "");}
			set {
				SetStringProperty("Title", "", value); }
		}
		[DefaultValue("")]
		[Description("Determines the tooltip text displayed when the mouse pointer rests over the editor element of the compound Bar Button.")]
		[Bindable(true)]
		public string EditorTitle {
			get {return GetStringProperty("EdTitle", "");}
			set {
				SetStringProperty("EdTitle", "", value); }
		}
		public BarButton() { }
		public BarButton(BarButtonType type) {
			BarButtonType = type;
		}
	}

	/// <summary>
	/// This is kept so old markup can still declare sections. A StatusBarItemCollection swaps it
	/// for a data-controls section on insertion.
	/// </summary>
	[Obsolete("Don't use the DevExpress.Web.ASPxGrid.StatusBarSection class; use the DevExpress.Web.ASPxDataControls.BarStatusSection instead")]
	public class StatusBarSection : BarStatusSection {
		ITemplate sectionTemplate;
		[Description("Determines the type of the Status Bar Section.")]
		[DefaultValue(StatusBarSectionType.Custom)]
		[Bindable(true)]
		public StatusBarSectionType StatusBarSectionType {
			get {return (StatusBarSectionType)GetEnumProperty("SBSectType", StatusBarSectionType.Custom);}
			set {SetEnumProperty("SBSectType", StatusBarSectionType.Custom, value);}
		}
		[
		Browsable(false),
		PersistenceMode(PersistenceMode.InnerProperty),
		DefaultValue(null),
		TemplateContainer(typeof(ASPxGridStatusBarSectionCell)),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible)
		]
		public virtual ITemplate SectionTemplate { 
			get {
				return sectionTemplate;
			}
			set {
				sectionTemplate = value;
			}
		}
		public StatusBarSection() : base() { }
		public StatusBarSection(StatusBarSectionType type) {
			StatusBarSectionType = type;
		}
	}
#endregion
}
