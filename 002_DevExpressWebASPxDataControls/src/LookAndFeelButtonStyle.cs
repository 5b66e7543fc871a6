/*
 * Button style type used for calendar footer buttons; it adds no members of its own, only the
 * expandable type converter and the Button look-and-feel part.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Drawing.Design;

namespace DevExpress.Web.ASPxDataControls {
	#region LookAndFeelButtonStyle
	[
	TypeConverter(typeof(ExpandableObjectConverter)), 
	LookAndFeelAttribute(LookAndFeelPart.Button)
	]
	public class LookAndFeelButtonStyle: LookAndFeelItemStyle {
		public LookAndFeelButtonStyle() : base() { }
		public LookAndFeelButtonStyle(ILookAndFeelStyleOwner owner) : base(owner) { }
	}
	#endregion 
}
