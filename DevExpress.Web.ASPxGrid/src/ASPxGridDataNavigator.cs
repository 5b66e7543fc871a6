/*
 * Serves as the navigator bar embedded in an ASPxGrid, passing identity, resource paths,
 * visibility and look-and-feel questions to the grid that owns it. The grid builds it with its
 * item, a render ID and a focus flag. The bar then fills its buttons and status sections with
 * cells bound to that same grid and item.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.ComponentModel;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxGrid {
	[ToolboxItem(false)]
	internal class ASPxGridDataNavigator : ASPxDataNavigator {
		ASPxGridItem item;
		ASPxGrid owner;
		string barId;
		bool canFocus = true;

		internal ASPxGridDataNavigator(ASPxGrid owner, ASPxGridItem item, string barId, bool canFocus) : base(false) {
			this.owner = owner;
			this.item = item;
			this.barId = barId;
			this.canFocus = canFocus;
		}
		/// <summary>
		/// Returns the flag passed to the constructor; the field's true initializer is always
		/// overwritten there.
		/// </summary>
		protected override bool CanFocus() {
			return canFocus;
		}
		protected override ASPxBarButtonCell CreateButtonTemplateContainer(BarButtonType buttonType, string imageUrl, string text, Unit width, Unit height, int buttonIndex) {
			// Page-index buttons get the base library's multi-button cell with no table row; every
			// other button type gets a grid-specific cell tied to the owner and item.
			if(buttonType == BarButtonType.PageIndexes)
				return new ASPxBarMultiButtonCell(this, (ASPxTableRow)null, buttonType, imageUrl, text, width, height, buttonIndex);
			return new ASPxGridBarBtnCell(owner, item, buttonType, imageUrl, text, width, height);
		}
		protected override ASPxBarStatusSectionCell CreateStatusSectionTemplateContainer(BarStatusSectionType statusSectionType, string text, Unit width, Unit height) {
			return new ASPxGridStatusBarSectionCell(owner, item, statusSectionType, text, width, height);
		}
		protected override string GetRenderID() {
			// Each bar renders under the caller-supplied ID, while the script ID below is the same
			// fixed name for all bars.
			return barId;
		}
		protected override string GetScriptID() {
			return "bar";
		}
		protected override string GetVirtualImageFilesPath() {
			return owner.GetVirtualImageFilesPathCore();
		}
		protected override string GetVirtualScriptFilesPath() {
			return owner.GetVirtualScriptFilesPathCore();
		}
		public override bool IsVisible() {
			// The bar has no visibility of its own: it is visible exactly when its owning grid is.
			return Utils.IsVisible(owner);
		}
		protected override void LookAndFeelChanged() {
		}
		public override void DataBind() {
			// Binds through the internal routine with false for every call.
			DataBindInternal(false);
		}
		protected override ASPxLookAndFeelController GetLookAndFeelController() {
			// Reads the controller through the interface; a null owner yields null instead of
			// throwing.
			ILookAndFeelOwner lookAndFeelOwner = owner;
			if(lookAndFeelOwner == null) return null;
			return lookAndFeelOwner.GetLookAndFeelController();
		}
		protected override LookAndFeel GetParentLookAndFeel() {
			if(owner == null) return null;
			return owner.LookAndFeel;
		}
	}
}
