/*
 * Parity values; the zero default is Undefined, which is neither Even nor Odd.
 */
namespace DevExpress.Web.ASPxGrid {
	public enum EvenOdd {
		Undefined,
		Even,
		Odd
	}
}
