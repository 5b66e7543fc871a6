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
using System.Reflection;
using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxGrid {
	/// <summary>
	/// An object that contains 
	/// paths to the images displayed within the grid.
	/// </summary>
	public class ASPxGridImages : ASPxWebControlImages {
		/// <summary>
		/// Initializes a new instance of the ASPxGridImages class with the specified owner.
		/// </summary>
		/// <param name="owner">The ASPxGrid which owns this object.</param>
		public ASPxGridImages(ASPxGrid owner) {
			this.owner = owner;
		}

		/// <summary>
		/// Returns an array of field names which start with "Image" and correspond to images.
		/// </summary>
		/// <returns>Array of field names.</returns>
		protected override string[] GetPropertyNames() {
			return new string[] { "ImageFirst", "ImagePrev", "ImageNext", "ImageLast", 
				"ImageNew", "ImageGrouping", "ImageGroupExpand", "ImageGroupCollapse", "ImageGroupDropArea", 
				"ImageGroupPanel", "ImageUngrouping", "ImageDelete", "ImageUnDelete", "ImageEdit", "ImageCancelEdit",
				"ImageSortingUp", "ImageSortingDown", "ImageExpandButton", "ImageCollapseButton",
				"ImageClosedDetailRow", "ImageOpenedDetailRow" };
		}

		/// <summary>
		/// Gets or sets the path to an image representing the first page containing data.
		/// </summary>
		[DefaultValue("gvFirst.gif")]
		public string ImageFirst {
			get { return GetPropertyString("ImageFirst"); }
			set { SetPropertyString("ImageFirst", value); }
		}

		/// <summary>
		/// Gets or sets the path to an image representing the page containing preceding data.
		/// </summary>
		[DefaultValue("gvPrev.gif")]
		public string ImagePrev {
			get { return GetPropertyString("ImagePrev"); }
			set { SetPropertyString("ImagePrev", value); }
		}

		/// <summary>
		/// Gets or sets the path to an image representing the page containing next data.
		/// </summary>
		[DefaultValue("gvNext.gif")]
		public string ImageNext {
			get { return GetPropertyString("ImageNext"); }
			set { SetPropertyString("ImageNext", value); }
		}

		/// <summary>
		/// Gets or sets the path to an image representing the last page containing data.
		/// </summary>
		[DefaultValue("gvLast.gif")]
		public string ImageLast {
			get { return GetPropertyString("ImageLast"); }
			set { SetPropertyString("ImageLast", value); }
		}

		/// <summary>
		/// Gets or sets the path to the New image.
		/// </summary>
		[DefaultValue("gvNew.gif")]
		public string ImageNew {
			get { return GetPropertyString("ImageNew"); }
			set { SetPropertyString("ImageNew", value); }
		}

		/// <summary>
		/// Gets or sets the path to the Grouping image.
		/// </summary>
		[DefaultValue("gvGrouping.gif")]
		public string ImageGrouping {
			get { return GetPropertyString("ImageGrouping"); }
			set { SetPropertyString("ImageGrouping", value); }
		}

		/// <summary>
		/// Gets or sets the path to the Group Expand Button image.
		/// </summary>
		[DefaultValue("gvGrExp.gif")]
		public string ImageGroupExpand {
			get { return GetPropertyString("ImageGroupExpand"); }
			set { SetPropertyString("ImageGroupExpand", value); }
		}

		/// <summary>
		/// Gets or sets the path to the Group Collapse Button image.
		/// </summary>
		[DefaultValue("gvGrClp.gif")]
		public string ImageGroupCollapse {
			get { return GetPropertyString("ImageGroupCollapse"); }
			set { SetPropertyString("ImageGroupCollapse", value); }
		}

		/// <summary>
		/// Gets or sets the path to the Group DropArea image.
		/// </summary>
		[DefaultValue("gvGrDrp.gif")]
		public string ImageGroupDropArea {
			get { return GetPropertyString("ImageGroupDropArea"); }
			set { SetPropertyString("ImageGroupDropArea", value); }
		}

		/// <summary>
		/// Gets or sets the path to the Group Panel image.
		/// </summary>
		[DefaultValue("gvGrPnl.gif")]
		public string ImageGroupPanel {
			get { return GetPropertyString("ImageGroupPanel"); }
			set { SetPropertyString("ImageGroupPanel", value); }
		}

		/// <summary>
		/// Gets or sets the path to the UnGrouping image.
		/// </summary>
		[DefaultValue("gvGrDrp.gif")]
		public string ImageUngrouping {
			get { return GetPropertyString("ImageUngrouping"); }
			set { SetPropertyString("ImageUngrouping", value); }
		}

		/// <summary>
		/// Gets or sets the path to the Delete image.
		/// </summary>
		[DefaultValue("gvDelete.gif")]
		public string ImageDelete {
			get { return GetPropertyString("ImageDelete"); }
			set { SetPropertyString("ImageDelete", value); }
		}

		/// <summary>
		/// Gets or sets the path to the UnDelete image.
		/// </summary>
		[DefaultValue("gvUnDelete.gif")]
		public string ImageUnDelete {
			get { return GetPropertyString("ImageUnDelete"); }
			set { SetPropertyString("ImageUnDelete", value); }
		}

		/// <summary>
		/// Gets or sets the path to the Edit image.
		/// </summary>
		[DefaultValue("gvEdit.gif")]
		public string ImageEdit {
			get { return GetPropertyString("ImageEdit"); }
			set { SetPropertyString("ImageEdit", value); }
		}


		/// <summary>
		/// Gets or sets the path to the Cancel image.
		/// </summary>
		[DefaultValue("gvCancel.gif")]
		public string ImageCancelEdit {
			get { return GetPropertyString("ImageCancelEdit"); }
			set { SetPropertyString("ImageCancelEdit", value); }
		}

		/// <summary>
		/// Gets or sets the path to the SortingUp image.
		/// </summary>
		[DefaultValue("gvSrtUp.gif")]
		public string ImageSortingUp {
			get { return GetPropertyString("ImageSortingUp"); }
			set { SetPropertyString("ImageSortingUp", value); }
		}

		/// <summary>
		/// Gets or sets the path to the SortingDown image.
		/// </summary>
		[DefaultValue("gvSrtDwn.gif")]
		public string ImageSortingDown {
			get { return GetPropertyString("ImageSortingDown"); }
			set { SetPropertyString("ImageSortingDown", value); }
		}

		/// <summary>
		/// Gets or sets the path to the Expand Button image.
		/// </summary>
		[DefaultValue("gvExpand.gif")]
		public string ImageExpandButton {
			get { return GetPropertyString("ImageExpandButton"); }
			set { SetPropertyString("ImageExpandButton", value); }
		}

		/// <summary>
		/// Gets or sets the path to the Collapse Button image.
		/// </summary>
		[DefaultValue("gvCollapse.gif")]
		public string ImageCollapseButton {
			get { return GetPropertyString("ImageCollapseButton"); }
			set { SetPropertyString("ImageCollapseButton", value); }
		}

		/// <summary>
		/// Gets or sets the path to the image of a closed detail row.
		/// </summary>
		[DefaultValue("gvRowExpand.gif")]
		public string ImageClosedDetailRow {
			get { return GetPropertyString("ImageClosedDetailRow"); }
			set { SetPropertyString("ImageClosedDetailRow", value); }
		}

		/// <summary>
		/// Gets or sets the path to the image of an opened detail row.
		/// </summary>
		[DefaultValue("gvRowCollapse.gif")]
		public string ImageOpenedDetailRow {
			get { return GetPropertyString("ImageOpenedDetailRow"); }
			set { SetPropertyString("ImageOpenedDetailRow", value); }
		}
	}

	/// <summary>
	/// Lists the client-side events of the grid.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ASPxGridClientSideEvents : ClientSideEvents {
		/// <summary>
		/// Initializes a new instance of the ASPxGridClientSideEvents class with the specified owner.
		/// </summary>
		/// <param name="owner">An IClientSideEventsOwner object that owns the created collection.</param>
		public ASPxGridClientSideEvents(IClientSideEventsOwner owner) : base(owner) {}

		/// <summary>
		/// Returns an array of all supported client-side events.
		/// </summary>
		/// <returns>An array of strings representing the names of the client-side events supported by the grid.</returns>
		[Browsable(false)]
		protected override string[] GetPropertyNames() {
			return new string[] {"CallBackError", "AfterCallBack", "AfterGotoPage", "AfterGotoGroup", 
				"AfterGroup", "AfterUngroup", "AfterFocusGroup", "AfterClosePopup", 
				"AfterOpenPopup", "AfterDragColumn", "AfterSortColumnAsc", "AfterSortColumnDesc", 
				"AfterClearSorting", "AfterStartRowEditing", "AfterStartRowInserting", 
				"AfterDeleteSelected", "AfterUndeleteSelected", 
				"BeforeGotoPage", "BeforeGotoGroup", "BeforeGroup", "BeforeUngroup", 
				"BeforeFocusGroup", "BeforeClosePopup", "BeforeOpenPopup", "BeforeDragColumn", 
				"BeforeSortColumnAsc", "BeforeSortColumnDesc", "BeforeClearSorting", 
				"BeforeStartRowEditing", "BeforeStartRowInserting", "BeforeDeleteSelected", 
				"BeforeUndeleteSelected", "HideDeletingWindow", "InsertRow", "EditRow", 
				"DeleteRow", "UndeleteRow", "HidePopup", "AfterUpdateRow", "BeforeUpdateRow",
                "ClickBarButton","ClickRowBtn"
            };
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override string InternalSet(string propName, string propValue) {
			string defValue = base.InternalSet(propName, propValue);
			if (defValue != String.Empty) {
				((ASPxGrid)Owner).ValidateCallBackArgs(propName, defValue);
			}
			return defValue;
		}
	}

	/// <summary>
	/// Serves as a base for all ExpandBtnCell templates.
	/// </summary>
	public class ASPxGridExpandBtnCell : WebControl, IBuiltInButtonTemplateContainer, ICallBackContainer {

		/// <summary>
		/// Gets the grid control which owns this object.
		/// </summary>
		public ASPxGrid Grid {
			get { return (ASPxGrid)DataItemContainer; }
		}

		/// <summary>
		/// Gets an ASPxWebControl object that represents a container 
		/// which holds gridview data.
		/// </summary>
		public ASPxWebControl DataItemContainer {
			get { return (ASPxWebControl)BindingContainer; }
		}

		/// <summary>
		/// Gets an object that contains data bound
		/// to the grid cell.
		/// </summary>
		public Row Data {
			get { return (Row)CellValue; }
		}

		/// <summary>
		/// Gets an object that holds a value which is 
		/// currently bound to an object within a grid cell.
		/// </summary>
		public object DataItem {
			get { return Data.RowValues; }
		}

		/// <summary>
		/// Gets the position of the row in relation to all rows displayed within the grid control, not depending on any paging.
		/// </summary>
		public int VisibleIndex {
			get { return Data.VisibleIndex; }
		}

		/// <summary>
		/// Gets a row associated with this cell.
		/// </summary>
		public Row Row {
			get { return Data; }
		}

		/// <summary>
		/// Determines whether the group specified by a row within detail cell is expanded.
		/// </summary>
		public bool Expanded {
			get { return Data.Expanded; }
			set { Data.Expanded = value; }
		}

		bool ICallBackContainer.ParseCallbackArguments(IDataItemContainer cellContainer, string param1, string param2, out bool workDone) {
			workDone = true;
			((Row)cellContainer.DataItem).Expanded = param2 == "1";
			((ASPxGrid)DataItemContainer).SynchronizeRowExpanded((Row)cellContainer.DataItem);
			((ASPxGrid)DataItemContainer).NeedEnsureVisibleIndex = false;
			return true;
		}

		bool IBuiltInButtonTemplateContainer.ProcessButtonEvent(int columnIndex, string commandName, string index) {
			if (commandName.StartsWith("CMDEXPAND/")) {
				Row row = Grid.Rows.FindRow(int.Parse(index));
				row.Expanded = (commandName == "CMDEXPAND/True");
				Grid.FireActionEvent('E', row.Expanded ? "EXPAND" : "COLLAPSE", row);
			}
			return true;
		}

		int ICallBackContainer.GetCallBackColumnIndex() {
			return -1;
		}

		string ICallBackContainer.GetCallBackParam1(IDataItemContainer cellContainer) {
			return null;
		}

		string ICallBackContainer.GetCallBackParam2(IDataItemContainer cellContainer) {
			return ((Row)cellContainer.DataItem).Expanded ? "1" : "0";
		}
	}

	/// <summary>
	/// Serves as a base for all RowBtn templates.
	/// </summary>
	public class ASPxGridRowBtnCell : WebControl, IBuiltInButtonTemplateContainer {
		/// <summary>
		/// Gets the grid control which owns this object.
		/// </summary>
		public ASPxGrid Grid {
			get { return (ASPxGrid)DataItemContainer; }
		}

		/// <summary>
		/// Gets an ASPxWebControl object that represents a container 
		/// which holds gridview data.
		/// </summary>
		public ASPxWebControl DataItemContainer {
			get { return (ASPxWebControl)BindingContainer; }
		}

		/// <summary>
		/// Gets an object that contains data bound
		/// to the grid cell.
		/// </summary>
		public Row Data {
			get { return (Row)CellValue; }
		}
		
		/// <summary>
		/// Gets an object that holds a value which is 
		/// currently bound to an object within a grid cell.
		/// </summary>
		public object DataItem {
			get { return Data.RowValues; }
		}

		/// <summary>
		/// Gets the position of the row in relation to all rows displayed within the grid control, not depending on any paging.
		/// </summary>
		public int VisibleIndex {
			get { return Data.VisibleIndex; }
		}

		/// <summary>
		/// Gets a row associated with this cell.
		/// </summary>
		public Row Row {
			get { return Data; }
		}

		/// <summary>
		/// Gets a value indicating whether the row associated with this cell is a detail row.
		/// </summary>
		public bool IsDetailRow {
			get { return Data.RowKind == RowKind.Detail; }
		}

		/// <summary>
		/// Gets a detail row associated with this cell.
		/// </summary>
		public Row DetailRow {
			get { return IsDetailRow ? Data.FirstChild : null; }
		}

		/// <summary>
		/// Gets a value indicating whether the row is currently selected by an end-user.
		/// </summary>
		public bool Selected {
			get { return Data.Selected; }
		}

		bool IBuiltInButtonTemplateContainer.ProcessButtonEvent(int columnIndex, string commandName, string index) {
			if (commandName.StartsWith("CMDROWBTN/")) {
				int rowIndex = System.Int32.Parse(index);
				Row row = Grid.Rows[rowIndex];
				Grid.ProcessButtonEvent(rowIndex, row, commandName.Substring(10));
			}
			return true;
		}
	}

	/// <summary>
	/// Serves as a base for all column buttons templates.
	/// </summary>
	public class ASPxGridCell : ASPxGridPreviewCell, IBuiltInButtonTemplateContainer, ICallBackContainer {
		bool IBuiltInButtonTemplateContainer.ProcessButtonEvent(int columnIndex, string commandName, string index) {
			if (commandName.StartsWith("CMDBTN/")) {
				return ((ASPxGrid)BindingContainer).ProcessButtonEvent(Int32.Parse(index), (Row)CellValue, commandName.Substring(7));
			}
			return false;
		}

		int ICallBackContainer.GetCallBackColumnIndex() {
			return Column.Index;
		}

		string ICallBackContainer.GetCallBackParam1(IDataItemContainer cellContainer) {
			return ((Row)cellContainer.DataItem).VisibleIndex.ToString();
		}

		string ICallBackContainer.GetCallBackParam2(IDataItemContainer cellContainer) {
			return null;
		}

		/// <summary>
		/// Gets a column that identifies the grid cell control within the grid.
		/// </summary>
		public Column Column {
			get { return CellColumn; }
		}
	}

	/// <summary>
	/// Summarizes/groups rows associated with a column.
	/// </summary>
	public enum SummaryItemType {
		/// <summary>
		/// Specifies that no summary is performed.
		/// </summary>
		None,
		/// <summary>
		/// Summarizes values of a column at each row's group level.
		/// </summary>
		Sum,
		/// <summary>
		/// Gets the average of a column's values at each row's group level.
		/// </summary>
		Avg,
		/// <summary>
		/// Summarizes the number of rows at each row's group level.
		/// </summary>
		Count,
		/// <summary>
		/// Gets the minimum and maximum values at each row's group level.
		/// </summary>
		MinMax
	}

	/// <summary>
	/// Allows detail rows to be customized.
	/// </summary>
	public class ASPxGridPreviewCell : WebControl {
		/// <summary>
		/// Gets the grid control which owns this object.
		/// </summary>
		public ASPxGrid Grid {
			get { return (ASPxGrid)DataItemContainer; }
		}

		/// <summary>
		/// Gets an ASPxWebControl object that represents a container 
		/// which holds gridview data.
		/// </summary>
		public ASPxWebControl DataItemContainer {
			get { return (ASPxWebControl)BindingContainer; }
		}

		/// <summary>
		/// Gets an object that holds a value which is 
		/// currently bound to an object within a grid cell.
		/// </summary>
		public object DataItem {
			get { return Data.RowValues; }
		}

		/// <summary>
		/// Gets the position of the row in relation to all rows displayed within the grid control, not depending on any paging.
		/// </summary>
		public int VisibleIndex {
			get { return Data.VisibleIndex; }
		}

		/// <summary>
		/// Gets a row associated with this cell.
		/// </summary>
		public Row Row {
			get { return Data; }
		}

		/// <summary>
		/// Gets an object that contains data bound
		/// to the grid cell.
		/// </summary>
		public Row Data {
			get { return (Row)CellValue; }
		}
	}

	/// <summary>
	/// Contains parameters for the MajorStyle and MinorStyle events.
	/// </summary>
	public class RowEventArgs {
		/// <summary>
		/// Initializes a new instance of the RowEventArgs class.
		/// </summary>
		/// <param name="row">A Row object that identifies the current grid row.</param>
		/// <param name="index">An integer value that specifies the index of the current grid row.</param>
		public RowEventArgs(Row row, int index) {
			this.row = row;
			this.index = index;
		}

		private Row row;
		/// <summary>
		/// Gets a Row object that identifies the current grid row.
		/// </summary>
		public Row Row {
			get { return row; }
		}

		int index;
		/// <summary>
		/// Gets an integer value that specifies the index of the current grid row.
		/// </summary>
		public int Index {
			get { return index; }
		}
	}

	/// <summary>
	/// Contains information about the ASPxGrid itemCommand event.
	/// </summary>
	public class ItemCommandEventArgs : EventArgs {
		/// <summary>
		/// Instanciates a new ItemCommandEventArgs object with the specified parameters.
		/// </summary>
		/// <param name="eventArgs">An ActionEventArgs object that contains additional information about the event.</param>
		/// <param name="commandName">A string that specifies the name of the event which occurred.</param>
		/// <param name="commandArgument">A string that specifies the command argument.</param>
		public ItemCommandEventArgs(string commandName, string commandArgument, ActionEventArgs eventArgs) {
			this.commandName = commandName;
			this.commandArgument = commandArgument;
			this.eventArgs = eventArgs;
		}

		private string commandName;
		/// <summary>
		/// Gets a string that specifies the name of the event which occurred.
		/// </summary>
		public string CommandName {
			get {  return commandName; }
		}

		private string commandArgument;
		/// <summary>
		/// Gets a string that specifies the command argument.
		/// </summary>
		public string CommandArgument {
			get { return commandArgument; }
		}

		ActionEventArgs eventArgs;
		/// <summary>
		/// Gets an ActionEventArgs object that contains additional information about the event.
		/// </summary>
		public ActionEventArgs EventArgs {
			get { return eventArgs; }
		}
	}
}
