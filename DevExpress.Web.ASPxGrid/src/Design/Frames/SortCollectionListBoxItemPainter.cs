/*
 * Paints list box items with a sort button at their right edge. The button reads Asc, Desc or
 * None, and for the first two it also shows an arrow icon. A caller hands each item's order to
 * PaintEx, which keeps it in a field only while the base Paint runs, and the drawing overrides
 * read that field. The button rectangle is built from the owner's item rectangle and a size that
 * is computed once and cached. The text area is narrowed by that width, so the label and the
 * button never overlap.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Controls;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Design.Frames;

namespace DevExpress.Web.ASPxGrid.Design.Frames {
	public class SortCollectionListBoxItemPainter : CollectionListBoxItemPainter {
		static Icon ascendingIcon;
		static Icon descendingIcon;

		/// <summary>
		/// Both icons are loaded once, from resources embedded in this assembly, and every painter
		/// instance shares them.
		/// </summary>
		static SortCollectionListBoxItemPainter() {
			ascendingIcon = ImageHelper.CreateIconFromResources(
				"DevExpress.Web.ASPxGrid.ASPxGridDesigner.Images.SortAsc.ico", 
				typeof(SortCollectionListBoxItemPainter).Assembly
				);
			descendingIcon = ImageHelper.CreateIconFromResources(
				"DevExpress.Web.ASPxGrid.ASPxGridDesigner.Images.SortDesc.ico", 
				typeof(SortCollectionListBoxItemPainter).Assembly
				);
		}

		#region Properties		
		public static Icon AscendingIcon { get { return ascendingIcon; } }
		public static Icon DescendingIcon { get { return descendingIcon; } }
		#endregion

		public SortCollectionListBoxItemPainter(ListBox owner) : base(owner) {}

		bool fShowSortButtons = true;
		Size fSortButtonSizeCache = Size.Empty;
		SortingOrder fItemSortOrder = SortingOrder.None;
		
		/// <summary>
		/// The order is reset to None after painting, so a plain Paint call draws the None label
		/// with no arrow.
		/// </summary>
		public void PaintEx(ListBox control, DrawItemEventArgs data, DrawItemState state, SortingOrder sortOrder) {
			fItemSortOrder = sortOrder;
			Paint(control, data, state);
			fItemSortOrder = SortingOrder.None;
		}

		/// <summary>
		/// A negative index gives an empty rectangle. Otherwise the result has the item's top edge
		/// and sits flush with its right edge: an item spanning X 0 to 200 with a 60-wide button
		/// gives X 140.
		/// </summary>
		public Rectangle GetSortButtonBounds(int index) {
			if(index < 0)
				return Rectangle.Empty;
			Rectangle r = Owner.GetItemRectangle(index);
			r.X = r.Right - SortButtonSize.Width;
			r.Size = SortButtonSize;
			return r;
		}
		protected override void DrawItem() {
			base.DrawItem();
			DrawSortButton();
		}
		protected override Rectangle GetTextRect() {
			Rectangle r = base.GetTextRect();
			if(ShowSortButtons) {
				r.Width = r.Width - SortButtonBounds.Width;
			}
			return r;
		}
		protected virtual void DrawSortButton() {
			this.DrawButton(SortOrderText, SortButtonBounds, !IsDisabled, IsChecked, Owner.Font, SystemBrushes.ControlText, SortArrowSize.Width, 0, StringAlignment.Near, StringAlignment.Center);
			DrawSortArrow();
		}
		void DrawSortArrow() {
			if(fItemSortOrder == SortingOrder.None) return;
			int imageX = SortButtonBounds.Left + SystemInformation.Border3DSize.Width;
			// Centers the arrow vertically: a 20-high button at Top 32 with a 16-high arrow gives
			// imageY = 32 + 2 = 34.
			int imageY = SortButtonBounds.Top + (SortButtonBounds.Height - SortArrowSize.Height) / 2;
			if(fItemSortOrder == SortingOrder.Ascending) {
				Canvas.DrawIcon(AscendingIcon, imageX, imageY);
			} else {
				Canvas.DrawIcon(DescendingIcon, imageX, imageY);
			}
		}

		#region Properties
		bool ShowSortButtons {
			get { return fShowSortButtons; }
			set {
				if(fShowSortButtons == value) return;
				fShowSortButtons = value;
				if(Owner != null)
					Owner.Invalidate();
			}
		}
		Size SortButtonSize {
			get {
				// An empty 0-by-0 size marks the value as not yet computed. It is derived once
				// from all three labels and widened by the arrow width, so every item's button has
				// the same size.
				if(fSortButtonSizeCache.IsEmpty) {
					fSortButtonSizeCache = GetMinButtonSize(new string[] { GetSortOrderString(SortingOrder.Ascending), GetSortOrderString(SortingOrder.Descending), GetSortOrderString(SortingOrder.None) });
					fSortButtonSizeCache.Width += SortArrowSize.Width;
				}
				return fSortButtonSizeCache;
			}
		}
		Rectangle SortButtonBounds { get { return GetSortButtonBounds(ItemIndex); } }
		/// <summary>
		/// Takes the larger dimension of the two icons, so either arrow fits the space reserved for
		/// it.
		/// </summary>
		static Size SortArrowSize {
			get {
				return new Size(Math.Max(AscendingIcon.Width, DescendingIcon.Width),
					Math.Max(AscendingIcon.Height, DescendingIcon.Height));
			}
		}
		static string GetSortOrderString(SortingOrder value) {
			if(value == SortingOrder.Ascending) return "Asc";
			if(value == SortingOrder.Descending) return "Desc";
			return "None";
		}
		string SortOrderText {		
			get { return GetSortOrderString(fItemSortOrder); }
		}
		#endregion
	}
}
