/*
 * Orders EditorListItem objects by their Text with string.CompareTo, which compares by the current
 * culture; any argument of another type makes the cast throw InvalidCastException.
 */
#region #Using

using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using DevExpress.Web.ASPxDataControls.Internal;
using System.Drawing.Design;
using DevExpress.Web.ASPxDataControls.Design;

#endregion

namespace DevExpress.Web.ASPxDataControls {
	public class LookupItemsComparer : IComparer {
		public int Compare(Object x, Object y) {
			EditorListItem item1 = (EditorListItem)x;
			EditorListItem item2 = (EditorListItem)y;
			return item1.Text.CompareTo(item2.Text);
		}
	}

}
