/*
 * Holds the pixel measurements of a note panel and adds them up into total border sizes. The frame
 * width is fixed by the constructor; every other value starts at zero until set.
 */
namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Frames
{
	internal class NotePanelSizes
	{
		int width;
		int textHeight;
		int captionBorderHeight;
		int captionBorderWidth;
		int substrateBorderHeight;
		int substrateBorderWidth;

		public NotePanelSizes(int width)
		{
			this.width = width;
			textHeight = captionBorderHeight = captionBorderWidth = substrateBorderHeight = substrateBorderWidth = 0;
		}
		/// <summary>
		/// Not part of either border total.
		/// </summary>
		public int TextHeight{
			get { return textHeight; }
			set { textHeight = value; }
		}
		public int CaptionBorderHeight{
			get { return captionBorderHeight; }
			set { captionBorderHeight = value; }
		}
		public int CaptionBorderWidth{
			get { return captionBorderWidth; }
			set { captionBorderWidth = value; }
		}
		public int SubstrateBorderHeight{
			get { return substrateBorderHeight; }
			set { substrateBorderHeight = value; }
		}
		public int SubstrateBorderWidth{
			get { return substrateBorderWidth; }
			set { substrateBorderWidth = value; }
		}

		public int BorderHeight{
			// The frame width counts twice, once per side: with width 2, caption 5 and substrate
			// 3, BorderHeight is 5 + 3 + 4 = 12.
			get { return CaptionBorderHeight + SubstrateBorderHeight + width * 2; }
		}
		public int BorderWidth{
			// Same sum as BorderHeight, using the width parts of the caption and substrate
			// borders.
			get { return CaptionBorderWidth + SubstrateBorderWidth + width * 2; }
		}
	}
}
