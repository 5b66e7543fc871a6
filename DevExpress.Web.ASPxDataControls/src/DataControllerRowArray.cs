/*
 * An ArrayList with a typed indexer that casts each stored item to DataControllerRow. Add is
 * inherited unchanged, so it still accepts any object.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System;
	using System.Collections;
	using System.ComponentModel;

	internal class DataControllerRowArray : ArrayList {
		public new DataControllerRow this[int index] {
			// Reading an item that is not a DataControllerRow throws InvalidCastException here.
			get { return (DataControllerRow)base[index]; }
			set { base[index] = value; }
		}

	}
}
