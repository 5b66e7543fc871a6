/*
 * Keeps a collection of preview control sets and writes the ASPX markup of whichever one is
 * active. After every add the sets are re-sorted by UniqueID, so index 0 holds the lowest ID. When
 * no set has been chosen, the first set becomes active on the first read of ActiveControlSet.
 */
using System;
using System.Collections;
using System.Web.UI.WebControls;
using System.IO;

namespace DevExpress.Web.ASPxDataControls.Design.Helpers {
	public class AutoFormatPreviewManager: ReadOnlyCollectionBase, IComparer {
		private AutoPreviewControlSet activeControlSet;
		public AutoFormatPreviewManager() {
			activeControlSet = null;
		}
		public AutoPreviewControlSet this[int index] {
			get {
				return InnerList[index] as AutoPreviewControlSet;
			}
		}
		public void GenerateAspxDeclaration(StringWriter writer) {
			if(ActiveControlSet == null) return;
			ActiveControlSet.GenerateAspxDeclaration(writer);
		}
		public AutoPreviewControlSet ActiveControlSet {
			get {
				if(activeControlSet == null && Count > 0)
					activeControlSet = this[0];
				return activeControlSet;
			}
		}
		public void SetActiveControlSet(object UniqueID) {
			// IndexOf returns null for an unknown ID, which clears the choice, and the
			// ActiveControlSet getter then falls back to the first set.
			activeControlSet = IndexOf(UniqueID);
		}
		public AutoPreviewControlSet IndexOf(object UniqueID) {
			for(int i = 0; i < Count; i++)
				if(Object.Equals(this[i].UniqueID, UniqueID))
					return this[i];
			return null;
		}
		public void AddControlSet(AutoPreviewControlSet controlSet) {
			InnerList.Add(controlSet);
			InnerList.Sort(this);
		}
		int IComparer.Compare(object x, object y) {
			object uniqueID1 = ((AutoPreviewControlSet)x).UniqueID;
			object uniqueID2 = ((AutoPreviewControlSet)y).UniqueID;
			return Comparer.Default.Compare(uniqueID1, uniqueID2);
		}
	}
}
