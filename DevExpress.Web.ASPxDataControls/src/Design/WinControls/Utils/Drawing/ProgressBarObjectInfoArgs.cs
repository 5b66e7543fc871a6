/*
 * Holds the settings ProgressBarObjectPainter reads to draw a bar: fill fraction, orientation,
 * solid or block ("broken") style, draw direction, whether to paint the background, and the two
 * gradient colours. Assign copies these between instances so a prepared set of arguments can be
 * reused.
 */
using System.Drawing;
namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Drawing {
	public class ProgressBarObjectInfoArgs : StyleObjectInfoArgs {
		private bool isVertical, isBroken, reverseDraw, fillBackground;
		private Color startColor, endColor;
		private float percent;
		/// <summary>
		/// Defaults give a full, horizontal, solid bar with background fill, in a single highlight
		/// colour.
		/// </summary>
		public ProgressBarObjectInfoArgs(AppearanceObject style) {
			SetAppearance(style);
			percent = 1f;
			isVertical = false;
			isBroken = false;
			reverseDraw = false;
			fillBackground = true;
			startColor = endColor = SystemColors.Highlight;
		}
		public override void Assign(ObjectInfoArgs info) {
			base.Assign(info);
			ProgressBarObjectInfoArgs args = info as ProgressBarObjectInfoArgs;
			// When the source is a plain ObjectInfoArgs, only the base state is copied and the
			// progress fields keep their current values.
			if(args == null) return;
			isVertical = args.isVertical;
			isBroken = args.isBroken;
			reverseDraw = args.reverseDraw;
			fillBackground = args.fillBackground;
			startColor = args.startColor;
			endColor = args.endColor;
			percent = args.percent;
		}
		public virtual float Percent { get { return percent; } set { percent = value; } }
		public virtual bool IsVertical { get { return isVertical; } set { isVertical = value; } }
		public virtual bool IsBroken { get { return isBroken; } set { isBroken = value; } }
		public virtual bool ReverseDraw { get { return reverseDraw; } set { reverseDraw = value; } }
		public virtual bool FillBackground { get { return fillBackground; } set { fillBackground = value; } }
		public virtual Color StartColor { get { return startColor; } set { startColor = value; } }
		public virtual Color EndColor { get { return endColor; } set { endColor = value; } }
	}
}
