/*
 * Arguments for a group row's caption: Row, Column and the raw GroupingValue are read-only, while
 * GroupingText starts as the text passed in and a handler can overwrite it to change the caption.
 */
using System;

namespace DevExpress.Web.ASPxGrid {	
	public class GetGroupingTextEventArgs : EventArgs {
		private Row row;
		private Column column;
		private object groupingValue;
		private string groupingText;

		public Column Column {
			get {
				return column;
			}
		}

		public Row Row {
			get {
				return row;
			}
		}
		public object GroupingValue {
			get {
				return groupingValue;
			}
		}
		public string GroupingText {
			get {
				return groupingText;
			}
			set {
				groupingText = value;
			}
		}
		
		public GetGroupingTextEventArgs(Row row, Column column, object groupingValue, string groupingText) {
			this.column = column;
			this.row = row;
			this.groupingValue = groupingValue;
			this.groupingText = groupingText;
		}
	}
}
