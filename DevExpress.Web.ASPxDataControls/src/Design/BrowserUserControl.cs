/*
 * Hosts an embedded browser that either renders a generated sample cell or navigates to the
 * address in NavigateUrl. Preview markup is built by a chain of HtmlTextWriter calls (paragraph,
 * table, row, cell), and BeforeCellGenerate lets subscribers add attributes to the cell before it
 * opens. Setting NavigateUrl navigates at once, waits for loading to finish, hides the nsbanner
 * element and retargets every link. Navigation and refresh do nothing while the control is
 * disabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Web.UI;
using System.Resources;

namespace DevExpress.Web.ASPxDataControls.Design {
	[ToolboxItem(false)]
	public class BrowserUserControl : System.Windows.Forms.UserControl {
		private System.Windows.Forms.GroupBox gbPreview;
		private AxWebBrowser wbPreview;
		private System.Windows.Forms.CheckBox cbApplyLookAndFeelKind;
		private System.Windows.Forms.Panel pnlApplyLookAndFeelKind;
		private System.Windows.Forms.Panel pnlBrowser;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Keys into the component's Events list, so each instance keeps its own handler chains.
		/// </summary>
		private readonly object ApplyLookAndFeelKindChangedEvent = new object();
		private readonly object BeforeCellGenerateEvent = new object();

		private string navigateUrl = String.Empty;

		public string HeaderText {
			get { return gbPreview.Text; }
			set {
				if (gbPreview.Text == value)
					return;
				gbPreview.Text = value;
			}
		}
		public string NavigateUrl {
			get { return  navigateUrl; }
			set {
				if (navigateUrl == value)
					return;
				// Navigation runs only when the address changes; call NavigateUrlGo directly to
				// reload the same address.
				navigateUrl = value;
				NavigateUrlGo();
			}
		}
		/// <summary>
		/// Hiding the Top-docked panel frees its space, and the Fill-docked browser panel takes it
		/// over.
		/// </summary>
		public bool IsNeedCheckBox {
			get { return pnlApplyLookAndFeelKind.Visible; }
			set {
				if (pnlApplyLookAndFeelKind.Visible == value)
					return;
				pnlApplyLookAndFeelKind.Visible = value;
			}
		}
		public bool IsApplyLookAndFeelKind {
			get { return cbApplyLookAndFeelKind.Checked; }
			set { cbApplyLookAndFeelKind.Checked = value; }
		}

		public BrowserUserControl() {
			InitializeComponent();
		}

		protected override void Dispose( bool disposing ) {
			if(disposing) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		protected virtual void OnApplyLookAndFeelKindChanged(object sender, System.EventArgs e) {
			ApplyLookAndFeelKindChangedHandler handler = (ApplyLookAndFeelKindChangedHandler)Events[ApplyLookAndFeelKindChangedEvent];
			if (handler != null) handler(sender, e);
		}
		public event ApplyLookAndFeelKindChangedHandler ApplyLookAndFeelKindChanged {
			add { Events.AddHandler(ApplyLookAndFeelKindChangedEvent, value); }
			remove { Events.RemoveHandler(ApplyLookAndFeelKindChangedEvent, value); }
		}

		protected virtual void OnBeforeCellGenerateChanged(object sender, BeforeCellGenerateEventArgs e) {
			BeforeCellGenerateHandler handler = (BeforeCellGenerateHandler)Events[BeforeCellGenerateEvent];
			if (handler != null) handler(sender, e);
		}
		public event BeforeCellGenerateHandler BeforeCellGenerate {
			add { Events.AddHandler(BeforeCellGenerateEvent, value); }
			remove { Events.RemoveHandler(BeforeCellGenerateEvent, value); }
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BrowserUserControl));
			this.gbPreview = new System.Windows.Forms.GroupBox();
			this.pnlBrowser = new System.Windows.Forms.Panel();
			this.wbPreview = new AxWebBrowser();
			this.pnlApplyLookAndFeelKind = new System.Windows.Forms.Panel();
			this.cbApplyLookAndFeelKind = new System.Windows.Forms.CheckBox();
			this.gbPreview.SuspendLayout();
			this.pnlBrowser.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.wbPreview)).BeginInit();
			this.pnlApplyLookAndFeelKind.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbPreview
			// 
			this.gbPreview.Controls.AddRange(new System.Windows.Forms.Control[] {
																																					this.pnlBrowser,
																																					this.pnlApplyLookAndFeelKind});
			this.gbPreview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbPreview.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.gbPreview.Name = "gbPreview";
			this.gbPreview.Size = new System.Drawing.Size(584, 328);
			this.gbPreview.TabIndex = 3;
			this.gbPreview.TabStop = false;
			this.gbPreview.Text = "StylePreview";
			// 
			// pnlBrowser
			// 
			this.pnlBrowser.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    	this.wbPreview});
			this.pnlBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBrowser.DockPadding.Bottom = 6;
			this.pnlBrowser.DockPadding.Left = 6;
			this.pnlBrowser.DockPadding.Right = 6;
			this.pnlBrowser.Location = new System.Drawing.Point(3, 41);
			this.pnlBrowser.Name = "pnlBrowser";
			this.pnlBrowser.Size = new System.Drawing.Size(578, 284);
			this.pnlBrowser.TabIndex = 4;
			// 
			// wbPreview
			// 
			this.wbPreview.CausesValidation = false;
			this.wbPreview.ContainingControl = this;
			this.wbPreview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wbPreview.Enabled = true;
			this.wbPreview.Location = new System.Drawing.Point(6, 0);
			this.wbPreview.Name = "wbPreview";
			this.wbPreview.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("wbPreview.OcxState")));
			this.wbPreview.Size = new System.Drawing.Size(566, 278);
			this.wbPreview.TabIndex = 1;
			// 
			// pnlApplyLookAndFeelKind
			// 
			this.pnlApplyLookAndFeelKind.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                                     	this.cbApplyLookAndFeelKind});
			this.pnlApplyLookAndFeelKind.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlApplyLookAndFeelKind.DockPadding.Left = 6;
			this.pnlApplyLookAndFeelKind.DockPadding.Right = 6;
			this.pnlApplyLookAndFeelKind.Location = new System.Drawing.Point(3, 17);
			this.pnlApplyLookAndFeelKind.Name = "pnlApplyLookAndFeelKind";
			this.pnlApplyLookAndFeelKind.Size = new System.Drawing.Size(578, 24);
			this.pnlApplyLookAndFeelKind.TabIndex = 3;
			// 
			// cbApplyLookAndFeelKind
			// 
			this.cbApplyLookAndFeelKind.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.cbApplyLookAndFeelKind.Location = new System.Drawing.Point(7, 0);
			this.cbApplyLookAndFeelKind.Name = "cbApplyLookAndFeelKind";
			this.cbApplyLookAndFeelKind.Size = new System.Drawing.Size(152, 24);
			this.cbApplyLookAndFeelKind.TabIndex = 2;
			this.cbApplyLookAndFeelKind.Text = "Apply LookAndFeel Kind";
			this.cbApplyLookAndFeelKind.CheckedChanged += new System.EventHandler(this.cbApplyLookAndFeelKind_CheckedChanged);
			// 
			// BrowserUserControl
			// 
			this.CausesValidation = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																																	this.gbPreview});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.Name = "BrowserUserControl";
			this.Size = new System.Drawing.Size(584, 328);
			this.EnabledChanged += new System.EventHandler(this.BrowserUserControl_EnabledChanged);
			this.gbPreview.ResumeLayout(false);
			this.pnlBrowser.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.wbPreview)).EndInit();
			this.pnlApplyLookAndFeelKind.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// A blank page is loaded first when there is no document yet, because the markup is
		/// written into the current document instead of being navigated to.
		/// </summary>
		public void RefreshBrowser() {
			if (!Enabled)
				return;
			object Empty = null;
			if (wbPreview.Document == null) {
				wbPreview.Navigate("about:Blank", ref Empty, ref Empty, ref Empty, ref Empty);
			}
			SetInnerHtml();
		}

		void SetInnerHtml() {
			wbPreview.SetInnerHtml(GetPreviewHtml());
		}
		public void NavigateUrlGo() {
			if (Enabled) {
				object Empty = null;
				wbPreview.Navigate(NavigateUrl, ref Empty, ref Empty, ref Empty, ref Empty);
				if (WaitForReady()) {
					RemoveTopBlue();
					RedirectLinksToNewBrowser();
				}
			}
		}
		/// <summary>
		/// Sets target to _new on every anchor, so a clicked link opens outside the preview instead
		/// of replacing the page shown there.
		/// </summary>
		void RedirectLinksToNewBrowser() {
			IHTMLDocument2 doc = (IHTMLDocument2)wbPreview.Document;
			IHTMLElementCollection links = doc.GetLinks();
			foreach (object el in links) {
				IHTMLAnchorElement link = el as IHTMLAnchorElement;
				if (link == null) 
					continue;
				DesignUtils.SetComObjectProperty(link, "target", "_new");				
			}
		}
		/// <summary>
		/// Hides the element with id nsbanner by setting its display style to none; pages without
		/// that element are left alone.
		/// </summary>
		void RemoveTopBlue() {
			IHTMLDocument3 doc3 = wbPreview.Document as IHTMLDocument3;
			IHTMLElement element = doc3.getElementById("nsbanner");
			if (element == null)
				return;
			IHTMLStyle style = element.GetStyle();
			DesignUtils.SetComObjectProperty(style, "display", "none");
		}
		/// <summary>
		/// Pumps messages and polls readyState for up to 60 seconds. It returns true as soon as the
		/// document exists and reports complete, and false on timeout. The caller is blocked the
		/// whole time, but the UI stays responsive.
		/// </summary>
		public bool WaitForReady() {
			DateTime start = DateTime.Now;
			while (DateTime.Now - start < TimeSpan.FromSeconds(60)) {
				Application.DoEvents();
				IHTMLDocument2 doc = wbPreview.Document as IHTMLDocument2;
				string readyState = DesignUtils.GetObjectPropertyValue(doc, "readyState") as string;
				if ((doc != null) && (readyState == "complete"))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Returns empty markup while disabled, so the EnabledChanged handler blanks the preview
		/// when the control is disabled.
		/// </summary>
		string GetPreviewHtml() {
            if (!Enabled)
				return "";
			StringWriter previewStringWriter = new StringWriter();
			HtmlTextWriter output = new HtmlTextWriter(previewStringWriter);
			GeneratePreviewHtml(output);
			return output.InnerWriter.ToString();
		}
		private void GeneratePreviewHtml(HtmlTextWriter output) {
			output.AddAttribute(HtmlTextWriterAttribute.Align, "center");
			output.RenderBeginTag(HtmlTextWriterTag.P);
			GeneratePreviewTable(output);
			output.RenderEndTag();
		}
		private void GeneratePreviewTable(HtmlTextWriter output) {
			output.RenderBeginTag(HtmlTextWriterTag.Table);
			GeneratePreviewTableRow(output);
			output.RenderEndTag();
		}
		private void GeneratePreviewTableRow(HtmlTextWriter output) {
			output.RenderBeginTag(HtmlTextWriterTag.Tr);
			GeneratePreviewTableCell(output);
			output.RenderEndTag();
		}
		/// <summary>
		/// The event fires before width and height are queued. HtmlTextWriter applies attributes
		/// added through the event's Writer together with these to the next RenderBeginTag, so they
		/// land on the cell. The result is a centered paragraph holding a one-row table whose 250
		/// by 30 cell reads Sample Text.
		/// </summary>
		private void GeneratePreviewTableCell(HtmlTextWriter output) {
			OnBeforeCellGenerateChanged(this, new BeforeCellGenerateEventArgs(output));
			output.AddAttribute("width", "250");
			output.AddAttribute("height", "30");
			output.RenderBeginTag(HtmlTextWriterTag.Td);
			output.Write("Sample Text");
			output.RenderEndTag();
		}

		/// <summary>
		/// The check box repaints synchronously before the event is raised, so the new state shows
		/// even while handlers are busy.
		/// </summary>
		private void cbApplyLookAndFeelKind_CheckedChanged(object sender, System.EventArgs e) {
			((CheckBox)sender).Invalidate();
			((CheckBox)sender).Update();
			OnApplyLookAndFeelKindChanged(this, e);
		}

		private void BrowserUserControl_EnabledChanged(object sender, EventArgs e) {
			SetInnerHtml();
		}

		private void bBack_Click(object sender, System.EventArgs e) {
			wbPreview.GoBack();
		}

		private void bForward_Click(object sender, System.EventArgs e) {
			wbPreview.GoForward();
		}

	}
	
	/// <summary>
	/// Carries the writer that is about to render the preview cell; anything a handler writes
	/// directly lands before the cell's opening tag.
	/// </summary>
	public class BeforeCellGenerateEventArgs : EventArgs {
		private HtmlTextWriter writer;
		public HtmlTextWriter Writer { get { return writer; } }
		public BeforeCellGenerateEventArgs(HtmlTextWriter writer) {
			this.writer = writer;
		}
	}

	public delegate void ApplyLookAndFeelKindChangedHandler(object sender, EventArgs e);
	public delegate void BeforeCellGenerateHandler(object sender, BeforeCellGenerateEventArgs e);
}
