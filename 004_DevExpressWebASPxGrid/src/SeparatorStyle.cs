namespace DevExpress.Web.ASPxGrid {
	/// <summary>
	/// Specifies the separator style.
	/// </summary>
	public enum SeparatorStyle {
		/// <summary>
		/// A separator is displayed in a light and dark blue combination (the default for an IE 5.0 browser).
		/// </summary>
		Browser,
		/// <summary>
		/// A separator is displayed in a style indistinguishable from the object's background.
		/// </summary>
		None,
		/// <summary>
		/// A separator is displayed in a sunken style (Windows XP).
		/// </summary>
		WinXP
	}
}
