/*
 * Contract for controls that give tooltip info for a point and say whether tooltips are enabled.
 */
using System.Drawing;

namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils {
	public interface IToolTipControlClient {
		ToolTipControlInfo GetObjectInfo(Point point);
		bool ShowToolTips { get; }

	}
}
