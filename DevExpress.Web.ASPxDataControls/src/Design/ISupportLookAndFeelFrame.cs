/*
 * Contract for giving a look-and-feel frame the LookAndFeel object it edits.
 */
using DevExpress.Web.ASPxDataControls.Design.WinControls.LookAndFeel;

namespace DevExpress.Web.ASPxDataControls.Design
{
	public interface ISupportLookAndFeelFrame
	{
		LookAndFeel GetLookAndFeel();
	}
}
