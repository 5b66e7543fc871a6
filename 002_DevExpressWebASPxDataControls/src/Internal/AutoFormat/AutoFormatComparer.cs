/*
 * Orders themes with the one named "Default" first and the rest by culture-sensitive string
 * comparison, for example Default, Aqua, Plastic Blue.
 */
using System;
using System.Collections;
namespace DevExpress.Web.ASPxDataControls.Internal.AutoFormat
{
	public class AutoFormatComparer:IComparer
	{
		#region IComparer Members

		public int Compare(object x, object y)
		{
			AutoFormat x1 = (AutoFormat)x;
			AutoFormat y1 = (AutoFormat)y;
			if (x1.Name == "Default" && y1.Name != "Default") return -1;
			if (x1.Name != "Default" && y1.Name == "Default") return 1;
			return x1.Name.CompareTo(y1.Name);
		}
		
		#endregion
	}
}
