/*
 * A navigator bar used inside the grid. It keeps the owning grid, an item and a render id passed
 * to its constructor. It overrides the base navigator's hooks so that buttons and status sections
 * are built as grid cells, image and script paths come from the grid, and focusing follows the
 * constructor flag.
 */
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls;
namespace DevExpress.Web.ASPxGrid
{
	internal class ASPxGridDataNavigator : DevExpress.Web.ASPxDataControls.ASPxDataNavigator {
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
		protected override bool CanFocus() {
			return canFocus;
		}
		protected override ASPxBarButtonCell CreateButtonTemplateContainer(ASPxDataControls.BarButtonType buttonType,string imageUrl,string text,Unit width,Unit height, int buttonIndex) { 
			// Page-index buttons get a multi-button cell tied to this navigator. Every other
			// button type gets a grid cell that carries the owner and item.
			if(buttonType == ASPxDataControls.BarButtonType.PageIndexes)
				return new ASPxBarMultiButtonCell(this,null,buttonType,imageUrl,text,width,height,buttonIndex);
			else
				return new ASPxGridBarBtnCell(owner, item, buttonType, imageUrl, text, width, height);
		}
		protected override ASPxDataControls.ASPxBarStatusSectionCell CreateStatusSectionTemplateContainer(ASPxDataControls.BarStatusSectionType statusSectionType,string text,Unit width,Unit height) { 
			return new ASPxGridStatusBarSectionCell(owner, item, statusSectionType, text, width, height); 
		}
		/// <summary>
		/// The render id is the bar id given at construction, while every instance reports the same
		/// script id.
		/// </summary>
		protected override string GetRenderID() { return barId; }
		protected override string GetScriptID() { return "bar";}
		protected override string GetVirtualImageFilesPath() { return owner.GetVirtualImageFilesPathCore(); }
		protected override string GetVirtualScriptFilesPath() { return owner.GetVirtualScriptFilesPathCore(); }
		protected override void LookAndFeelChanged() { }
		public override void DataBind() {
			DataBindInternal(false);
		}
	}
}
