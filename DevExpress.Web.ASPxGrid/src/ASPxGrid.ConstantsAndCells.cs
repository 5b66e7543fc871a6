/*
 * Holds the grid's constant strings, its event key objects and its column comparers. It also
 * defines the container cell classes handed to grid templates. The cell classes wrap base cell
 * types and expose the owning grid, the grid item, sizes and button or text details as read-only
 * properties. When the item or column is missing, they return fallbacks such as an empty string,
 * -1 or zero width. The client class names here are the values returned by GetClientObjectClass
 * and GetClientObjectCoreClass in the script-building part of the grid.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Drawing.Design;
using System.Security.Permissions;

using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;
using DevExpress.Web.ASPxDataControls.Design;

namespace DevExpress.Web.ASPxGrid {
	public partial class ASPxGrid: ASPxWebDataControl, 
		IPostBackEventHandler, INamingContainer, IGetDataController, IDataControllerOwner, IDataControllerRowComparer, IOptionsOwner, ISerialPropertiesOwner, IClientSideEventsOwner, 
		INavigatable, INavigatableEx, IEnumerable, IEnumerator {
		/// <summary>
		/// Public command names are plain strings; changing a value changes the text that other
		/// code compares against.
		/// </summary>
		public static readonly string InsertRowCommandName = "InsertRow";
		public static readonly string AppendRowCommandName = "AppendRow";
		public static readonly string StartEditRowCommandName = "StartEditRow";
		public static readonly string PostNewRowCommandName = "PostNewRow";
		public static readonly string PostEditRowCommandName = "PostEditRow";
		public static readonly string CancelNewRowCommandName = "CancelNewRow";
		public static readonly string CancelEditRowCommandName = "CancelEditRow";
		public static readonly string DeleteRowCommandName = "DeleteRow";
		/// <summary>
		/// The internal ProcName fields hold short handler-name strings, grouped by the RB, BB, SB
		/// and SEdit prefixes. They are static readonly, so they are set once at type
		/// initialization and shared by every grid instance.
		/// </summary>
		internal static readonly string ProcNameRBIns = "OnRBInsCl";
		internal static readonly string ProcNameRBAppend = "OnRBAppCl";
		internal static readonly string ProcNameRBEdit = "OnRBEditCl";
		internal static readonly string ProcNameRBDel = "OnRBDelCl";
		internal static readonly string ProcNameRBPost = "OnRBPostCl";
		internal static readonly string ProcNameRBCancel = "OnRBCancelCl";
		internal static readonly string ProcNameRBNone = "OnRBNoneCl";
		internal static readonly string ProcNameBBFirst = "OnBBFirstCl";
		internal static readonly string ProcNameBBPrevPage = "OnBBPrevPageCl";
		internal static readonly string ProcNameBBPrev = "OnBBPrevCl";
		internal static readonly string ProcNameBBChangePageSize = "OnBBChPSCl";
		internal static readonly string ProcNameBBChangePageSizeEditKeyPress = "OnEChPgSzKPrs";
		internal static readonly string ProcNameBBNext = "OnBBNextCl";
		internal static readonly string ProcNameBBNextPage = "OnBBNextPageCl";
		internal static readonly string ProcNameBBLast = "OnBBLastCl";
		internal static readonly string ProcNameBBIns = "OnBBInsCl";
		internal static readonly string ProcNameBBAppend = "OnBBAppCl";
		internal static readonly string ProcNameBBEdit = "OnBBEditCl";
		internal static readonly string ProcNameBBDel = "OnBBDelCl";
		internal static readonly string ProcNameBBRefresh = "OnBBRefreshCl";
		internal static readonly string ProcNameBBPost = "OnBBPostCl";
		internal static readonly string ProcNameBBCancel = "OnBBCancelCl";
		internal static readonly string ProcNameBBGoToPage = "OnBBGoToPageCl";
		internal static readonly string ProcNameBBGoToPageEditKeyPress = "OnEGoToPgKPrs";
		internal static readonly string ProcNameBBPageIndex = "OnBBGoToPageIndCl";
		internal static readonly string ProcNameBBSelectPage = "OnBBSelPgCh";
		internal static readonly string ProcNameBBSearch = "OnBBSrchCl";
		internal static readonly string ProcNameBBSearchEditKeyPress = "OnESrchKPrs";
		internal static readonly string ProcNameBBCustom = "OnBBCustom";
		internal static readonly string ProcNameSBClick = "OnSBCl";
		internal static readonly string ProcNameSEditFocus = "OnSEFocus";
		internal static readonly string ProcNameSEditBlur = "OnSEBlur";
		
		/// <summary>
		/// The grid class names are returned by GetClientObjectClass and GetClientObjectCoreClass.
		/// The two column names are separate strings kept with them.
		/// </summary>
		internal static readonly string GridClientScriptObjectClass = "ASPxClientGrid";
		internal static readonly string GridClientScriptObjectCoreClass = "ASPxClientGridCore";
		internal static readonly string ColumnClientScriptObjectClass = "ASPxClientGridColumn";
		internal static readonly string ColumnClientScriptObjectCoreClass = "ASPxClientGridColumnCore";	

		/// <summary>
		/// Each key is a distinct new Object compared by reference, so no two keys ever match even
		/// though they carry no data. Being static, one set of keys serves all grid instances.
		/// </summary>
		private static readonly Object EventDataBound = new Object();
		private static readonly Object EventFetchingRows = new Object();
		private static readonly Object EventCompareRows = new Object();		
		private static readonly Object EventItemCreated = new Object();
		private static readonly Object EventItemDataBound = new Object();
		private static readonly Object EventItemCommand = new Object();
		private static readonly Object EventEmbeddedControlEvent = new Object();
		
		/// <summary>
		/// Keys for the row-editing, new-key, grouping-text, data-item and batch-update events,
		/// each paired with its own Before or Complete counterpart where one exists.
		/// </summary>
		private static readonly Object EventGetNewKeyValue = new Object();
		private static readonly Object EventGetGroupingText = new Object();
		private static readonly Object EventInitializeNewDataSourceItem = new Object();
		private static readonly Object EventDeleteCommand = new Object();
		private static readonly Object EventNewRowCommand = new Object();
		private static readonly Object EventStartEditCommand = new Object();
		private static readonly Object EventCancelCommand = new Object();
		private static readonly Object EventUpdateCommand = new Object();
		private static readonly Object EventBeforeDeleteCommand = new Object();
		private static readonly Object EventBeforeNewRowCommand = new Object();
		private static readonly Object EventBeforeStartEditCommand = new Object();
		private static readonly Object EventBeforeCancelCommand = new Object();
		private static readonly Object EventBeforeUpdateCommand = new Object();	
		private static readonly Object EventStartBatchUpdate = new Object();
		private static readonly Object EventCompleteBatchUpdate = new Object();		

		/// <summary>
		/// Keys for user interaction and state-change events, mostly paired as Changing and
		/// Changed, or Moving and Moved, before and after each change.
		/// </summary>
		private static readonly Object EventHeaderClick = new Object();
		private static readonly Object EventHeaderDragEnd = new Object();
		private static readonly Object EventGroupingButtonClick = new Object();
		private static readonly Object EventRowClick = new Object();
		private static readonly Object EventRowDblClick = new Object();
		private static readonly Object EventFocusedRowClick = new Object();  
		private static readonly Object EventBarButtonClick = new Object();
		private static readonly Object EventRowButtonClick = new Object();
		private static readonly Object EventExpandButtonClick = new Object();
		private static readonly Object EventSearchButtonClick = new Object();
		private static readonly Object EventKeyPress = new Object();
		private static readonly Object EventFocusedRowChanged = new Object();
		private static readonly Object EventFocusedRowChanging = new Object();
		private static readonly Object EventFirstVisibleRowChanged = new Object();
		private static readonly Object EventFirstVisibleRowChanging = new Object();
		private static readonly Object EventFocusedColumnChanged = new Object();
		private static readonly Object EventFocusedColumnChanging = new Object();
		private static readonly Object EventColumnSorting = new Object();
		private static readonly Object EventColumnSorted = new Object();
		private static readonly Object EventGroupIndexChanging = new Object();
		private static readonly Object EventGroupIndexChanged = new Object();
		private static readonly Object EventColumnWidthChanging = new Object();
		private static readonly Object EventColumnWidthChanged = new Object();
		private static readonly Object EventColumnMoving = new Object();
		private static readonly Object EventColumnMoved = new Object();		
		private static readonly Object EventPageSizeChanging = new Object();
		private static readonly Object EventPageSizeChanged = new Object();		
		private static readonly Object EventRowExpanding = new Object();
		private static readonly Object EventRowExpanded = new Object();
		private static readonly Object EventRowSelectedChanging = new Object();
		private static readonly Object EventRowSelectedChanged = new Object();

		/// <summary>
		/// Keys for summary calculation, cell and edit values, column validation, search and custom
		/// actions.
		/// </summary>
		private static readonly Object EventCustomSummary = new Object();
		private static readonly Object EventCompleteSummary = new Object();		

		private static readonly Object EventGetCellValue = new Object();
		private static readonly Object EventGetEditValue = new Object();		
		private static readonly Object EventValidateColumnValue = new Object();		

		private static readonly Object EventBeforeSearch = new Object();
		private static readonly Object EventAfterSearch = new Object();

		private static readonly Object EventCustomAction = new Object();

		/// <summary>
		/// Four members with no explicit values, so Show through Hidden are 0 to 3 in declaration
		/// order.
		/// </summary>
		private enum ShowBorder { Show, Hide, Remove, Hidden };

		/// <summary>
		/// Orders columns by VisibleIndex through subtraction: x with 2 and y with 5 gives -3, so x
		/// comes first. Any argument that is not a Column throws InvalidCastException; a null
		/// argument fails when its property is read.
		/// </summary>
		private class VisibleColumnsComparer: IComparer {
			#region IComparer Members
			public int Compare(Object x, Object y) {
				return ((Column)x).VisibleIndex - ((Column)y).VisibleIndex;
			}
			#endregion
		}

		/// <summary>
		/// Orders columns by SortingIndex. An unsorted column uses -1, so it sorts before index 0
		/// if it is included.
		/// </summary>
		private class SortedColumnsComparer: IComparer {
			#region IComparer Members
			public int Compare(Object x, Object y) {
				return ((Column)x).SortingIndex - ((Column)y).SortingIndex;
			}
			#endregion
		}

		/// <summary>
		/// Orders columns by GroupIndex the same way; ungrouped columns at -1 come before group
		/// level 0.
		/// </summary>
		private class GroupColumnsComparer: IComparer {
			#region IComparer Members
			public int Compare(Object x, Object y) {
				return ((Column)x).GroupIndex - ((Column)y).GroupIndex;
			}
			#endregion
		}
	}

	/// <summary>
	/// A template container for an expand button. Beyond the base cell, it adds only the expanded
	/// state, fixed at construction.
	/// </summary>
	public class ASPxGridExpandBtnCell : ASPxBtnCell {
		private bool expanded;

		[Description("Returns the ASPxGrid control that owns a cell object.")]
		public ASPxGrid Owner { get { return fOwner as ASPxGrid; } }

		[Description("Returns the grid item containing the cell containing the Expand Button.")]
		public ASPxGridItem Item {
			get { return fRow as ASPxGridItem; }
		}
		
		[Description("Returns the unique identifier of the row the Expand Button belongs to.")]
		public string RowID {
			// A cell without an item reports an empty row ID.
			get { return (Item != null) ? Item.RowID : ""; }
		}
			
		[Description("Returns the height of the grid item cell containing an Expand Button.")]
		public Unit Height { get { return fHeight; } }

		[Description("Gets the width of the grid item cell in which an Expand Button template should be rendered.")]
		public Unit Width { get { return fWidth; } }
		[Description("Gets the path to the image associated with the expand button instantiated within the cell.")]
		public string ImageUrl { get { return fImageUrl; } }

		[Description("Returns the expanded state of the Expand Button.")]
		public bool Expanded { get { return expanded; } }

		/// <summary>
		/// Internal, so only grid code creates these cells; everything but the expanded flag is
		/// passed to the base cell.
		/// </summary>
		internal ASPxGridExpandBtnCell(ASPxGrid owner, ASPxGridItem item, bool expanded, string imageUrl, Unit width, Unit height)
				: base(owner, item, imageUrl, width, height) {
			this.expanded = expanded;
		}
	}

	/// <summary>
	/// A template container for a row button. It adds only the RowButton kind, fixed at
	/// construction.
	/// </summary>
	public class ASPxGridRowBtnCell : ASPxBtnCell {
		private RowButton rowButton;

		[Description("Gets the ASPxGrid control owning a container cell object.")]
		public ASPxGrid Owner { get { return fOwner as ASPxGrid; } }
		[Description("Gets a grid item containing the cell in which a Row Button template should be rendered.")]
		public ASPxGridItem Item {
			get { return fRow as ASPxGridItem; }
		}
		[Description("Returns the unique identifier of the row the Row Button belongs to.")]
		public string RowID {
			get { return (Item != null) ? Item.RowID : ""; }
		}
		[Description("Gets the height of the grid item cell in which a Row Button template should be rendered.")]
		public Unit Height { get { return fHeight; } }

		[Description("Gets the width of a grid item cell in which a Row Button template should be rendered.")]
		public Unit Width { get { return fWidth; } }
		[Description("Gets the path to the image associated with the row button instantiated within the cell.")]
		public string ImageUrl { get { return fImageUrl; } }
		[Description("Gets the type of Row Button, a template for which is being instantiated in the cell.")]
		public RowButton RowButton { get { return rowButton; } }

		/// <summary>
		/// The row button kind is stored after the base constructor has recorded the owner, item,
		/// image and size.
		/// </summary>
		internal ASPxGridRowBtnCell(ASPxGrid owner, ASPxGridItem item, RowButton rowButton, string imageUrl, Unit width, Unit height)
			: base(owner, item, imageUrl, width, height) {
			this.rowButton = rowButton;
		}
	}

	/// <summary>
	/// A template container for a bar button. It keeps its own fItem reference, so Item returns the
	/// item passed in, not the base row field.
	/// </summary>
	public class ASPxGridBarBtnCell : ASPxBarButtonCell {
		protected ASPxGridItem fItem;

		[Description("Returns the ASPxGrid control owning the container cell in which a BarButton template is rendered.")]
		public ASPxGrid Owner { get { return fOwner as ASPxGrid; } }
		[Description("Returns a grid item containing the cell in which a BarButton template should be rendered.")]
		public ASPxGridItem Item { get { return fItem; } }
		[Description("Returns the height of the grid cell in which a BarButton template should be rendered.")]
		public Unit Height { get { return fHeight; } }
		[Description("Gets the width of the grid cell in which a BarButton template should be rendered.")]
		public Unit Width { get { return fWidth; } }
		[Description("Gets the path to the image associated with the bar button instantiated within the cell.")]
		public string ImageUrl { get { return fImageUrl; } }
		[Description("Gets the text of the BarButton, a template for which is being instantiated in the cell.")]
		public string Text { get { return fText; } }
		[Description("Gets the type of the bar button instantiated in the cell. ")]
		public BarButtonType BarButtonType { get { return fButtonType; } }
		
		/// <summary>
		/// Unlike the other cell constructors, this one is public, so code outside the assembly can
		/// create the cell.
		/// </summary>
		public ASPxGridBarBtnCell(ASPxGrid owner, ASPxGridItem item, BarButtonType barButtonType, string imageUrl, string text, Unit width, Unit height)
			: base(owner, item, barButtonType, imageUrl, text, width, height) {
			fItem = item;
		}
	}

	/// <summary>
	/// A template container for one element of a multi-button. The base cell is always created with
	/// BarButtonType.PageIndexes, whatever the caller needs.
	/// </summary>
	public class ASPxGridMultiButtonCell : ASPxBarMultiButtonCell {
		protected ASPxGridItem fItem;

		[Description("Gets the control owning the container cell in which the template for a BarMultiButton's button element is rendered.")]
		public ASPxGrid Owner { get { return fOwner as ASPxGrid; } }
		[Description("Returns a grid item containing the cell in which a template for a BarMultiButton's button element should be rendered.")]
		public ASPxGridItem Item { get { return fItem; } }
		[Description("Gets the height of the grid cell in which a button element template should be rendered.")]
		public Unit Height { get { return fHeight; } }
		[Description("Gets the width of the grid cell in which a template for a BarMultiButton's button element should be rendered.")]
		public Unit Width { get { return fWidth; } }
		[Description("Gets the index of the page which the rendered button element corresponds to.")]
		public int ButtonIndex { get { return fButtonIndex; } }
		[Description("Gets the path to the image associated with a BarMultiButton's button element that is instantiated within the cell.")]
		public string ImageUrl { get { return fImageUrl; } }
		[Description("Gets the text of the button element, a template for which is being instantiated in the cell.")]
		public string Text { get { return fText; } }
		[Description("Gets the type of the bar button whose button element is instantiated in the cell. ")]
		public BarButtonType BarButtonType { get { return fButtonType; } }

		/// <summary>
		/// ButtonIndex comes from buttonIndex; fItem is stored here so that Item does not depend on
		/// the base class.
		/// </summary>
		internal ASPxGridMultiButtonCell(ASPxGrid owner, ASPxGridItem item, string imageUrl, string text, Unit width, Unit height, int buttonIndex)
			: base(owner, item, BarButtonType.PageIndexes, imageUrl, text, width, height, buttonIndex) {
			fItem = item;
		}
	}

	/// <summary>
	/// A template container that carries a text string next to the owner, item and size.
	/// </summary>
	public class ASPxGridTextCell : ASPxTableCellBase {
		protected string fText;

		[Description("Gets the ASPxGrid control owning a container cell object.")]
		public ASPxGrid Owner { get { return fOwner as ASPxGrid; } }
		[Description("Gets a grid item containing the cell in which a Group Panel template should be rendered.")]
		public ASPxGridItem Item { get { return fRow as ASPxGridItem; } }
		[Description("Gets the height of the grid item cell in which a Group Panel template should be rendered.")]
		public Unit Height { get { return fHeight; } }
		[Description("Gets the width of the grid item cell in which a Group Panel template should be rendered.")]
		public Unit Width { get { return fWidth; } }
		[Description("Gets the text which is displayed within the Group Panel.")]
		public string Text { get { return fText; } }

		internal ASPxGridTextCell(ASPxGrid owner, ASPxGridItem item, string text, Unit width, Unit height)
			: base(owner, item, width, height) {
			fText = text;
		}
	}

	/// <summary>
	/// A template container for a status bar section. Type and text are stored by the base cell, so
	/// this class only exposes them typed for the grid.
	/// </summary>
	public class ASPxGridStatusBarSectionCell : ASPxBarStatusSectionCell {
		[Description("Gets the ASPxGrid control owning a container cell object.")]
		public ASPxGrid Owner { get { return fOwner as ASPxGrid; } }
		[Description("Gets a grid item containing the cell in which a StatusBarSection template should be rendered.")]
		public ASPxGridItem Item { get { return fRow as ASPxGridItem; } }
		[Description("Gets the height of the grid item cell in which a StatusBarSection template should be rendered.")]
		public Unit Height { get { return fHeight; } }
		[Description("Gets the width of the grid item cell in which a StatusBarSection template should be rendered.")]
		public Unit Width { get { return fWidth; } }
		[Description("Gets the text of the StatusBarSection, a template for which is being instantiated in the cell.")]
		public string Text { get { return fText; } }
		[Description("Gets the type of the status section, a template for which is being instantiated in the cell. ")]
		public BarStatusSectionType Type { get { return fStatusSectionType; } }

		internal ASPxGridStatusBarSectionCell(ASPxGrid owner, ASPxGridItem item, 
			BarStatusSectionType type, string text, Unit width, Unit height)
			: base(owner, item, type, text, width, height) {
		}
	}

	/// <summary>
	/// A template container for a data cell tied to one column. The column decides its index,
	/// header text, sort order, footer text and width. Each of these has a fallback when no column
	/// is given: -1, an empty string, SortingOrder.None or 0px.
	/// </summary>
	public class ASPxGridCell : ASPxTableCellBase {
		private Column column;
		/// <summary>
		/// Starts as null and is settable, so the template code fills it after construction.
		/// </summary>
		private object dataItem;

		[Description("Gets the ASPxGrid control owning a container cell object.")]
		public ASPxGrid Owner { get { return fOwner as ASPxGrid; } }
		[Description("Gets a grid item containing the cell being rendered.")]
		public ASPxGridItem Item { get { return fRow as ASPxGridItem; } }
		[Description("Returns the unique identifier of the row containing a templated cell being rendered.")]
		public string RowID {
			get { return (Item != null) ? Item.RowID : ""; }
		}
		[Description("Gets the height of the grid item cell in which a cell template should be rendered.")]
		public Unit Height { get { return fHeight; } }
		[Description("Gets or sets a value representing either a data source row or a row field's value to which a rendered grid cell corresponds.")]
		public object DataItem {
			get { return dataItem; }
			set { dataItem = value; }
		}
		[Description("Gets the index of the column in which a templated cell is drawn.")]
		public int ColumnIndex {
			get { return (column != null) ? column.Index : -1; }
		}
		[Description("Gets the header text of the column in which a cell is drawn. ")]
		public string HeaderText {
			get { return (column != null) ? column.GetRenderHeaderTextCore() : ""; }
		}
		[Description("Gets the sort order of the column in which a cell is drawn.")]
		public SortingOrder SortingOrder {
			get { return (column != null) ? column.ExtSortingOrder : SortingOrder.None; }
		}	
		[Description("Gets the footer text of the column in which a cell is drawn. ")]
		public object FooterText {
			// The property is typed object but always returns a string: the column's rendered
			// footer text, or an empty string.
			get { return (column != null) ? column.GetRenderFooterTextCore() : ""; }
		}
		[Description("Gets the width of the grid cell in which a template should be rendered.")]
		public Unit Width {
			// The base cell gets Unit.Empty as its width, so this width always comes from the
			// column instead.
			get { return (column != null) ? column.Width : Unit.Pixel(0); }
		}
		internal ASPxGridCell(ASPxGrid owner, ASPxGridItem item, Column column, Unit height)
			: base(owner, item, Unit.Empty, height) {
			this.column = column;
		}
	}

	/// <summary>
	/// A template container for the preview section. Its DataItem starts null until it is set, and
	/// its width is passed to the base as Unit.Empty.
	/// </summary>
	public class ASPxGridPreviewCell : ASPxTableCellBase {
		private object dataItem;

		[Description("Gets the ASPxGrid control owning a container cell object.")]
		public ASPxGrid Owner { get { return fOwner as ASPxGrid; } }
		[Description("Gets a grid item containing the cell in which a Preview section template should be rendered.")]
		public ASPxGridItem Item { get { return fRow as ASPxGridItem; } }
		[Description("Returns the unique identifier of the row the Preview section belongs to.")]
		public string RowID {
			get { return (Item != null) ? Item.RowID : ""; }
		}
		[Description("Returns the height of the grid item cell containing the Preview section.")]
		public Unit Height { get { return fHeight; } }
		[Description("Determines the data source field for the Preview section.")]
		public object DataItem {
			get { return dataItem; }
			set { dataItem = value; }
		}
		/// <summary>
		/// Only the height is given. The data item is assigned later through the DataItem setter.
		/// </summary>
		internal ASPxGridPreviewCell(ASPxGrid owner, ASPxGridItem item, Unit height)
			: base(owner, item, Unit.Empty, height) {
		}
	}
}
