/*
 * Orders list items by text using string.CompareTo, which compares culture-sensitively; the cast
 * throws for arguments that are not EditorListItem.
 */
using System;
using System.Collections;
using System.Web.UI;

namespace DevExpress.Web.ASPxDataControls {
	public class LookupItemsComparer : IComparer {
		#region IComparer Members
		public int Compare(object x, object y) {
			EditorListItem ex = (EditorListItem)x, ey = (EditorListItem)y;
			return ex.Text.CompareTo(ey.Text);
		}
		#endregion
	}
}
