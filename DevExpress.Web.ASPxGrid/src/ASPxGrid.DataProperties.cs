/*
 * Exposes the grid's data-binding, text, delimiter, path, column, summary and paging properties as
 * one part of the partial ASPxGrid class. Most string properties are kept through
 * GetStringProperty and SetStringProperty under a storage key with a default value. Setters whose
 * values affect rendering call ResetControlsCreated or ResetRowListCreated, so the child controls
 * or the row list are rebuilt on next use rather than at once. Collections and helper objects are
 * created on first access, and those that keep view state begin tracking at once if the grid is
 * already tracking. Data access goes through DataController, which uses the external controller
 * while it is set and visible and otherwise falls back to an internal one. Paging values are
 * computed from the row list, which is created on demand first.
 */
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Drawing;
using DevExpress.Web.ASPxDataControls;
using System.Web.UI;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxGrid
{
	public partial class ASPxGrid
	{
		[
		Description("Gets or sets a specific data member in a multimember data source to bind to a grid control."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible),
		Category("Data"),
		DefaultValue("")
		]
		public string DataMember
		{
			get { return this.dataMember; }
			// The setter calls DataSourceChanged on every assignment, even when the new value
			// equals the old one.
			set { this.dataMember = value; this.DataSourceChanged(); }
		}


		[
			Category("Data"),
			ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible),
			DefaultValue(""),
			Description("Gets or sets the key field within the associated data source.")
		]
		public string DataKeyField 
		{
			// The storage key is "KeyFieldName", not the property name, and getter and setter must
			// use the same key.
			get { return GetStringProperty("KeyFieldName", ""); }
			set
			{
				SetStringProperty("KeyFieldName", "", value);
				// The row list depends on the key field, so it is marked for rebuild instead of
				// being rebuilt here.
				this.ResetRowListCreated();
			}
		}

		[
			Description("Determines the name of the Preview field."),
			Category("Data"),
			DefaultValue(""),
			ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible)
		]
		public string PreviewField
		{
			get { return GetStringProperty("PreviewField", ""); }
			set
			{
				SetStringProperty("PreviewField", "", value);
				// Clears the cached previewField so it is looked up again under the new name, then
				// marks the child controls for rebuild.
				this.previewField = null;
				this.ResetControlsCreated();
			}
		}

		[
			Description("Gets or sets the text displayed within the Group Panel when no grouping is applied."),
			Category("Strings"),
			DefaultValue("Drag a column header here to group by that column"),
			ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible)
		]
		public string GroupPanelText
		{
			get { return GetStringProperty("GroupPanelText", DefaultGroupPanelText); }
			set
			{
				SetStringProperty("GroupPanelText", DefaultGroupPanelText, value);
				this.ResetControlsCreated();
			}
		}


		[
			Description("Gets or sets the text displayed within the grid's status section of the StatusBarSectionType.Status type during round trips to the server."),
			Category("Strings"),
			DefaultValue("Loading..."),
			ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible)
		]
		public string LoadingText
		{
			// Unlike the other text properties here, changing LoadingText does not reset the child
			// controls.
			get { return GetStringProperty("LoadingText", DefaultLoadingText); }
			set
			{
				SetStringProperty("LoadingText", DefaultLoadingText, value);
			}
		}
		[
			Description("Gets or sets the text displayed within the Title section of the ASPxGrid control."),
			Category("Strings"),
			DefaultValue(""),
			ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible)
		]
		public string TitleText
		{
			get { return GetStringProperty("TitleText", ""); }
			set
			{
				SetStringProperty("TitleText", "", value);
				this.ResetControlsCreated();
			}
		}

		[
			Description("Gets or sets the text displayed within a StatusBarSection of the StatusBarSectionType.Status type."),
			Category("Strings"),
			DefaultValue("Ok")
		]
		public string StatusText
		{
			get { return statusText; }
			set 
			{ 
				// The comparison keeps an unchanged value from notifying the navigators and from
				// forcing a control rebuild.
				if (statusText != value)
				{
					statusText = value;
					this.Navigators_StatusTextChanged();
					this.ResetControlsCreated();
				}
			}
		}

		[
			Description("Gets or sets text of the confirmation dialog displayed when deleting a row."),
			Category("Strings"),
			DefaultValue("Delete record?"),
			ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible)
		]
		public string ConfirmDeleteMessage
		{
			// Stored under the short key "ConfDelMes"; the setter resets nothing, so the new text
			// is used wherever it is next read.
			get { return GetStringProperty("ConfDelMes", DefaultConfirmDeleteMessage); }
			set { SetStringProperty("ConfDelMes", DefaultConfirmDeleteMessage, value); }
		}
		[
			Description("Gets or sets the customizable text in the confirmation dialog which is displayed when an attempt to close a client browser's window which contains unsaved changes is made."),
			Category("Strings"),
			DefaultValue("The page contains unsaved data changes."),
			ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible)
		]
		public string ConfirmUnsavedChangesMessage
		{
			get { return GetStringProperty("ConfChMes", DefaultConfirmUnsavedChangesMessage); }
			set 
			{ 
				SetStringProperty("ConfChMes", DefaultConfirmUnsavedChangesMessage, value);
				// The text is pushed only into the internal controller; while a visible external
				// controller is in use it is left untouched. The value is read back through the
				// getter, so the controller receives the stored value, which is the default when
				// the stored value is absent.
				if(this.UseInternalDataController())
					this.InternalDataController.ConfirmUnsavedChangesMessage = this.ConfirmUnsavedChangesMessage;
			}
		}

		[
			Description("Gets or sets the string that separates the grid's postback arguments from each other."),
			Category("Delimiters"),
			DefaultValue("#")
		]
		public string ArgsDelimiter
		{
			get { return this.argsDlmtr; }
			set 
			{
				// OnArgsDelimiterChanged runs only on a real change of the delimiter.
				if(value != this.argsDlmtr)
				{
					this.argsDlmtr = value;
					this.OnArgsDelimiterChanged();
				}
			}
		}

		[
			Description("Gets or sets the string that separates the grid's postback arguments from each other."),
			Category("Delimiters"),
			DefaultValue("~")
		]
		public string IdDelimiter
		{
			get { return this.idDlmtr; }
			set 
			{
				// OnIdDelimiterChanged runs only on a real change, as with ArgsDelimiter.
				if(value != this.idDlmtr)
				{
					this.idDlmtr = value;
					this.OnIdDelimiterChanged();
				}
			}
		}

		[
			Description("Gets an object that contains tooltip texts for the button elements which can be displayed within the grid control."),
			Category("Behavior"),
			PersistenceMode(PersistenceMode.InnerProperty),
			ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public BarButtonToolTips ButtonToolTips
		{	
			get
			{
				// Created on first access and given this grid as its owner; the same instance is
				// returned afterwards.
				if(null == this.buttonToolTips) 
					this.buttonToolTips = new BarButtonToolTips(this);
				return this.buttonToolTips;
			}
		}

		[
			Description("Determines the root path of all images used by the ASPxGrid control."),
			DefaultValue("/ASPxGrid_v6_2/Images/")
		]
		public string ImageFilesPath
		{
			// Falls back to the default image path when no value is stored.
			get { return GetStringProperty("ImageFilesPath", "/ASPxGrid_v6_2/Images/"); }
			set { SetStringProperty("ImageFilesPath", "/ASPxGrid_v6_2/Images/", value); }
		}

		[
			Description("Determines the virtual path of Java script files used by the grid."),
			DefaultValue("/ASPxGrid_v6_2/Scripts/")
		]
		public string ScriptFilesPath
		{
			get { return GetStringProperty("ScriptFilesPath", "/ASPxGrid_v6_2/Scripts/"); }
			set { SetStringProperty("ScriptFilesPath", "/ASPxGrid_v6_2/Scripts/", value); }
		}


		[
			Description("Gets the collection of column objects in the ASPxGrid control."),
			Editor(typeof(DevExpress.Web.ASPxGrid.Design.ASPxGridTypeEditor), typeof(UITypeEditor)),
			PersistenceMode(PersistenceMode.InnerProperty),
			ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible)
		]
		public ColumnCollection Columns
		{
			get 
			{ 
				// Both the underlying ColumnArray and the collection wrapping it are created
				// lazily; an existing array is reused, so columns already present are kept.
				// Tracking view state at once when the grid already tracks makes later column
				// changes persist.
				if (this.columnCollection == null)
				{
					if (this.columns == null) 
						this.columns = new ColumnArray();
					this.columnCollection = new ColumnCollection(this, this.columns);
					if (this.IsTrackingViewState)
						((IStateManager)this.columnCollection).TrackViewState();
				} 
				return this.columnCollection; 
			}
		}

		[
			Description("Gets an object that lists the client-side events specific to the grid."),
			PersistenceMode(PersistenceMode.InnerProperty),
			ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible),
			NotifyParentProperty(true),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public ASPxGridClientSideEvents ClientSideEvents 
		{	
			get 
			{ 
				if(null == this.clientSideEvents) 
					this.clientSideEvents = new ASPxGridClientSideEvents(this); 
				return this.clientSideEvents; 
			}
		}
		/// <summary>
		/// At design time the grid reports itself bound regardless of the data controller's state.
		/// </summary>
		internal protected bool IsBound { get { return this.DesignTime || this.DataController.IsBound; } }
		internal protected ASPxDataController InternalDataController
		{
			get
			{
				if(null == this.internalDataController) 
				{
					// The controller type is chosen once, on first access, from whether DataSource
					// is set at that moment; this getter never replaces it afterwards. Its
					// properties are synchronized before it is linked to the grid.
					this.internalDataController = (this.DataSource != null) 
						? new ASPxDataController(this, this.lockDataControllerSynchronization)
						: new ASPxNullDataController(this);
					this.SynchronizeDataControllerProps();
					this.LinkToDataController(this.internalDataController, true);
				}
				return this.internalDataController; 
			}
		}
		protected override ASPxDataController DataController
		{
			get
			{
				// ResolveDataSource runs on every access, before the controller is chosen.
				this.ResolveDataSource();
				// Uses the internal controller when the external one is null or not visible; this
				// is the same test as UseInternalDataController.
				if(this.fDataController == null || !DevExpress.Web.ASPxDataControls.Internal.Utils.IsVisible(this.fDataController))
					return this.InternalDataController;
				return this.fDataController;
			}
		}
		internal protected ASPxDataController DataControllerCore { get { return this.DataController; } }
		/// <summary>
		/// Repeats the DataController test without calling ResolveDataSource, so it neither
		/// resolves the data source nor creates the internal controller.
		/// </summary>
		protected bool UseInternalDataController() 
		{ return this.fDataController == null || !DevExpress.Web.ASPxDataControls.Internal.Utils.IsVisible(this.fDataController); }

		internal protected Hashtable SummaryValues
		{
			get 
			{ 
				if(null == this.summaryValues) 
					this.summaryValues = new Hashtable(); 
				return this.summaryValues; 
			}
		}

		internal int VisibleRowCount { get { return this.visibleCount; } }
		internal int ActualVisibleRowCount { get { return this.actualVisibleCount; } }
		internal int SummaryCount
		{
			get { return this.summaryCount; }
			set { this.summaryCount = value; }
		}

		[
			Description("Represents a collection of summary items whose results are displayed within group rows."),
			ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible), 
			PersistenceMode(PersistenceMode.InnerProperty), 
			Editor(typeof(DevExpress.Web.ASPxGrid.Design.ASPxGridTypeEditor), typeof(UITypeEditor))
		]
		public SummaryItemCollection GroupSummary
		{
			get 
			{ 
				if(null == this.groupSummary) 
				{
					// The second argument is false for group summaries and true for total
					// summaries.
					this.groupSummary = new SummaryItemCollection(this, false); 
					if(this.IsTrackingViewState) ((IStateManager)this.groupSummary).TrackViewState();
				}
				return this.groupSummary; 
			}
		}
		internal SummaryItemCollection TotalSummary
		{
			get 
			{ 
				if(null == this.totalSummary) 
				{
					this.totalSummary = new SummaryItemCollection(this, true); 
					if(this.IsTrackingViewState) ((IStateManager)this.totalSummary).TrackViewState();
				}
				return this.totalSummary; 
			}
		}
		/// <summary>
		/// VisibleColumns, GroupColumns and SortedColumns are each created empty on first access,
		/// so callers never get null from them.
		/// </summary>
		internal ColumnArray VisibleColumns
		{ get { return this.visibleColumns == null ? this.visibleColumns = new ColumnArray() : this.visibleColumns; } }
		internal ColumnArray GroupColumns
		{ get { return this.groupColumns == null ? this.groupColumns = new ColumnArray() : this.groupColumns; } }
		internal ColumnArray SortedColumns
		{ get { return this.sortedColumns == null ? this.sortedColumns = new ColumnArray() : this.sortedColumns; } }

		/// <summary>
		/// Unlike the three lists above, InternalColumns is not created on demand and may return
		/// null.
		/// </summary>
		internal ColumnArray InternalColumns { get { return this.internalColumns; } }

		[
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
			Browsable(false)
		]
		public RowCollection Rows 
		{ 
			get 
			{ 
				// Makes sure the row list has been built before rows is returned.
				this.CheckRowListCreated();
				return this.rows;
			}
		}
		private RowArray RootRows{ get { return GetRootRows(); } }
		private RowArray SelectedRows { get { return GetSelectedRows(); } }

		[
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
			Browsable(false)
		]
		public Row FirstVisibleRow
		{
			get { return GetFirstVisibleRow(); }
			set { SetFirstVisibleRow(value); }
		}

		[
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
			Browsable(false)
		]
		public Row FocusedRow
		{
			get { return GetFocusedRow(); }
			set { SetFocusedRow(value); }
		}
		[
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
			Browsable(false)
		]
		public Column FocusedColumn
		{
			// Returns null when no column is focused (negative index) or when columns are
			// generated automatically; the setter is ignored in the automatic case.
			get { return this.focusedColumnIndex >= 0 && !this.AutoGenerateColumns ? this.Columns[this.focusedColumnIndex] : null; }
			set { if(!this.AutoGenerateColumns) this.SetFocusedColumn(value); }
		}
		/// <summary>
		/// A ReadOnly grid always reports ClientUI, whatever the data controller's mode.
		/// </summary>
		[
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
			Browsable(false)
		]
		public DataMode DataMode { get { return this.ReadOnly ? DataMode.ClientUI : this.DataController.DataMode; } }
		[
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
			Browsable(false)
		]
		public int CurrentPageIndex
		{
			get 
			{
				this.CheckRowListCreated();
				int pageSize = this.PageSize;
				// A PageSize of 0 means no paging: the page index is 0 here and PageCount is 1.
				if(pageSize == 0) return 0;
				int abs = this.GetAbsoluteVisibleIndexByRowIndex(this.firstVisibleIndex);
				// Integer division rounds up any remainder: with pageSize 10, abs 20 gives page 2,
				// while abs 25 gives 2 + 1 = 3, so a first visible row inside a page counts as the
				// next page. The result is capped at PageCount - 1.
				int recPage = abs / pageSize + (abs % pageSize > 0 ? 1 : 0);
				if(recPage >= this.PageCount) return this.PageCount - 1;
				else return recPage;
			}
			set 
			{
				this.CheckRowListCreated();
				// The page index is clamped to the range 0 to PageCount - 1 before it is
				// converted.
				if(value < 0) value = 0;
				if(value >= this.PageCount) value = this.PageCount - 1;
				// The page is turned into the absolute visible index of its first row, e.g. page 2
				// with PageSize 10 gives 20; the first visible row changes only when that index
				// maps to a row.
				int index = this.GetRowIndexByAbsoluteVisibleIndex(value * this.PageSize);
				if(index >= 0)
					this.FirstVisibleRow = this.rows[index];
			}
		}

		[
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
			Browsable(false)
		]
		public int PageCount
		{
			get 
			{
				this.CheckRowListCreated();
				if(this.PageSize == 0) return 1;
				// Rounds up: 25 visible rows with PageSize 10 give 2 + 1 = 3 pages, while 20 rows
				// give exactly 2.
				return this.visibleCount / this.PageSize + (this.visibleCount % this.PageSize > 0 ? 1 : 0);
			}
		}

		[
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
			Browsable(false)
		]
		public ItemCollection Items
		{
			get
			{
				if(this.itemCollection == null)
					this.itemCollection = new ItemCollection();
				// Items ensures the child controls exist before handing out the collection, which
				// is itself created on first access.
				this.CheckControlsCreated(false);
				return this.itemCollection;
			}
		}

		protected internal int InnerBorderWidth { get { return this.innerBorderWidth; } }
		protected internal string ImgSortAsc { get { return imgSortAsc; } }
		protected internal string ImgSortDesc { get { return imgSortDesc; } }
		protected internal string ImgGrouping { get { return imgGrouping; } }
		protected internal string ImgUngrouping { get { return imgUngrouping; } }
		protected internal int SortImgWidth { get { return this.sortImgWidth; } }
		protected internal int GroupImgWidth { get { return this.groupImgWidth; } }
		protected internal int ArrowImgWidth { get { return this.arrowImgWidth; } }

		protected internal bool ColumnsInitialized { get { return this.columnsInitialized; } }
		protected internal bool BarsInitialized { get { return this.barsInitialized; } }
		protected internal bool ChildControlsRestored { get { return this.childControlsRestored; } }

		protected internal int FirstColumnIndex { get { return firstColumnIndex; } }
		/// <summary>
		/// After child controls are restored, the restored search column is returned instead of the
		/// current one; SearchString below follows the same rule.
		/// </summary>
		protected internal int SearchColumnIndex { get { return this.childControlsRestored ? this.restoredSearchColumn : this.searchColumn; } }
		protected internal int FocusedColumnIndex { get { return focusedColumnIndex; } }
		protected internal string SearchString { get { return childControlsRestored ? restoredSearchString : searchString; } }
		protected internal Color BrightBtnBorder { get { return this.brightBtnBorder; } }
		protected internal Color DarkBtnBorder { get { return this.darkBtnBorder; } }

		[	
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible)
		]
		public override bool Enabled
		{
			get { return base.Enabled; }
			// Changing Enabled marks the child controls for rebuild so the new state is rendered.
			set { base.Enabled = value; this.ResetControlsCreated(); }
		}

		/// <summary>
		/// Re-expose the base class's browser checks to internal code of this assembly and to
		/// derived classes.
		/// </summary>
		protected internal bool IsNetscapeCore { get { return base.IsNetscape; } }
		protected internal bool IsIECore { get { return base.IsIE; } }
		protected internal bool IsOperaCore { get { return base.IsOpera; } }

	}
}
