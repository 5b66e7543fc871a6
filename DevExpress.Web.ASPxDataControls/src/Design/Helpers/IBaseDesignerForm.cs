/*
 * Contract for a designer form that a host can drive from outside. The host listens for closing,
 * Apply and OK events, and calls EnableApplyButton to turn the Apply button on or off.
 */
namespace DevExpress.Web.ASPxDataControls.Design.Helpers {
	#region Using directives
	using System.Windows.Forms;
	using System.ComponentModel;
	using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Design;
	#endregion

	public interface IBaseDesignerForm {
		/// <summary>
		/// A handler for Closing can set Cancel on the CancelEventArgs to keep the form open.
		/// </summary>
		event CancelEventHandler Closing;
		event ApplyButtonClickHandler ApplyButtonClick;
		event OkButtonClickHandler OkButtonClick;
		void EnableApplyButton(bool isEnable);
	}
}
