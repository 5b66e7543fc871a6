/*
 * A summary-item template cell that joins the grid's button and callback contracts without acting
 * on them.
 */
using System.Web.UI;

namespace DevExpress.Web.ASPxGrid {
	/// <summary>
	/// Serves as a base for all SummaryItem templates.
	/// </summary>
	public class ASPxGridSummaryItemCell : ASPxGridPreviewCell, IBuiltInButtonTemplateContainer, ICallBackContainer {
		/// <summary>
		/// Ignores the command and its arguments, and reports the event as handled by returning
		/// true.
		/// </summary>
		bool IBuiltInButtonTemplateContainer.ProcessButtonEvent(int columnIndex, string commandName, string index) {
			return true;
		}

		int ICallBackContainer.GetCallBackColumnIndex() {
			return -1;
		}

		string ICallBackContainer.GetCallBackParam1(IDataItemContainer cellContainer) {
			return null;
		}

		string ICallBackContainer.GetCallBackParam2(IDataItemContainer cellContainer) {
			return null;
		}
	}
}
