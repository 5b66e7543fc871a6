/*
 * Exposes the grid's configurable surface: appearance, templates, data binding, text, delimiters,
 * data controller choice and paging. Most scalar settings live in ViewState, and setters store
 * null when given the default, so only non-default values persist and getters fall back to the
 * default literal. Sub-objects and collections are created lazily on first read; those that track
 * state join ViewState tracking if it has already begun. Data-related setters invalidate cached
 * state through ResetRowListCreated, ResetControlsCreated or DataSourceChanged, and paging values
 * are computed from the row list that CheckRowListCreated builds on demand.
 */
namespace DevExpress.Web.ASPxGrid {
	using System;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Collections;
	using System.Data.OleDb;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Web.UI.Design;
	using System.Web.UI.Design.WebControls;
	using System.Windows.Forms;
	using CustomBar;
	using System.Security.Permissions;
	using DevExpress.Web.ASPxDataControls;




	public partial class ASPxGrid : ASPxWebDataControl, IPostBackEventHandler, INamingContainer, IGetDataController, IDataControllerOwner, IDataControllerRowComparer, IOptionsOwner, ISerialPropertiesOwner, IClientSideEventsOwner, INavigatable, INavigatableEx, IEnumerable, IEnumerator {

		[Bindable(true), Category("Appearance"), DefaultValue(""), Description("Gets or sets the path to the grid control's background image."), Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor))]
		public virtual string BackImageUrl {
			// Checks ControlStyleCreated first so that reading the property does not force the
			// control style into existence; before any style exists the result is an empty string.
			get {
				if (!ControlStyleCreated)
					return "";
				return ((TableStyle)ControlStyle).BackImageUrl;
			}
			// Reading ControlStyle creates the style if needed, and the cast requires it to be a
			// TableStyle, otherwise an InvalidCastException is thrown.
			set { ((TableStyle)ControlStyle).BackImageUrl = value; }
		}

		[Bindable(true), Category("Appearance"), DefaultValue(typeof(Color), "Highlight"), Description("Gets or sets the background color of the currently selected row within the grid control.")]
		public Color SelectedBackColor {
			get {
				// A missing ViewState entry means the property was never set or was reset to its
				// default, so the getter returns the Highlight system color.
				object color = ViewState["SelBackColor"];
				if (color == null)
					return Color.FromKnownColor(KnownColor.Highlight);
				return (Color)color;
			}
			set {
				// Assigning the default clears the entry instead of storing it. The test needs
				// IsKnownColor, so a Color built with Color.FromArgb from the same RGB values as
				// Highlight is not a known color and is stored explicitly.
				if (value.IsKnownColor && value.ToKnownColor() == KnownColor.Highlight)
					ViewState["SelBackColor"] = null;
				else
					ViewState["SelBackColor"] = value;
			}
		}

		[Bindable(true), Category("Appearance"), DefaultValue(typeof(Color), "HighlightText"), Description("Gets or sets the foreground color of the currently selected row within the grid control.")]
		public Color SelectedForeColor {
			get {
				object color = ViewState["SelForeColor"];
				// With no stored value the default is the HighlightText system color, which
				// matches the DefaultValue attribute.
				if (color == null)
					return Color.FromKnownColor(KnownColor.HighlightText);
				return (Color)color;
			}
			set {
				// Same default-elision rule as SelectedBackColor: only the known color
				// HighlightText clears the entry, and every other value, including an
				// equal-looking ARGB color, is kept in ViewState.
				if (value.IsKnownColor && value.ToKnownColor() == KnownColor.HighlightText)
					ViewState["SelForeColor"] = null;
				else
					ViewState["SelForeColor"] = value;
			}
		}

		[Bindable(true), Category("Appearance"), DefaultValue(System.Web.UI.WebControls.BorderStyle.Dashed), Description("Gets or sets the style of the focused row border in the grid.")]
		public System.Web.UI.WebControls.BorderStyle FocusedBorderStyle {
			get {
				object style = ViewState["FocusBrdStyle"];
				// An unset entry falls back to Dashed, so a cleared ViewState key and an explicit
				// Dashed are the same setting.
				if (style == null)
					return System.Web.UI.WebControls.BorderStyle.Dashed;
				return (System.Web.UI.WebControls.BorderStyle)style;
			}
			set {
				// Storing null for Dashed keeps the default out of ViewState; any other
				// BorderStyle, including NotSet, is persisted.
				if (value == System.Web.UI.WebControls.BorderStyle.Dashed)
					ViewState["FocusBrdStyle"] = null;
				else
					ViewState["FocusBrdStyle"] = value;
			}
		}

		[Bindable(true), Category("Appearance"), DefaultValue(typeof(Color), "Highlight"), Description("Gets or sets the color of the focused row border in the grid.")]
		public Color FocusedBorderColor {
			get {
				object color = ViewState["FocusBrdColor"];
				if (color == null)
					return Color.FromKnownColor(KnownColor.Highlight);
				return (Color)color;
			}
			set {
				// Uses the same default as SelectedBackColor; passing Highlight removes the stored
				// color, so the getter falls back to it.
				if (value.IsKnownColor && value.ToKnownColor() == KnownColor.Highlight)
					ViewState["FocusBrdColor"] = null;
				else
					ViewState["FocusBrdColor"] = value;
			}
		}

		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible), Category("Appearance"), Description("Contains a set of flags controlling the appearance of grid control elements."), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearanceOptions AppearanceOptions {
			get {
				// Created on first access with the grid as owner, so the same instance is returned
				// on later reads.
				if (appearanceOptions == null)
					appearanceOptions = new AppearanceOptions(this);
				return appearanceOptions;
			}
		}

		[Category("Appearance"), Description("Gets an object that contains the paths to the images displayed within the grid's bar buttons."), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ASPxGridImages Images {
			get {
				// Lazily created and owned by the grid; there is no setter, so callers change
				// paths on the returned object.
				if (images == null)
					images = new ASPxGridImages(this);
				return images;
			}
		}

		/// <summary>
		/// The template properties are plain field-backed slots and are not kept in ViewState. The
		/// TemplateContainer attribute tells the page parser which container type data-binding
		/// expressions inside the template see, here ASPxGridCell.
		/// </summary>
		[Browsable(false), DefaultValue(null), PersistenceMode(PersistenceMode.InnerProperty), ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden), TemplateContainer(typeof(ASPxGridCell))]
		public virtual ITemplate ItemTemplate {
			get { return itemTemplate; }
			set { itemTemplate = value; }
		}

		[Browsable(false), DefaultValue(null), PersistenceMode(PersistenceMode.InnerProperty), ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden), TemplateContainer(typeof(ASPxGridCell))]
		public virtual ITemplate EditItemTemplate {
			get { return editItemTemplate; }
			set { editItemTemplate = value; }
		}

		[Browsable(false), DefaultValue(null), PersistenceMode(PersistenceMode.InnerProperty), ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden), TemplateContainer(typeof(ASPxGridCell))]
		public virtual ITemplate GroupItemTemplate {
			get { return groupItemTemplate; }
			set { groupItemTemplate = value; }
		}

		[Browsable(false), DefaultValue(null), PersistenceMode(PersistenceMode.InnerProperty), ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden), TemplateContainer(typeof(ASPxGridCell))]
		public virtual ITemplate HeaderTemplate {
			get { return headerTemplate; }
			set { headerTemplate = value; }
		}

		[Browsable(false), DefaultValue(null), PersistenceMode(PersistenceMode.InnerProperty), ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden), TemplateContainer(typeof(ASPxGridCell))]
		public virtual ITemplate FooterTemplate {
			get { return footerTemplate; }
			set { footerTemplate = value; }
		}

		/// <summary>
		/// Row button templates are instantiated in an ASPxGridRowBtnCell container, unlike the
		/// item templates above.
		/// </summary>
		[Browsable(false), DefaultValue(null), PersistenceMode(PersistenceMode.InnerProperty), ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden), TemplateContainer(typeof(ASPxGridRowBtnCell))]
		public virtual ITemplate RowBtnTemplate {
			get { return rowBtnTemplate; }
			set { rowBtnTemplate = value; }
		}

		[Browsable(false), DefaultValue(null), PersistenceMode(PersistenceMode.InnerProperty), ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden), TemplateContainer(typeof(ASPxGridBarBtnCell))]
		public virtual ITemplate BarBtnTemplate {
			get { return barBtnTemplate; }
			set { barBtnTemplate = value; }
		}

		[Browsable(false), DefaultValue(null), PersistenceMode(PersistenceMode.InnerProperty), ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden), TemplateContainer(typeof(ASPxGridExpandBtnCell))]
		public virtual ITemplate ExpandBtnTemplate {
			get { return expandBtnTemplate; }
			set { expandBtnTemplate = value; }
		}

		[Browsable(false), DefaultValue(null), PersistenceMode(PersistenceMode.InnerProperty), ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden), TemplateContainer(typeof(ASPxGridStatusBarSectionCell))]
		public virtual ITemplate StatusBarSectionTemplate {
			get { return statusBarSectionTemplate; }
			set { statusBarSectionTemplate = value; }
		}

		[Browsable(false), DefaultValue(null), PersistenceMode(PersistenceMode.InnerProperty), ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden), TemplateContainer(typeof(ASPxGridTextCell))]
		public virtual ITemplate TitleTemplate {
			get { return titleTemplate; }
			set { titleTemplate = value; }
		}

		[Browsable(false), DefaultValue(null), PersistenceMode(PersistenceMode.InnerProperty), ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden), TemplateContainer(typeof(ASPxGridTextCell))]
		public virtual ITemplate GroupPanelTemplate {
			get { return groupPanelTemplate; }
			set { groupPanelTemplate = value; }
		}

		[Browsable(false), DefaultValue(null), PersistenceMode(PersistenceMode.InnerProperty), ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden), TemplateContainer(typeof(ASPxGridPreviewCell))]
		public virtual ITemplate PreviewTemplate {
			get { return previewTemplate; }
			set { previewTemplate = value; }
		}

		[Category("Data"), DefaultValue(""), ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible), Description("Gets or sets a specific data member in a multimember data source to bind to a grid control.")]
		public string DataMember {
			get { return dataMember; }
			set {
				// The new value is stored before DataSourceChanged runs, so the notification
				// already sees the new member. It fires on every assignment, including the same
				// value again.
				dataMember = value;
				DataSourceChanged();
			}
		}

		[Category("Data"), DefaultValue(""), ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible), Description("Gets or sets the key field within the associated data source.")]
		public string DataKeyField {
			get {
				object keyField = ViewState["KeyFieldName"];
				if (keyField == null)
					return "";
				return (string)keyField;
			}
			set {
				// Any assignment, including an empty string, is stored, and the row list is marked
				// for rebuilding because rows are built against the key field.
				ViewState["KeyFieldName"] = value;
				ResetRowListCreated();
			}
		}

		[Category("Data"), DefaultValue(""), ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible), Description("Determines the name of the Preview field.")]
		public string PreviewField {
			get {
				object field = ViewState["PreviewField"];
				if (field == null)
					return "";
				return (string)field;
			}
			set {
				// An empty name is stored as null so the getter returns "". The previewField cache
				// is cleared so it is found again under the new name, and child controls are
				// rebuilt.
				ViewState["PreviewField"] = value != "" ? value : null;
				previewField = null;
				ResetControlsCreated();
			}
		}

		[Category("Strings"), DefaultValue("Drag a column header here to group by that column"), ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible), Description("Gets or sets the text displayed within the Group Panel when no grouping is applied.")]
		public string GroupPanelText {
			get {
				object text = ViewState["GroupPanelText"];
				if (text == null)
					return "Drag a column header here to group by that column";
				return (string)text;
			}
			set {
				// Storing the default sentence as null keeps it out of ViewState; any other text,
				// including "", is stored and replaces the default.
				ViewState["GroupPanelText"] = value != "Drag a column header here to group by that column" ? value : null;
				ResetControlsCreated();
			}
		}

		[Category("Strings"), DefaultValue(""), ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible), Description("Gets or sets the text displayed within the Title section of the ASPxGrid control.")]
		public string TitleText {
			get {
				object text = ViewState["TitleText"];
				if (text == null)
					return "";
				return (string)text;
			}
			set {
				// Empty text is stored as null, so the getter returns "" either way; the title
				// controls are rebuilt to show the change.
				ViewState["TitleText"] = value != "" ? value : null;
				ResetControlsCreated();
			}
		}

		[Category("Strings"), DefaultValue("Ok"), Description("Gets or sets the text displayed within a StatusBarSection of the StatusBarSectionType.Status type.")]
		public string StatusText {
			get { return statusText; }
			set {
				// Only a real change notifies the navigators and rebuilds controls, so assigning
				// the current text again does nothing.
				if (statusText != value) {
					statusText = value;
					Navigators_StatusTextChanged();
					ResetControlsCreated();
				}
			}
		}

		[Category("Strings"), DefaultValue("Delete record?"), ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible), Description("Gets or sets text of the confirmation dialog displayed when deleting a row.")]
		public string ConfirmDeleteMessage {
			get {
				object message = ViewState["ConfDelMes"];
				// The confirmDeleteMessage field serves as the default, and ViewState holds only
				// an override.
				if (message == null)
					return confirmDeleteMessage;
				return (string)message;
			}
			// Assigning a value equal to confirmDeleteMessage removes the override, so a later
			// change of that field would show through again.
			set { ViewState["ConfDelMes"] = value != confirmDeleteMessage ? value : null; }
		}

		[Category("Strings"), DefaultValue("The page contains unsaved data changes."), ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible), Description("Gets or sets the customizable text in the confirmation dialog which is displayed when an attempt to close a client browser's window which contains unsaved changes is made.")]
		public string ConfirmUnsavedChangesMessage {
			get {
				object message = ViewState["ConfChMes"];
				if (message == null)
					return confirmUnsavedChangesMessage;
				return (string)message;
			}
			set {
				// The override is written to ViewState first, and then the property is read back,
				// so the internal controller gets the resolved text, which is the default when the
				// override was just cleared.
				ViewState["ConfChMes"] = value != confirmUnsavedChangesMessage ? value : null;
				// Only the internal controller is updated here. When an external, visible
				// controller is in use it does not receive the message from this setter.
				if (UseInternalDataController())
					InternalDataController.ConfirmUnsavedChangesMessage = ConfirmUnsavedChangesMessage;
			}
		}

		[Category("Delimiters"), DefaultValue("#"), Description("Gets or sets the string that separates the grid's postback arguments from each other.")]
		public string ArgsDelimiter {
			get { return argsDlmtr; }
			set {
				// OnArgsDelimiterChanged runs only when the delimiter actually changes.
				if (value != argsDlmtr) {
					argsDlmtr = value;
					OnArgsDelimiterChanged();
				}
			}
		}

		[Category("Delimiters"), DefaultValue("~"), Description("Gets or sets the string that separates the grid's postback arguments from each other.")]
		public string IdDelimiter {
			get { return idDlmtr; }
			set {
				// Same change-only notification as ArgsDelimiter, through OnIdDelimiterChanged.
				if (value != idDlmtr) {
					idDlmtr = value;
					OnIdDelimiterChanged();
				}
			}
		}

		[Category("Behavior"), ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible), Description("Gets an object that contains tooltip texts for the button elements which can be displayed within the grid control."), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BarButtonToolTips ButtonToolTips {
			get {
				// Created once with the grid as owner, and there is no setter.
				if (buttonToolTips == null)
					buttonToolTips = new BarButtonToolTips(this);
				return buttonToolTips;
			}
		}

		[DefaultValue("/dxWebControls/Images/"), Description("Determines the root path of all images used by the ASPxGrid control.")]
		public string ImageFilesPath {
			// The same default literal is passed to the getter and the setter, and it must match
			// the DefaultValue attribute; if the three disagree, the default is handled
			// inconsistently.
			get { return GetStringProperty("ImageFilesPath", "/dxWebControls/Images/"); }
			set { SetStringProperty("ImageFilesPath", "/dxWebControls/Images/", value); }
		}

		[DefaultValue("/dxWebControls/Scripts/"), Description("Determines the virtual path of Java script files used by the grid.")]
		public string ScriptFilesPath {
			get { return GetStringProperty("ScriptFilesPath", "/dxWebControls/Scripts/"); }
			set { SetStringProperty("ScriptFilesPath", "/dxWebControls/Scripts/", value); }
		}

		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible), Description("Gets the collection of column objects in the ASPxGrid control."), Editor(typeof(Design.ASPxGridTypeEditor), typeof(UITypeEditor)), PersistenceMode(PersistenceMode.InnerProperty)]
		public ColumnCollection Columns {
			get {
				// The collection wraps the columns array, which is created here only if it does
				// not already exist. The wrapper is built once and later reads share it.
				if (columnCollection == null) {
					if (columns == null)
						columns = new ColumnArray();
					columnCollection = new ColumnCollection(this, columns);
					// If ViewState tracking started before the collection was first touched,
					// tracking is switched on at once so changes made after creation are recorded.
					if (IsTrackingViewState)
						((IStateManager)columnCollection).TrackViewState();
				}
				return columnCollection;
			}
		}

		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible), Description("Gets an object that lists the client-side events specific to the grid."), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ASPxGridClientSideEvents ClientSideEvents {
			get {
				if (clientSideEvents == null)
					clientSideEvents = new ASPxGridClientSideEvents(this);
				return clientSideEvents;
			}
		}

		protected internal bool IsBound {
			// At design time the grid always reports itself as bound, whatever the data controller
			// says.
			get { return DesignTime || DataController.IsBound; }
		}

		protected internal ASPxDataController InternalDataController {
			get {
				if (internalDataController == null) {
					// Which controller class is built depends on DataSource at the moment of first
					// access: a null DataSource yields an ASPxNullDataController. The instance is
					// then cached, so this getter does not replace it when DataSource is set
					// later.
					if (DataSource != null)
						internalDataController = new ASPxDataController(this, lockDataControllerSynchronization);
					else
						internalDataController = new ASPxNullDataController(this);
					// Properties are synchronized before the controller is linked to the grid, so
					// it starts with the grid's current settings.
					SynchronizeDataControllerProps();
					LinkToDataController(internalDataController, true);
				}
				return internalDataController;
			}
		}

		protected override ASPxDataController DataController {
			get {
				// The data source is resolved before choosing a controller. An external controller
				// is used only when it exists and IsVisible returns true, and otherwise the
				// internal one is created or returned.
				ResolveDataSource();
				if (fDataController == null || !fDataController.IsVisible())
					return InternalDataController;
				return fDataController;
			}
		}

		protected internal ASPxDataController DataControllerCore {
			get { return DataController; }
		}

		protected bool UseInternalDataController() {
			// Same test as the DataController getter but without calling ResolveDataSource, so it
			// reflects whatever fDataController currently holds.
			return fDataController == null || !fDataController.IsVisible();
		}

		protected internal Hashtable SummaryValues {
			get {
				// Created on first use as an empty Hashtable and then reused for the rest of the
				// control's life.
				if (summaryValues == null)
					summaryValues = new Hashtable();
				return summaryValues;
			}
		}

		internal int VisibleRowCount {
			get { return visibleCount; }
		}

		internal int ActualVisibleRowCount {
			get { return actualVisibleCount; }
		}

		internal int SummaryCount {
			get { return summaryCount; }
			set { summaryCount = value; }
		}

		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible), Description("Represents a collection of summary items whose results are displayed within group rows."), Editor(typeof(Design.ASPxGridTypeEditor), typeof(UITypeEditor)), PersistenceMode(PersistenceMode.InnerProperty)]
		public SummaryItemCollection GroupSummary {
			get {
				if (groupSummary == null) {
					// The false argument marks this as the group summary collection; TotalSummary
					// below passes true. Tracking is joined late if it has already begun.
					groupSummary = new SummaryItemCollection(this, false);
					if (IsTrackingViewState)
						((IStateManager)groupSummary).TrackViewState();
				}
				return groupSummary;
			}
		}

		internal SummaryItemCollection TotalSummary {
			get {
				if (totalSummary == null) {
					totalSummary = new SummaryItemCollection(this, true);
					if (IsTrackingViewState)
						((IStateManager)totalSummary).TrackViewState();
				}
				return totalSummary;
			}
		}

		internal ColumnArray VisibleColumns {
			get {
				if (visibleColumns == null)
					visibleColumns = new ColumnArray();
				return visibleColumns;
			}
		}

		internal ColumnArray GroupColumns {
			get {
				if (groupColumns == null)
					groupColumns = new ColumnArray();
				return groupColumns;
			}
		}

		internal ColumnArray SortedColumns {
			get {
				if (sortedColumns == null)
					sortedColumns = new ColumnArray();
				return sortedColumns;
			}
		}

		internal ColumnArray InternalColumns {
			get { return internalColumns; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RowCollection Rows {
			get {
				// Rows are built on demand, so the rows field is up to date before it is returned.
				CheckRowListCreated();
				return rows;
			}
		}

		private RowArray RootRows {
			get { return GetRootRows(); }
		}

		private RowArray SelectedRows {
			get { return GetSelectedRows(); }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Row FirstVisibleRow {
			get { return GetFirstVisibleRow(); }
			set { SetFirstVisibleRow(value); }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Row FocusedRow {
			get { return GetFocusedRow(); }
			set { SetFocusedRow(value); }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Column FocusedColumn {
			get {
				if (focusedColumnIndex >= 0 && !AutoGenerateColumns)
					return Columns[focusedColumnIndex];
				return null;
			}
			set {
				// While AutoGenerateColumns is on, assignments are ignored.
				if (!AutoGenerateColumns)
					SetFocusedColumn(value);
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DataMode DataMode {
			get {
				// ReadOnly overrides the controller's mode, so a read-only grid always reports
				// Browse.
				if (ReadOnly)
					return DataMode.Browse;
				return DataController.DataMode;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int CurrentPageIndex {
			get {
				CheckRowListCreated();
				int pageSize = PageSize;
				// A PageSize of 0 means no paging, so there is only page 0.
				if (pageSize == 0)
					return 0;
				// The first visible row's position in the visible sequence is turned into a page
				// number by rounding up. Example: PageSize 10 and absolute index 25 gives 25 / 10
				// = 2 plus 1 for the remainder, so 3.
				int absoluteIndex = GetAbsoluteVisibleIndexByRowIndex(firstVisibleIndex);
				int pageIndex = absoluteIndex / pageSize + (absoluteIndex % pageSize > 0 ? 1 : 0);
				// The result is clamped to the last page. Continuing the example with 30 visible
				// rows, PageCount is 3, so page 3 becomes 2.
				return pageIndex < PageCount ? pageIndex : PageCount - 1;
			}
			set {
				CheckRowListCreated();
				// The requested index is first raised to 0 and then lowered to PageCount - 1. When
				// PageCount is 0 the second step leaves value at -1.
				if (value < 0)
					value = 0;
				if (value >= PageCount)
					value = PageCount - 1;
				// The page's first row is found by absolute visible index, for example page 2 with
				// PageSize 10 looks up index 20. A negative row index leaves FirstVisibleRow
				// unchanged.
				int rowIndex = GetRowIndexByAbsoluteVisibleIndex(value * PageSize);
				if (rowIndex >= 0)
					FirstVisibleRow = rows[rowIndex];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int PageCount {
			get {
				CheckRowListCreated();
				// Without paging, all rows count as one page, even when there are no rows.
				if (PageSize == 0)
					return 1;
				// Ceiling division of the visible row count: 25 rows with PageSize 10 gives 2 plus
				// 1, so 3 pages, and 0 rows give 0 pages.
				return visibleCount / PageSize + (visibleCount % PageSize > 0 ? 1 : 0);
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ItemCollection Items {
			get {
				// The collection object is created once, but child controls are ensured on every
				// read, so the items reflect the current control tree.
				if (itemCollection == null)
					itemCollection = new ItemCollection();
				CheckControlsCreated(false);
				return itemCollection;
			}
		}

		internal int InnerBorderWidth {
			get { return innerBorderWidth; }
		}

		/// <summary>
		/// These image path getters only expose fields that are assigned elsewhere in the class.
		/// </summary>
		internal string ImgSortAsc {
			get { return imgSortAsc; }
		}

		internal string ImgSortDesc {
			get { return imgSortDesc; }
		}

		internal string ImgGrouping {
			get { return imgGrouping; }
		}

		internal string ImgUngrouping {
			get { return imgUngrouping; }
		}
	}
}
