/*
 * A dialog that hosts a single ASPxFrame of a given type, with OK, Cancel and Apply buttons. To
 * use it, construct it with the frame type, set EditingComponent, call InitFrame, then set
 * EditingValue, which passes the value on to the frame. OK and Cancel close the dialog through
 * their DialogResult. Apply starts disabled until EnableApplyButton(true) is called, and it raises
 * ApplyButtonClick with the form as sender. The caption is copied to the title bar when the form
 * loads.
 */
namespace DevExpress.Web.ASPxDataControls.Design{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Frames;
	using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Design;
	using DevExpress.Web.ASPxDataControls.Design.Helpers;
	using DevExpress.Web.ASPxDataControls.Design.Frames;

	public class WebControlPopupDesignerForm : System.Windows.Forms.Form, IBaseDesignerForm {
		private System.Windows.Forms.Panel pnlButtons;
		private System.Windows.Forms.Button bCancel;
		private System.Windows.Forms.Button bOk;
		private System.Windows.Forms.Button bSave;
		private System.Windows.Forms.Label lBevelButtons;
		private System.Windows.Forms.Panel pnlFrame;
		private ASPxFrame XF;
		private System.ComponentModel.Container components = null;

		private string captionForm = string.Empty;
		private object editingComponent = null;
		private object editingValue = null;

		/// <summary>
		/// Per-instance key objects for storing these handlers in the Events list of the component.
		/// </summary>
		private readonly object ApplyButtonClickEvent = new object( );
		private readonly object OkButtonClickEvent = new object( );

		/// <summary>
		/// This constructor skips InitializeComponent and leaves XF null, so InitFrame, Frame and
		/// EditingValue cannot be used on an instance made this way.
		/// </summary>
		public WebControlPopupDesignerForm() { }

		public WebControlPopupDesignerForm(System.Type frameType) {
			InitializeComponent();
			// as ASPxFrame yields null when frameType is not an ASPxFrame.
			XF = System.Activator.CreateInstance( frameType ) as ASPxFrame;
		}

		/// <summary>
		/// EditingComponent is read here and passed into the frame's init data, so it must be set
		/// before this call; the frame is added to the panel only after it is initialised.
		/// </summary>
		public void InitFrame() {
			XF.Dock = DockStyle.Fill;
			XF.VisibleTopLine = false;
			XF.InitFrame( new XtraFrameBaseInit( EditingComponent, "", (Bitmap)null ) );
			XF.InitASPxFrame();
			pnlFrame.Controls.Add( XF );
		}

		public void EnableApplyButton( bool isEnable ) {
			if ( bSave != null )
				bSave.Enabled = isEnable;
		}

		public ASPxFrame Frame {
			get { return XF; }
		}

		/// <summary>
		/// The value is only stored; it becomes the title on Load, so setting it after the form has
		/// loaded leaves the title unchanged.
		/// </summary>
		public string CaptionForm {
			set {
				if (captionForm == value)
					return;
				captionForm = value;
			}
		}

		public object EditingComponent {
			get { return editingComponent; }
			set {
				if (editingComponent == value)
					return;
				editingComponent = value;
			}
		}

		public object EditingValue {
			get {
				return editingValue;
			}
			set {
				// Assigning the same reference again returns early and does not reassign the
				// frame's DirectEditingObject.
				if (editingValue == value)
					return;
				editingValue = value;
				XF.DirectEditingObject = editingValue;
			}
		}

		event CancelEventHandler IBaseDesignerForm.Closing {
			add { this.Closing += value; }
			remove { this.Closing -= value; }
		}

		public event ApplyButtonClickHandler ApplyButtonClick {
			add { Events.AddHandler( ApplyButtonClickEvent, value ); }
			remove { Events.RemoveHandler( ApplyButtonClickEvent, value ); }
		}

		public event OkButtonClickHandler OkButtonClick {
			add { Events.AddHandler( OkButtonClickEvent, value ); }
			remove { Events.RemoveHandler( OkButtonClickEvent, value ); }
		}

		protected virtual void OnApplyButtonClick(object sender, EventArgs e) {
			ApplyButtonClickHandler handler = (ApplyButtonClickHandler)Events[ApplyButtonClickEvent];
			if( handler != null ) handler(sender, e);
		}

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent() {
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.bCancel = new System.Windows.Forms.Button();
			this.bOk = new System.Windows.Forms.Button();
			this.bSave = new System.Windows.Forms.Button();
			this.lBevelButtons = new System.Windows.Forms.Label();
			this.pnlFrame = new System.Windows.Forms.Panel();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlButtons
			// 
			this.pnlButtons.BackColor = System.Drawing.Color.Transparent;
			this.pnlButtons.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.bCancel,
																					  this.bOk,
																					  this.bSave,
																					  this.lBevelButtons});
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.DockPadding.Left = 6;
			this.pnlButtons.Location = new System.Drawing.Point(0, 356);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(642, 35);
			this.pnlButtons.TabIndex = 20;
			// 
			// bCancel
			// 
			this.bCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bCancel.Location = new System.Drawing.Point(479, 10);
			this.bCancel.Name = "bCancel";
			this.bCancel.TabIndex = 101;
			this.bCancel.Text = "Cancel";
			// 
			// bOk
			// 
			this.bOk.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.bOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bOk.Location = new System.Drawing.Point(398, 10);
			this.bOk.Name = "bOk";
			this.bOk.TabIndex = 100;
			this.bOk.Text = "OK";
			// 
			// bSave
			// 
			this.bSave.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.bSave.Enabled = false;
			this.bSave.Location = new System.Drawing.Point(560, 10);
			this.bSave.Name = "bSave";
			this.bSave.TabIndex = 102;
			this.bSave.Text = "Apply";
			this.bSave.Click += new System.EventHandler(this.bSave_Click);
			// 
			// lBevelButtons
			// 
			this.lBevelButtons.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lBevelButtons.Dock = System.Windows.Forms.DockStyle.Top;
			this.lBevelButtons.Location = new System.Drawing.Point(6, 0);
			this.lBevelButtons.Name = "lBevelButtons";
			this.lBevelButtons.Size = new System.Drawing.Size(636, 2);
			this.lBevelButtons.TabIndex = 3;
			// 
			// pnlFrame
			// 
			this.pnlFrame.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlFrame.Name = "pnlFrame";
			this.pnlFrame.Size = new System.Drawing.Size(642, 356);
			this.pnlFrame.TabIndex = 21;
			// 
			// WebControlPopupDesignerForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(648, 397);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlFrame,
																		  this.pnlButtons});
			this.DockPadding.Bottom = 6;
			this.DockPadding.Right = 6;
			this.Name = "WebControlPopupDesignerForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "WebControlPopupDesignerForm";
			this.Load += new System.EventHandler(this.WebControlPopupDesignerForm_Load);
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private void WebControlPopupDesignerForm_Load(object sender, System.EventArgs e) {
			this.Text = captionForm;
		}

		/// <summary>
		/// The form, not the button, is passed on as the sender.
		/// </summary>
		private void bSave_Click(object sender, System.EventArgs e) {
			OnApplyButtonClick(this, e);
		}

	}
}
