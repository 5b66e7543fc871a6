/*
 * Builds the JavaScript text that sets up this grid's client-side object, and registers
 * client-side styles for the grid's buttons, editors, labels, footers, data rows, group rows and
 * previews. Each script builder takes the client variable name and emits statements that set
 * members on that variable or call methods on it, so the output only works once that object
 * exists. The row list carries each row's tree position, key, group value and summaries, so the
 * client can rebuild the row structure the server made. GetStyleBorderWidth combines a style's
 * left and right border widths into one horizontal width.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Security.Permissions;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using System.Collections;

using DevExpress.Web;
using DevExpress.Web.Internal;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;
using DevExpress.Web.ASPxGrid.Design;

namespace DevExpress.Web.ASPxGrid {
	public partial class ASPxGrid : ASPxWebDataControl, 
		IPostBackEventHandler, INamingContainer, IGetDataController, 
		IDataControllerOwner, IDataControllerRowComparer, IOptionsOwner, 
		ISerialPropertiesOwner, IClientSideEventsOwner, INavigatable, INavigatableEx,
		IEnumerable, IEnumerator {

		/// <summary>
		/// Emits one flag per template name, so "g" with entries "Edit" and "Header" gives
		/// "g.useEdit=true;\ng.useHeader=true;\n". A null array gives an empty string. Each entry
		/// is cast to string, so a non-string entry throws InvalidCastException.
		/// </summary>
		internal string CreateUseTemplatesScript(string objectVar, ArrayList activeTemplateArray) {
			string scriptCode = "";
			if (activeTemplateArray != null) {
				for (int i = 0; i < activeTemplateArray.Count; i++)
					scriptCode += objectVar + ".use" + (string)activeTemplateArray[i] + "=true;\n";
			}
			return scriptCode;
		} 
		void RegisterLookAndFeelStylesScripts() {			
			// Each style is registered under RenderID plus a suffix such as "Btn" or "Editor".
			// Buttons get three entries: normal, hot-tracked and pressed.
			LookAndFeelButton.RegisterStyleStartupScript(Page, LookAndFeelButton.GetStyleRegisterID(RenderID + "Btn"), GetActualButtonStyle(false));
			LookAndFeelButton.RegisterStyleStartupScript(Page, LookAndFeelButton.GetHotTrackedStyleRegisterID(RenderID + "Btn"), GetActualButtonStyle(false).HotTrackStyle);
			LookAndFeelButton.RegisterStyleStartupScript(Page, LookAndFeelButton.GetPressedStyleRegisterID(RenderID + "Btn"), GetActualButtonStyle(false).PressedStyle);
			LookAndFeelButton.RegisterStyleStartupScript(Page, LookAndFeelButton.GetStyleRegisterID(RenderID + "Editor"), GetActualEditorStyle(false));
			LookAndFeelButton.RegisterStyleStartupScript(Page, LookAndFeelButton.GetStyleRegisterID(RenderID + "Label"), GetActualLabelStyle(false));
			LookAndFeelButton.RegisterStyleStartupScript(Page, LookAndFeelButton.GetStyleRegisterID(RenderID + "Footer"), GetActualFooterCellClientSideStyle());
			LookAndFeelButton.RegisterStyleStartupScript(Page, LookAndFeelButton.GetStyleRegisterID(RenderID + "DataItem"), GetActualDataItemClientSideStyle());
			LookAndFeelButton.RegisterStyleStartupScript(Page, LookAndFeelButton.GetStyleRegisterID(RenderID + "GroupItem"), GetActualGroupItemClientSideStyle());
			LookAndFeelButton.RegisterStyleStartupScript(Page, LookAndFeelButton.GetStyleRegisterID(RenderID + "Preview"), GetActualPreviewClientSideStyle());
		}
		string CreateButtonBarsScript(string gridVar) {
			System.Text.StringBuilder scriptStringBuilder = new System.Text.StringBuilder();
			for(int i = 0; i < ButtonBars.Count; i++)
				scriptStringBuilder.Append(gridVar + ".AddButtonBar(\"" + ButtonBars[i].GetBarIdCore() + "\");\n");
			return scriptStringBuilder.ToString();
		}
		string CreateStatusBarsScript(string gridVar) {
			System.Text.StringBuilder scriptStringBuilder = new System.Text.StringBuilder();
			for(int i = 0; i < StatusBars.Count; i++)
				scriptStringBuilder.Append(gridVar + ".AddStatusBar(\"" + StatusBars[i].GetBarIdCore() + "\");\n");
			return scriptStringBuilder.ToString();
		}
		/// <summary>
		/// The key joins a constant with RenderID, so the page registers one startup script per
		/// grid render id.
		/// </summary>
		string GetStartupScriptKey() { return InitializeASPxGridScriptKey + RenderID; }
		string CreateStartupScript() { return Utils.MakeJavascript(InitializeClientScriptObject(ScriptID)); }

		protected override string GetClientScriptObjectClass() { return GridClientScriptObjectClass; }
		protected override string GetClientScriptObjectCoreClass() { return GridClientScriptObjectCoreClass; }
		protected virtual string GetColumnClientScriptObjectClass() { return ColumnClientScriptObjectClass; }
		protected virtual string GetColumnClientScriptObjectCoreClass() { return ColumnClientScriptObjectCoreClass; }

		string CreateRowListScript(string gridVar) {
			System.Text.StringBuilder scriptStringBuilder = new System.Text.StringBuilder();
			// Builds a single array literal with one constructor call per row, in Rows order. A
			// comma goes before every row but the first, so the array has no trailing comma.
			scriptStringBuilder.Append(gridVar + ".serverCreatedRows = [");
			for(int rowIndex = 0; rowIndex < Rows.Count; rowIndex++) {
				Row row = rows[rowIndex];
				if(rowIndex > 0) scriptStringBuilder.Append(",");
				object[] summaryValueArray = null;
				// Summaries are copied only for group rows, meaning rows whose level is below the
				// number of group columns, and only when group summary items exist. With two group
				// columns, rows at levels 0 and 1 carry values; other rows pass null to
				// MakeJSArray.
				if(row.Level < GroupColumns.Count && groupSummary != null && groupSummary.Count > 0) {
					summaryValueArray = new object[row.SummaryValues.Count];
					row.SummaryValues.CopyTo(summaryValueArray);
				}
				// The arguments are positional. Top-level rows pass -1 as the parent index. The
				// focus flag is true only for the row that is FocusedRow.
				scriptStringBuilder.Append("new ASPxGridServerCreatedRow(" + (row.Parent != null ? row.Parent.Index : -1).ToString() + "," +
					DataController.IndexOf(row.DataControllerRow).ToString() + "," + 
					row.Level + "," +
					Utils.GetValueScriptRepresentation(row.KeyValue) + "," +
					Utils.GetValueScriptRepresentation(row.GroupValue) + ",\"" +
					row.EvenOdd.ToString() + "\"," +
					Utils.GetValueScriptRepresentation(row.Visible) + "," +
					Utils.GetValueScriptRepresentation(row == FocusedRow) + "," +
					Utils.MakeJSArray(summaryValueArray) + "," + 
					Utils.GetValueScriptRepresentation(row.SummaryCount) + ")");
			}
			scriptStringBuilder.Append("];\n");
			return scriptStringBuilder.ToString();
		}
		string CreateSummaryValuesScript(string gridVar) {
			System.Text.StringBuilder scriptStringBuilder = new System.Text.StringBuilder();
			// When no total summary values have been computed, nothing is emitted.
			if (this.summaryValues != null && this.summaryValues.Count > 0){
				object[] summaryValueArray = new object[this.summaryValues.Count];
				int k = 0;
				// Only non-null, valid items whose type is not None take a slot, kept in
				// totalSummary order. Items [Sum, None, Count] yield two values. Slots beyond the
				// last qualifying item stay null.
				for(int i = 0; i<totalSummary.Count; i++){
					if (this.totalSummary[i] != null && this.totalSummary[i].Valid && this.totalSummary[i].SummaryType != SummaryItemType.None){
						summaryValueArray[k] = this.summaryValues[this.totalSummary[i]];
						k++;
					}
				}
				scriptStringBuilder.Append(gridVar + ".summaryValues = " + Utils.MakeJSArray(summaryValueArray)+";\n");
				scriptStringBuilder.Append(gridVar + ".summaryCount = " + Utils.GetValueScriptRepresentation(this.summaryCount)+";\n");
			}
			return scriptStringBuilder.ToString();
		}

		/// <summary>
		/// Both widths set with the same unit are added, so 1px and 2px give 3px. Mixed units
		/// cannot be added and give Unit.Empty. If only one side is set, that side is returned, and
		/// if neither is set the result is empty.
		/// </summary>
		Unit GetStyleBorderWidth(LookAndFeelStyle style) {
			Unit left = style.GetBorderLeftWidth();
			Unit right = style.GetBorderRightWidth();
			if (!left.IsEmpty) {
				if (!right.IsEmpty) {
					if (left.Type == right.Type)
						return Utils.UnitAdd(left, right);
					else 
						return Unit.Empty;
				}
				else
					return left;
			}
			else
				return right;
		}
	}
}
