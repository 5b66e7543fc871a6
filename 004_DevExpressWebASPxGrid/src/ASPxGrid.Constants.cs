/*
 * Declares the ASPxGrid control's shared constants and small helper types: object keys for its
 * events, public command names, internal name strings, client script class names, three column
 * comparers and a border enum. Every member is static or nested, so all grid instances share them
 * and none of them holds per-grid state. The comparers each order Column objects by one integer
 * index. That lets grid code sort column lists by visible position, sorting order or grouping
 * order with the same sorting routine.
 */
using System.Collections;
using System.Web.UI;
using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxGrid {
	public partial class ASPxGrid: ASPxWebDataControl, IPostBackEventHandler, INamingContainer, IGetDataController, 
		IDataControllerOwner, IDataControllerRowComparer, IOptionsOwner, ISerialPropertiesOwner, IClientSideEventsOwner, 
		INavigatable, INavigatableEx, IEnumerable, IEnumerator {
		/// <summary>
		/// Event keys. Each is a distinct new object, so two keys are equal only by reference and
		/// their contents carry no meaning. Because the keys are static, one instance serves every
		/// grid, and any lookup keyed on one of them must use this same instance.
		/// </summary>
		private static readonly object EventDataBound = new object();
		private static readonly object EventFetchingRows = new object();
		private static readonly object EventCompareRows = new object();
		private static readonly object EventItemCreated = new object();
		private static readonly object EventItemDataBound = new object();
		private static readonly object EventItemCommand = new object();
		private static readonly object EventEmbeddedControlEvent = new object();
		private static readonly object EventGetNewKeyValue = new object();
		private static readonly object EventGetGroupingText = new object();
		private static readonly object EventInitializeNewDataSourceItem = new object();
		private static readonly object EventDeleteCommand = new object();
		private static readonly object EventNewRowCommand = new object();
		private static readonly object EventStartEditCommand = new object();
		private static readonly object EventCancelCommand = new object();
		private static readonly object EventUpdateCommand = new object();
		private static readonly object EventBeforeDeleteCommand = new object();
		private static readonly object EventBeforeNewRowCommand = new object();
		private static readonly object EventBeforeStartEditCommand = new object();
		private static readonly object EventBeforeCancelCommand = new object();
		private static readonly object EventBeforeUpdateCommand = new object();
		private static readonly object EventStartBatchUpdate = new object();
		private static readonly object EventCompleteBatchUpdate = new object();
		private static readonly object EventHeaderClick = new object();
		private static readonly object EventHeaderDragEnd = new object();
		private static readonly object EventGroupingButtonClick = new object();
		private static readonly object EventRowClick = new object();
		private static readonly object EventRowDblClick = new object();
		private static readonly object EventFocusedRowClick = new object();
		private static readonly object EventBarButtonClick = new object();
		private static readonly object EventRowButtonClick = new object();
		private static readonly object EventExpandButtonClick = new object();
		private static readonly object EventSearchButtonClick = new object();
		private static readonly object EventKeyPress = new object();
		private static readonly object EventFocusedRowChanging = new object();
		private static readonly object EventFirstVisibleRowChanging = new object();
		private static readonly object EventFocusedColumnChanging = new object();
		private static readonly object EventColumnSorting = new object();
		private static readonly object EventColumnSorted = new object();
		private static readonly object EventGroupIndexChanging = new object();
		private static readonly object EventGroupIndexChanged = new object();
		private static readonly object EventColumnMoving = new object();
		private static readonly object EventPageSizeChanging = new object();
		private static readonly object EventRowExpanding = new object();
		private static readonly object EventRowSelectedChanging = new object();
		private static readonly object EventCustomSummary = new object();
		private static readonly object EventCompleteSummary = new object();
		private static readonly object EventGetCellValue = new object();
		private static readonly object EventGetEditValue = new object();
		private static readonly object EventValidateColumnValue = new object();
		private static readonly object EventAfterSearch = new object();

		/// <summary>
		/// Public command names, static readonly rather than const, so code in other assemblies
		/// reads these strings at run time instead of copying the literal in at compile time. Each
		/// value differs from the others, so a single string identifies one command.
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
		/// Internal name strings of the ProcName group, readable only inside this assembly. Each
		/// value is distinct from the others in the group.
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
		/// Client script class names in pairs: a grid name with its core name, and a column name
		/// with its core name. They are internal, so only code in this assembly reads them.
		/// </summary>
		internal static readonly string GridClientScriptObjectClass = "ASPxClientGrid";
		internal static readonly string GridClientScriptObjectCoreClass = "ASPxGridCore";
		internal static readonly string ColumnClientScriptObjectClass = "ASPxClientGridColumn";
		internal static readonly string ColumnClientScriptObjectCoreClass = "ASPxGridColumnCore";

		/// <summary>
		/// Orders columns by VisibleIndex through plain subtraction. VisibleIndex 2 against 5
		/// returns -3, so the first column sorts ahead, and equal indexes return 0. Both arguments
		/// must be Column instances, or the cast throws.
		/// </summary>
		private class VisibleColumnsComparer: IComparer {
			public int Compare(object x, object y) {
				return ((Column)x).VisibleIndex - ((Column)y).VisibleIndex;
			}
		}
		/// <summary>
		/// Same subtraction scheme on SortingIndex: columns with SortingIndex 1 and 0 give 1, which
		/// places the second column first.
		/// </summary>
		private class SortedColumnsComparer: IComparer {
			public int Compare(object x, object y) {
				return ((Column)x).SortingIndex - ((Column)y).SortingIndex;
			}
		}
		/// <summary>
		/// Same scheme on GroupIndex, so sorting a list with this comparer yields columns in
		/// ascending group order, such as 0, 1, 2.
		/// </summary>
		private class GroupColumnsComparer: IComparer {
			public int Compare(object x, object y) {
				return ((Column)x).GroupIndex - ((Column)y).GroupIndex;
			}
		}
		/// <summary>
		/// The explicit values make Show the zero value, so an uninitialized ShowBorder field reads
		/// as Show.
		/// </summary>
		private enum ShowBorder {
			Show = 0,
			Hide = 1,
			Remove = 2
		}
	}
}
