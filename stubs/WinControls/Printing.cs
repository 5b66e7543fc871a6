// Stands in for IPrintable of the control maker's printing library: PrintHelper (XtraPrinting/PrintHelper.cs) hands a
// control that implements it to the printing library's component link, binding the link by reflection.
namespace DevExpress.Web.ASPxDataControls.Design.WinControls.XtraPrinting {
	public interface IPrintable {
	}
}
