/*
 * Wraps a private ArrayList of Row objects for a grid. Reading, enumeration and lookup are public,
 * while adding and removing rows is internal to the assembly.
 */
namespace DevExpress.Web.ASPxGrid {
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Collections;
	using System.ComponentModel;

	using DevExpress.Web.ASPxGrid.Internal;

	public class RowCollection: ICollection {
		ASPxGrid owner;

		[Description("Provides indexed access to rows by their indexes.")]
		public Row this[int index] {
			get { return rows[index]; }
		}
		[Description("Gets the number of rows in the RowCollection.")]
		public int Count { get { return rows.Count; } }
		[Description("Gets a value indicating whether access to the RowCollection is synchronized (thread-safe).")]
		public bool IsSynchronized { get { return rows.IsSynchronized; } }
		/// <summary>
		/// Returns the collection itself, while IsSynchronized reports the inner list's state.
		/// </summary>
		[Description("Gets an object that can be used to synchronize access to the row collection.")]
		public object SyncRoot { get { return this; } }
		RowArray rows = new RowArray();
		internal RowCollection(ASPxGrid owner) {
			this.owner = owner;
		}
		/// <summary>
		/// Writes rows into array starting at index and moving forward one slot per row.
		/// array.SetValue throws if the array is too short.
		/// </summary>
		public void CopyTo(Array array, int index) {
			IEnumerator e = GetEnumerator();
			while(e.MoveNext()) {
				array.SetValue(e.Current, index++);
			}
		}
		public IEnumerator GetEnumerator() {
			return rows.GetEnumerator();
		}
		/// <summary>
		/// A null row yields -1 without searching.
		/// </summary>
		public int IndexOf(Row row) {
			if(row != null) {
				return rows.IndexOf(row);
			} else {
				return -1;
			}
		}
		internal void Add(Row row) {
			AddAt(-1, row);
		}
		/// <summary>
		/// An index of -1 appends; any other index inserts before the row at that position.
		/// </summary>
		internal void AddAt(int index, Row row) {
			if(index == -1) {
				rows.Add(row);
			} else {
				rows.Insert(index, row);
			}
		}
		/// <summary>
		/// Does nothing when the row is not present.
		/// </summary>
		internal void Remove(Row row) {
			int index = IndexOf(row);
			if(index >= 0) {
				RemoveAt(index);
			}
		}
		/// <summary>
		/// Rejects indexes outside 0 to Count-1 with ArgumentOutOfRangeException before touching
		/// the list.
		/// </summary>
		internal void RemoveAt(int index) {
			if(index < 0 || index >= rows.Count) throw new ArgumentOutOfRangeException();
			rows.RemoveAt(index);
		}
	}
	/// <summary>
	/// An ArrayList whose indexer casts elements to Row; the cast throws for a non-Row element.
	/// </summary>
	internal class RowArray : ArrayList {
		internal new Row this[int index] {
			get { return (Row)base[index]; }
			set { base[index] = value; }
		}
		public RowArray() : base() {}
	}
}
