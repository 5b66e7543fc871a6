/*
 * Stands in for two helpers of the maker's WinForms utility library: loading images and icons
 * embedded in an assembly, and the highlight colour of flat (Office XP style) list items.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;

namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Controls {
	public class ImageHelper {
		/// <summary>
		/// The image under that manifest name, or null when the assembly has no such resource.
		/// </summary>
		public static Image CreateImageFromResources(string name, Assembly asm) {
			Stream stream = asm.GetManifestResourceStream(name);
			return stream == null ? null : Image.FromStream(stream);
		}
		public static Icon CreateIconFromResources(string name, Assembly asm) {
			Stream stream = asm.GetManifestResourceStream(name);
			return stream == null ? null : new Icon(stream);
		}
	}
}

namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils {
	public class ColorUtils {
		/// <summary>
		/// The system highlight colour washed out with 70 per cent of the window colour.
		/// </summary>
		public static Color FlatBarItemHighLightBackColor {
			get {
				Color highlight = SystemColors.Highlight, window = SystemColors.Window;
				return Color.FromArgb((highlight.R * 3 + window.R * 7) / 10, (highlight.G * 3 + window.G * 7) / 10, (highlight.B * 3 + window.B * 7) / 10);
			}
		}
	}
}
