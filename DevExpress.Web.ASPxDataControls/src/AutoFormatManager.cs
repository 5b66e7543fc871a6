/*
 * Exposes the shared set of loaded auto formats to callers: their count, names by index, applying
 * one to a control by name, and fetching a theme's look-and-feel stream. The static collection is
 * built once per type and shared by every manager instance. Enumeration yields format names in the
 * collection's sorted order.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System.Collections;
	using DevExpress.Web.ASPxDataControls.Internal.AutoFormat;

	public class AutoFormatManager : IEnumerator, IEnumerable {
		public static string AutoFormatsForlderName	= "Themes.";
		/// <summary>
		/// Shared by all instances and built by the static initializer the first time the class is
		/// used, so every manager sees the same formats.
		/// </summary>
		static AutoFormatCollection autoFormats = new AutoFormatCollection();
		int currentIndex = -1; // IEnumerator

		public AutoFormatManager() {
			((System.Collections.IEnumerator)this).Reset();
		}
		public int Count { get {return autoFormats.Count;}}
		public string this[int index]{ get {return autoFormats[index].Name;} }
		/// <summary>
		/// Goes through the collection's two-argument overload, which passes true for restoring
		/// defaults; an unknown name throws there.
		/// </summary>
		public void ApplyAutoFormat(string autoFormatName, object control) {
			autoFormats.ApplyAutoFormat(autoFormatName, control);
		}
		public void ApplyAutoFormat(string autoFormatName, object control, bool isNeedRestoreDefault) {
			autoFormats.ApplyAutoFormat(autoFormatName, control, isNeedRestoreDefault);
		}
		public bool ContainsAutoFormat(string autoFormatName) {
			return (autoFormats.GetAutoFormat(autoFormatName) != null);
		}
		public System.IO.Stream GetLookAndFeelControllerAutoFormatStream(string themeName) {
			return autoFormats.GetLookAndFeelControllerAutoFormatStream(themeName);
		}
		//IEnumerator implementation
		#region IEnumerator Members
		object IEnumerator.Current {
			// Only valid after MoveNext has returned true, because the index starts at -1.
			get { return autoFormats[currentIndex].Name; }
		}
		bool IEnumerator.MoveNext() {
			// Moves the index from -1 up to Count - 1. Example with 3 formats: it returns true
			// three times (index 0, 1, 2), then false.
			if (currentIndex < Count - 1) {
				currentIndex++;
				return true;
			} else
				return false;
		}
		void IEnumerator.Reset() {
			currentIndex = -1;
		}
		#endregion
		#region IEnumerable Members
		IEnumerator IEnumerable.GetEnumerator() {
			// A fresh manager gives each enumeration its own index over the shared collection, so
			// nested or repeated loops don't interfere.
			return new AutoFormatManager();
		}
		#endregion
	}
}
