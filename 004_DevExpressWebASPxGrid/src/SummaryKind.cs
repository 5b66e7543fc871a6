namespace DevExpress.Web.ASPxGrid {
	/// <summary>
	/// Specifies the kin of summary item.
	/// </summary>
	public enum SummaryKind {
		/// <summary>
		/// Specifies the summary is calculated for all of the underlying data.
		/// </summary>
		TotalSummary,
		/// <summary>
		/// Specifies the summary is calculated for each group of data.
		/// </summary>
		GroupSummary,
	}
}
