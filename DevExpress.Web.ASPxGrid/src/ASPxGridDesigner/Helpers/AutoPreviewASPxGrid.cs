/*
 * Supplies preview data for a grid at design time. A sample table of 20 rows and three text
 * columns is built once. GetInitializeScript returns C# source that builds the same table and
 * assigns it to the DataSource of the control named by ID.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using DevExpress.Web.ASPxDataControls.Design.Helpers;

namespace DevExpress.Web.ASPxGrid.ASPxGridDesigner.Helpers {
	public class AutoPreviewASPxGrid : AutoPreviewControl {
		static DataTable sampleTable;

		protected ASPxGrid Grid { get { return base.Control as ASPxGrid; } }
		
		static AutoPreviewASPxGrid() {
			sampleTable = new DataTable("designtime");
			sampleTable.Columns.Add("column 1");
			sampleTable.Columns.Add("column 2");
			sampleTable.Columns.Add("column 3");
			// For i = 3 the row reads "abc 3", "3", "3 abc".
			for(int i = 0; i < 20; i ++) {
				sampleTable.Rows.Add(new object[] { "abc " + i.ToString(), i.ToString(), i.ToString() + " abc"});	
			}
		}

		public AutoPreviewASPxGrid(WebControl control) : base(control) {
		}

		/// <summary>
		/// The script repeats the static constructor step for step; both must change together for
		/// the generated code to produce the same data.
		/// </summary>
		public override string GetInitializeScript() {
			string initializeScript = "";
			initializeScript += "DataTable sampleTable = new DataTable(\"designtime\");\r\n";
			initializeScript += "sampleTable.Columns.Add(\"column 1\");\r\n";
			initializeScript += "sampleTable.Columns.Add(\"column 2\");\r\n";
			initializeScript += "sampleTable.Columns.Add(\"column 3\");\r\n";
			initializeScript += "for(int i = 0; i < 20; i ++) {\r\n";
			initializeScript += "\tsampleTable.Rows.Add(new object[] { \"abc \" + i.ToString(), i.ToString(), i.ToString() + \" abc\"});\r\n";
			initializeScript += "}\r\n";
			initializeScript += string.Format("{0}.DataSource = sampleTable;", ID);
			return initializeScript;
		}
	}
}
