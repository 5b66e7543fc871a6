/*
 * Lets an appearance ask its owner whether it is still loading.
 */
namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils {
	public interface IAppearanceOwner {
		bool IsLoading { get; }
	}
}
