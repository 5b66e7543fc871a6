/*
 * A caption label followed by a sunken horizontal line that runs from just after the caption to
 * the control's right edge. The line's position and width are computed from the caption label's
 * right edge. That layout is recalculated when the caption changes, when the control scales, and
 * (for width only) when it resizes.
 */
namespace DevExpress.Web.ASPxDataControls.Design.UIControls {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	[ToolboxItem(false)]
	public class Bevel : System.Windows.Forms.UserControl {
		private System.Windows.Forms.Label lCaption;
		private System.Windows.Forms.Label lBevelProperties;
		/// <summary>
		/// Gap in pixels between the end of the caption and the start of the line.
		/// </summary>
		private const int Space = 5;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Bevel() {
			// required for Windows.Forms Designer support
			InitializeComponent();
		}

		#region Dispose and Clean-up
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		protected override void ScaleCore(float dx, float dy) {
			base.ScaleCore(dx, dy);
			// Scaling changes the caption's size and the control's width, so both the line's
			// position and its width are recalculated. The work is done between SuspendLayout and
			// ResumeLayout so the two changes are laid out together.
			this.SuspendLayout();
			ReDrawLine();
			this.ResumeLayout();
		}
		private int GetCaptionWidth() {
			// The caption label auto-sizes, so its right edge moves whenever its text or font
			// changes.
			return lCaption.Right;
		}
		private void ReLocateLine() {
			// The line starts Space pixels after the caption. With the designer values, caption
			// Right 43 gives X = 48.
			this.lBevelProperties.Location = new System.Drawing.Point(this.GetCaptionWidth()+Bevel.Space, this.lBevelProperties.Location.Y);
		}
		private void ReSizeLine() {
			// Width is Width minus the caption's right edge minus Space, so the line's right edge
			// lands exactly on the control's width. For example, 184 - 43 - 5 = 136, and 48 + 136
			// = 184.
			this.lBevelProperties.Size = new System.Drawing.Size(this.Width - this.GetCaptionWidth() - Bevel.Space, this.lBevelProperties.Size.Height);
		}
		private void ReDrawLine() {
			this.ReLocateLine();
			this.ReSizeLine();
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.lCaption = new System.Windows.Forms.Label();
			this.lBevelProperties = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lCaption
			// 
			this.lCaption.AutoSize = true;
			this.lCaption.Name = "lCaption";
			this.lCaption.Size = new System.Drawing.Size(43, 13);
			this.lCaption.TabIndex = 0;
			this.lCaption.Text = "Caption";
			this.lCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lBevelProperties
			// 
			this.lBevelProperties.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lBevelProperties.Location = new System.Drawing.Point(48, 5);
			this.lBevelProperties.Name = "lBevelProperties";
			this.lBevelProperties.Size = new System.Drawing.Size(128, 2);
			this.lBevelProperties.TabIndex = 8;
			// 
			// Bevel
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lBevelProperties,
																		  this.lCaption});
			this.Name = "Bevel";
			this.Size = new System.Drawing.Size(184, 16);
			this.Resize += new System.EventHandler(this.Bevel_Resize);
			this.ResumeLayout(false);
		}
		#endregion

		private void Bevel_Resize(object sender, System.EventArgs e) {
			// A resize does not move the caption, so only the line's width has to be recalculated.
			this.ReSizeLine();
		}
		public string Caption {
			get { return lCaption.Text; }
			set {
				if(lCaption.Text == value)
					return;
				lCaption.Text = value;
				// A new caption changes the label's right edge, so both the line's start and its
				// width are recalculated.
				this.ReDrawLine();
			}
		}
	}
}
