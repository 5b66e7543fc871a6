using System.Web.UI;
using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxGrid
{
	#region Row
	/// <summary>
	/// Represents a row within the ASPxGrid control.
	/// </summary>
	public class Row: IStateManager {
		private ASPxGrid fOwner = null;
		private DataControllerRow fDataControllerRow = null;
		private System.Collections.ArrayList summaryValues;
		private System.Collections.ArrayList summaryCalculationStarted;
		private int fLevel = -1;
		private object fKeyValue = null;
		private object fGroupValue = null;
		private bool fExpanded = false;
		private bool fVisible = true;
		private int summaryCount = 0;
		private EvenOdd fEvenOdd = EvenOdd.Undefined;
		private RowArray fChildRows = null;
		private bool selected = false;

		internal Row(ASPxGrid owner, DataControllerRow dataControllerRow, bool isGroupingRow, EvenOdd evenOdd) {
			fOwner = owner;
			fDataControllerRow = dataControllerRow;
			fEvenOdd = evenOdd;
			if (isGroupingRow) {
				summaryValues = new System.Collections.ArrayList();
				summaryCalculationStarted = new System.Collections.ArrayList();
				for(int i = 0; i < owner.GroupSummary.Count; i++) {
					summaryValues.Add(null);
					summaryCalculationStarted.Add(false);
				}
			}else {
				summaryValues = null;
				summaryCalculationStarted = null;
			}
		}
		internal System.Collections.ArrayList SummaryValues {
			get { return summaryValues; }
		}
		internal System.Collections.ArrayList SummaryCalculationStarted {
			get { return summaryCalculationStarted; }
		}
		internal int SummaryCount {
			get { return summaryCount; }
			set { summaryCount = value; }
		}
		/// <summary>
		/// Gets a value indicating the hierarchy level of the row within the ASPxGrid control.
		/// </summary>
		/// <value>An integer value specifying the hierarchy level of the row.</value>
		[System.ComponentModel.Description("Gets a value indicating the hierarchy level of the row within the ASPxGrid control.")]
		public int Level {
			get { return fLevel; }
		}
		/// <summary>
		/// Gets a<see cref="System.Object"/> that uniquely identifies either a data or group row within the collection of grid rows.
		/// </summary>
		/// <value>An <see cref="System.Object"/> identifying a row.</value>
		[System.ComponentModel.Description("Gets a System.Object that uniquely identifies either a data or group row within the collection of grid rows.")]
		public object KeyValue {
			get { return fKeyValue; }
		}
		/// <summary>
		/// Gets the group value of a group row.
		/// </summary>
		/// <value>An <see cref="System.Object"/> which is the group value of a group row.</value>
		[System.ComponentModel.Description("Gets the group value of a group row.")]
		public object GroupValue{
			get { return fGroupValue; }
		}
		/// <summary>
		/// Gets or sets a value specifying whether a group row is expanded.
		/// </summary>
		/// <value><strong>true</strong> if the group row is expanded; <strong>false</strong> if collapsed.</value>
		[System.ComponentModel.Description("Gets or sets a value specifying whether a group row is expanded.")]
		public bool Expanded {
			get { return fExpanded; }
			set { SetExpanded(value); }
		}
		/// <summary>
		/// Gets the row object in the data controller which the current grid row corresponds to. 
		/// </summary>
		/// <value>A DataControllerRow object which the current grid row corresponds to. </value>
		[System.ComponentModel.Description("Gets the row object in the data controller which the current grid row corresponds to. ")]
		public DataControllerRow DataControllerRow{
			get { return fDataControllerRow; }
		}
		/// <summary>
		/// Gets the position of the row in the <see cref="ASPxGrid.Rows">ASPxGrid.Rows</see> collection of the ASPxGrid.
		/// </summary>
		/// <value>An integer value which specifies the position of the row in the <see cref="ASPxGrid.Rows">ASPxGrid.Rows</see> collection of the ASPxGrid.</value>
		[System.ComponentModel.Description("Gets the position of the row in the ASPxGrid.Rows collection of the ASPxGrid.")]
		public int Index{
			get { return GetIndex(); }
		}
		/// <summary>
		/// Gets an enumeration value indicating whether a data row is even or odd within the ASPxGrid control.
		/// </summary>
		/// <value>An <see cref="DevExpress.Web.ASPxGrid.EvenOdd">EvenOdd</see> enumeration value.</value>
		[System.ComponentModel.Description("Gets an enumeration value indicating whether a data row is even or odd within the ASPxGrid control.")]
		public EvenOdd EvenOdd {
			get { return fEvenOdd; }
		}
		/// <summary>
		/// Gets a value indicating whether the row is hidden within a collapsed group.
		/// </summary>
		/// <value><strong>true</strong> if the row is visible; <strong>false</strong> if the row is hidden within a collapsed group.</value>
		[System.ComponentModel.Description("Gets a value indicating whether the row is hidden within a collapsed group.")]
		public bool Visible{
			get { return fVisible; }
		}
		/// <summary>
		/// Returns the unique identifier of the row.
		/// </summary>
		/// <value>A string value containing the unique identifier of the row.</value>
		[System.ComponentModel.Description("Returns the unique identifier of the row.")]
		public string RowID {
			get { return fOwner != null ? fOwner.CreateRowID(this, "") : ""; }
		}
		/// <summary>
		/// Determines whether the row is selected.
		/// </summary>
		[System.ComponentModel.Description("Determines whether the row is selected.")]
		public bool Selected {
			get { return selected; }
			set { SetSelected(value); }
		}
		/// <summary>
		/// Gets the parent row of the current grid row.
		/// </summary>
		/// <value>The parent row of the current row, provided the current row has a parent, otherwise - null.</value>
		[System.ComponentModel.Description("Gets the parent row of the current grid row.")]
		public Row Parent {
			get { return fOwner != null ? fOwner.GetRowParent(this) : null; }
		}
		private RowArray ChildRows {
			get { return GetChildRows(); }
		}
		/// <summary>
		/// Allows you to expand a grouping row.
		/// </summary>
		public void Expand() {
			Expanded = true;
		}
		/// <summary>
		/// Allows you to collapse the grouping row.
		/// </summary>
		public void Collapse() {
			Expanded = false;
		}
		internal void InternalSetExpanded(bool value) {
			fExpanded = value;
		}
		private void SetExpanded(bool value) {
			fOwner.CheckRowListCreated();
			bool prevExistingValue = fOwner.SetKeepExistingRows(true);
			try {
				if(fExpanded != value && fOwner.CheckBrowseMode()) {
					RowEventArgs e = new RowEventArgs(this);
					fOwner.OnRowExpandingCore(ref e);
					if(!e.Cancel) {
						fExpanded = value;
						fOwner.ExpandGroupRow(this);
						fOwner.OnRowExpandedCore(new RowEventArgs(this));
					}
				}
			} finally {
				fOwner.SetKeepExistingRows(prevExistingValue);
			}
		}
		internal void InternalSetSelected(bool value) {
			selected = value;
		}
		private void SetSelected(bool value) {
			if(selected != value) {
				RowEventArgs e = new RowEventArgs(this);
				fOwner.OnRowSelectedChangingCore(ref e);
				if(!e.Cancel) {
					selected = value;
					if(fOwner.IsMultiSelect())
						fOwner.ChangeRowSelection(this);
					else if(value)
						fOwner.FocusedRow = this;
					else if(fOwner.FocusedRow == this)
						fOwner.FocusedRow = null;
					fOwner.OnRowSelectedChangedCore(new RowEventArgs(this));
				}
			}
		}
		internal void SetDataControllerRow (DataControllerRow value) {
			fDataControllerRow = value;
		}
		private int GetIndex() {
			return fOwner != null ? fOwner.Rows.IndexOf(this) : -1;
		}
		internal void SetLevel(int value) {
			fLevel = value;
		}
		internal void SetKeyValue(object value) {
			fKeyValue = value;
		}		
		internal void SetGroupValue(object value) {
			fGroupValue = value;
		}
		internal void SetVisible(bool value) {
			fVisible = value;
		}

		bool IStateManager.IsTrackingViewState {
			get { return false; }
		}
		void IStateManager.LoadViewState(object savedState) {
			LoadViewState(savedState);
		}
		object IStateManager.SaveViewState() {
			return SaveViewState();
		}
		void IStateManager.TrackViewState() {
		}
		  
		/// <summary>
		/// Restores view-state information from a previous request to the Row, and restores settings to initial values.
		/// </summary>
		/// <param name="savedState">An <see cref="System.Object"/> that represents the previously saved view state.</param>
		protected virtual void LoadViewState(object savedState) {
			object[] state = (object[])savedState;
			fLevel = (int)state[0];
	  		fKeyValue = state[1];
		}
	 
		/// <summary>
		/// Saves the Row view state to an object when implemented in a derived class.
		/// </summary>
		/// <returns>An <see cref="System.Object"/> that contains the changes to the view-state of the row.</returns>
		protected internal virtual object SaveViewState() {
			object[] state = new object[2];
			state[0] = fLevel;
			state[1] = fKeyValue;
			return state;
		}
		  
		internal void SetEvenOdd(EvenOdd value) { 
			fEvenOdd = value; 
		}
		public object GetSummaryValue(SummaryItem summaryItem) {
			if(fLevel < fOwner.GetGroupCount()) {
				int index = fOwner.GroupSummary.IndexOf(summaryItem);
				if(index >= 0)
					return SummaryValues[index];
			} 
			return null;
		}
		/// <summary>
		/// Gets RowArray of child rows for the current Row.
		/// </summary>
		/// <returns>A <see cref="RowArray"/> object containing child rows if any, or an empty RowArray otherwise.</returns>
		private RowArray GetChildRows() {
			if(fChildRows == null)
			{
				if(fOwner != null)
					fChildRows = fOwner.GetRowChildren(this);
				else
					fChildRows = new RowArray();
			}
			return fChildRows;
		}
		/// <summary>
		/// Returns the number of child rows for the current Row.
		/// </summary>
		/// <returns>The number of child rows for the current Row.</returns>
		public int GetChildRowCount() {
			return ChildRows.Count;
		}
		/// <summary>
		/// Returns the child row at the specified index for the current Row.
		/// </summary>
		/// <param name="index">The index of the child row to return.</param>
		/// <returns>The child row at the specified index.</returns>
		public Row GetChildRow(int index) {
			return ChildRows[index];
		}
		/// <summary>
		/// Gets a string representing the summaries of the current GroupSummaryItem.
		/// </summary>
		/// <returns>A string.</returns>
		public string GetGroupSummaryText() {
			string result = "";
			if(fOwner != null && fLevel < fOwner.GetGroupCount()) {
				if(fOwner.GroupSummary.ActiveCount > 0) {
					bool first = true;
					for(int i = 0; i < fOwner.GroupSummary.Count; i++) {
						if(fOwner.GroupSummary[i].SummaryType != SummaryItemType.None && fOwner.GroupSummary[i].ShowInColumn == null) {
							result += first ? " " : ", ";
							result += fOwner.GroupSummary[i].GetDisplayText(this.SummaryValues[i], true);
							first = false;
						}
					}
				}
			}
			return result;
		}

	}
	#endregion
}
