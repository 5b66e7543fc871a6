/*
 * Lines between buttons set as Default, Visible or Hidden, with Default as zero.
 */
namespace DevExpress.Web.ASPxGrid {
	public enum GridLinesBetweenButtons { Default, Visible, Hidden }
}
