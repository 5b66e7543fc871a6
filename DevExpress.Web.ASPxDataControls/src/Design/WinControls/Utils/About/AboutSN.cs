/*
 * Shows a fixed-size modal About dialog. The static Show overloads build the title from a caller
 * string plus the version of a given type's assembly. When product codes are given, they look up a
 * serial through Utility.Get before opening the form. The constructor picks one of three modes
 * from the serial text: it shows the serial, it hides the serial box for the "free" marker, or,
 * for an empty value, the Paint handler draws an evaluation notice in its place. Painting draws a
 * gradient background, the logo and a shadowed title whose font shrinks until it fits, and the two
 * link labels open their targets through the shell.
 */
namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.About
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Resources;
	using System.Diagnostics;
	using System.Reflection;

	/// <summary>
	/// Summary description for the About form.
	/// </summary>
	/// 
	public class AboutSN : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label label1, label2, label3, label4, label5;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.LinkLabel linkLabel1, linkLabel2;
		private System.Windows.Forms.PictureBox pictureBox1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Gradient stops: indexes 0 and 1 colour the button, 3 and 0 the background, and 2 fills
		/// the serial box.
		/// </summary>
		private Color[] colors = new Color[]{Color.White, Color.DeepSkyBlue, Color.FromArgb(213, 236, 255), Color.FromArgb(170, 214, 253)};
		private Image backgroundImage;
		private string text;
		private string demo = "Unregistered evaluation copy";
		private SolidBrush textBrush = new SolidBrush(Color.FromArgb(167, 19, 2));
		Font font1, font2;
		Brush backBrush, buttonBrush;
		bool IsDemo, IsFree;
		int fontSize = 12;

		/// <summary>
		/// Passes the "free" marker, so neither the serial box nor the evaluation notice appears.
		/// </summary>
		public static void Show(string title, Type t)
		{
			AboutSN aboutSN = new AboutSN(title + " " + GetVersion(t), "free");
			aboutSN.ShowDialog();
			aboutSN.Dispose();
		}
		static string GetVersion(Type t)
		{
			string ver = "";
			string s = t.Assembly.ToString();
			if (s.IndexOf("Version=") != -1) 
			{
				s = s.Substring(s.IndexOf("Version=") + 8);
				if (s.IndexOf(", ") != -1)
				{
					s = s.Substring(0, s.IndexOf(", "));
				}
				ver = s;
			}
			return ver;
		}
		public static void Show(string title, Type t, int[] productCode)
		{
			string sn="Unknown";
			// Utility.Get returns an empty string when no stored serial passes the check for any
			// code, and the dialog then opens in evaluation mode.
			sn=Utility.Get(productCode) ;
			Show(title, sn, t);
		}
		/// <summary>
		/// The stage picks the licence line: a trial shows the evaluation notice, a registered copy
		/// the serial stored for the kind's codes (no line when none is stored), a beta no line.
		/// </summary>
		public static void Show(string title, Type t, ProductKind kind, ProductInfoStage stage)
		{
			string sn = stage == ProductInfoStage.Trial ? "" : "free";
			if(stage == ProductInfoStage.Registered && Utility.GetProductCodes(kind) != null)
			{
				sn = Utility.Get(Utility.GetProductCodes(kind));
				if(sn == "") sn = "free";
			}
			Show(title, sn, t);
		}
		static void Show(string title, string sn, Type t)
		{
			AboutSN aboutSN = new AboutSN(title + " " + GetVersion(t), sn);
			aboutSN.ShowDialog();
			aboutSN.Dispose();
		}
		public AboutSN(string productInfo, string sn) : this(productInfo, sn, DateTime.Now.Year)
		{
		}
		public AboutSN(string productInfo, string sn, int year)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			text = productInfo;
			textBox1.Text = sn;
			// Null or empty means no registered serial, and "free" is a separate marker; in both
			// cases the serial box and its "s/n:" label are hidden.
			IsDemo = (sn == null || sn == "");
			IsFree = (sn == "free");

			textBox1.Visible = !IsDemo && !IsFree;
			label1.Visible = !IsDemo && !IsFree;

			textBox1.BackColor = colors[2];
			if( year < 2002)
			{
				year = 2002;
			}
			label5.Text = "Copyright © 2000-" + year.ToString() + " Contoso Ltd. ALL RIGHTS RESERVED.";
			// Any failure to load the logo resource is ignored, and backgroundImage stays null.
			try
			{
				backgroundImage = Image.FromStream(Assembly.GetExecutingAssembly().
					GetManifestResourceStream("DevExpress.Web.ASPxDataControls.ASPxDataControlsDesigner.Utils.DevExpressUtils.logo.gif"));
			}
			catch
			{
			}
			// The brushes are created lazily on the first paint, when the button and client bounds
			// are final.
			backBrush = buttonBrush = null;
			// Enter and Esc both close the dialog through the single button, whose DialogResult is
			// OK.
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnOk;
			btnOk.ForeColor = Color.FromArgb(26, 39, 99);
			// Font creation failures are ignored; if font1 stays null, painting skips the title
			// text.
			try 
			{
				label3.Font = 
					label4.Font =
					linkLabel1.Font = linkLabel2.Font = 
					new Font("Microsoft Sans Serif", 8);
				btnOk.Font = new Font("Arial", 9, FontStyle.Bold);
				font1 = SetFont(fontSize);
				font2 = new Font("Times New Roman", 11, FontStyle.Bold);
				label5.Font = new Font("Arial", 7, FontStyle.Bold);
			}
			catch
			{
			}
			// Moves the picture box to the same offset where Paint draws the background image and
			// sizes it to its own image.
			pictureBox1.Location = new Point(5, 5);
			pictureBox1.Size = pictureBox1.Image.Size;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			if(disposing)
			{
				textBrush.Dispose();
				if(backBrush != null) backBrush.Dispose();
				if(buttonBrush != null) buttonBrush.Dispose();
				if(font1 != null) font1.Dispose();
				if(font2 != null) font2.Dispose();
				if(backgroundImage != null) backgroundImage.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AboutSN));
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.btnOk = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.linkLabel2 = new System.Windows.Forms.LinkLabel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(184, 36);
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new System.Drawing.Size(220, 20);
			this.textBox1.TabIndex = 0;
			this.textBox1.Text = "";
			this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(156, 36);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(24, 20);
			this.label1.TabIndex = 1;
			this.label1.Text = "s/n:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label2.Location = new System.Drawing.Point(8, 104);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(396, 2);
			this.label2.TabIndex = 2;
			// 
			// btnOk
			// 
			this.btnOk.BackColor = System.Drawing.Color.Transparent;
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnOk.Location = new System.Drawing.Point(316, 124);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(87, 27);
			this.btnOk.TabIndex = 3;
			this.btnOk.Text = "&Ok";
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(156, 64);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(244, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Visit us online at: ";
			this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(8, 112);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(308, 40);
			this.label4.TabIndex = 5;
			this.label4.Text = "If you have any questions regarding this product use, please feel free to contact us at:";
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(8, 84);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(396, 16);
			this.label5.TabIndex = 8;
			this.label5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// linkLabel1
			// 
			this.linkLabel1.BackColor = System.Drawing.Color.Transparent;
			this.linkLabel1.Location = new System.Drawing.Point(260, 60);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(144, 20);
			this.linkLabel1.TabIndex = 1;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "www.devexpress.com";
			this.linkLabel1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			this.linkLabel1.MouseEnter += new System.EventHandler(this.linkLabel_MouseEnter);
			this.linkLabel1.MouseLeave += new System.EventHandler(this.linkLabel_MouseLeave);
			// 
			// linkLabel2
			// 
			this.linkLabel2.BackColor = System.Drawing.Color.Transparent;
			this.linkLabel2.Location = new System.Drawing.Point(128, 132);
			this.linkLabel2.Name = "linkLabel2";
			this.linkLabel2.Size = new System.Drawing.Size(196, 20);
			this.linkLabel2.TabIndex = 2;
			this.linkLabel2.TabStop = true;
			this.linkLabel2.Text = "support@velvatra.com";
			this.linkLabel2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
			this.linkLabel2.MouseEnter += new System.EventHandler(this.linkLabel_MouseEnter);
			this.linkLabel2.MouseLeave += new System.EventHandler(this.linkLabel_MouseLeave);
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(8, 4);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(68, 32);
			this.pictureBox1.TabIndex = 6;
			this.pictureBox1.TabStop = false;
			// 
			// AboutSN
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(410, 158);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.label2,
																		  this.label5,
																		  this.linkLabel1,
																		  this.btnOk,
																		  this.linkLabel2,
																		  this.label4,
																		  this.label3,
																		  this.textBox1,
																		  this.label1,
																		  this.pictureBox1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutSN";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "About";
			this.TopMost = true;
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmAboutSN_Paint);
			this.ResumeLayout(false);

		}
		#endregion
		private Font SetFont(int fontSize)
		{
			return new Font("Arial", fontSize, FontStyle.Bold);
		}
		/// <summary>
		/// The button is transparent, so its gradient is painted onto the form under it; the title
		/// is centred across the s/n label plus the serial box, 24 + 220 = 244 pixels with the
		/// designer sizes.
		/// </summary>
		void frmAboutSN_Paint(object sender, PaintEventArgs e)
		{
			int x = label1.Left;
			int w = label1.Width + textBox1.Width;
			if(buttonBrush == null)
				buttonBrush = new LinearGradientBrush(btnOk.Bounds, colors[0], colors[1], 90);
			if(backBrush == null)
				backBrush = new LinearGradientBrush(this.ClientRectangle, colors[3], colors[0], 90);
			e.Graphics.FillRectangle(backBrush, this.ClientRectangle);
			if(backgroundImage != null)
				e.Graphics.DrawImageUnscaled(backgroundImage, 5, 5);
			e.Graphics.FillRectangle(buttonBrush, btnOk.Bounds);
			// Without a title font, only the background, logo and button gradient are drawn.
			if(font1 == null) return;
			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Center;
			format.FormatFlags |= StringFormatFlags.NoWrap;
			format.Trimming = StringTrimming.EllipsisCharacter;

			// Shrinks the title one point at a time, e.g. from 12 to 11, 10 and so on, but never
			// below 8; text that is still too wide is cut off with an ellipsis. Because fontSize
			// and font1 are fields, the reduced size carries over to later repaints.
			while(e.Graphics.MeasureString(text, font1).Width > w && fontSize > 8)
			{
				Font oldFont = font1;
				font1 = SetFont(--fontSize);
				oldFont.Dispose();
			}
			// A white copy drawn one pixel right and down gives the coloured text a shadow.
			e.Graphics.DrawString(text, font1, Brushes.White, new Rectangle(x + 1, 11, w + 1, 41), format);
			e.Graphics.DrawString(text, font1, textBrush, new Rectangle(x, 10, w, 40), format);
			// The notice takes the place of the hidden label and serial box and is framed with a
			// black rectangle.
			if(IsDemo && !IsFree)
			{
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Center;
				e.Graphics.DrawString(demo, font2, textBrush,
					new Rectangle(x,
					label1.Top, w, label1.Height), format);
				e.Graphics.DrawRectangle(Pens.Black, x, label1.Top, w, label1.Height);
			}
			format.Dispose();
		}
		/// <summary>
		/// Hovering makes the link brighter and bold, and MouseLeave restores plain blue and normal
		/// weight; font failures are ignored in both handlers.
		/// </summary>
		void linkLabel_MouseEnter(object sender, EventArgs e)
		{
			LinkLabel c = sender as LinkLabel;
			c.LinkColor = Color.FromArgb(100, 100, 255);
			try
			{
				c.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Bold);
			}
			catch
			{
			}
		}
		void linkLabel_MouseLeave(object sender, EventArgs e)
		{
			LinkLabel c = sender as LinkLabel;
			c.LinkColor = Color.FromArgb(0, 0, 255);
			try
			{
				c.Font = new Font("Microsoft Sans Serif", 8);
			}
			catch
			{
			}
		}
		/// <summary>
		/// Marks the link visited and then opens the target with the shell's Open verb, so a web
		/// address goes to the default browser and a mailto address to the default mail client.
		/// </summary>
		void linkClicked(LinkLabel llb, string task)
		{
			llb.LinkVisited = true;
			Process p = new Process();
			p.StartInfo.FileName = task;
			p.StartInfo.Verb = "Open";
			p.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
			p.Start();
			p.Dispose();
		}

		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			linkClicked(sender as LinkLabel, "http://www.devexpress.com");
		}

		private void linkLabel2_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			linkClicked(sender as LinkLabel, "mailto:support@velvatra.com");
		}
	}
}
