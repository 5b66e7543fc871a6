/*
 * Three ways to treat existing columns: Remove, Skip or Cancel, with Remove as zero.
 */
namespace DevExpress.Web.ASPxGrid {
	public enum ProcessExistingColumns {
		Remove,
		Skip,
		Cancel
	}
}
