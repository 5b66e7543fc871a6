/*
 * Creates a style filter from its filter-type enum value by looking up a class in a fixed array
 * and constructing it with its parameterless constructor.
 */
using DevExpress.Web.ASPxDataControls.Internal;
using System;
using System.Web.UI;

namespace DevExpress.Web.ASPxDataControls.Internal {
	public class LookAndFeelStyleFilterManager {
		/// <summary>
		/// The enum's integer value is used as the index, so this order must match the order of
		/// LookAndFeelStyleFilterType's values.
		/// </summary>
		private static System.Type[] filterDefaultClass = new System.Type[]{
			typeof(LookAndFeelStyleGradientFilter),
			typeof(LookAndFeelStyleAlphaFilter),
			typeof(LookAndFeelStyleShadowFilter),
			typeof(LookAndFeelStyleBlurFilter),
			typeof(LookAndFeelStyleGlowFilter)
		};
		private static Type GetDefaultClass(LookAndFeelStyleFilterType filterType) {
			// A filter type whose integer value lies outside the array throws
			// IndexOutOfRangeException.
			return filterDefaultClass[(int)filterType];
		}
		public static LookAndFeelStyleFilter CreateFilter(LookAndFeelStyleFilterType filterType) {
			return (LookAndFeelStyleFilter)Activator.CreateInstance(GetDefaultClass(filterType));
		}
	}
}
