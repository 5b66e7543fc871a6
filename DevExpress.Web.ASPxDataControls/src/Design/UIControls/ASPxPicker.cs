/*
 * A reusable text box with a "..." button that opens a picker. RunPicker, overridden by derived
 * controls, returns the chosen text, or null if the user cancelled. Key presses and validation
 * from the inner text box are raised again as the control's own events, and the control's Text
 * property reads and writes the inner text box.
 */
namespace DevExpress.Web.ASPxDataControls.Design.UIControls {
	#region using
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using System.Windows.Forms.Design;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using DevExpress.Web.ASPxDataControls.Design.Helpers;
	#endregion

	[ToolboxItem(false)]
	public class ASPxPicker : UserControl, IServiceProviderRequirer {
		/// <summary>
		/// pnlTextBox is added first and pnlButton second. Windows Forms docks from the last
		/// control in the collection, so the button panel claims its 24 pixel right strip before
		/// the text box panel fills what remains.
		/// </summary>
		protected System.Windows.Forms.Panel pnlButton;
		protected System.Windows.Forms.Panel pnlTextBox;
		protected System.Windows.Forms.TextBox tbText;
		private System.Windows.Forms.Button bRun;

		private System.ComponentModel.Container components = null;

		private System.IServiceProvider serviceProvider = null;
		private readonly object TextChangedEvent = new object();

		#region Constructors --------------------------------------------------------------------------------------------

		/// <summary>
		/// Chains to the parameterless constructor, so the child controls already exist when the
		/// service provider is stored.
		/// </summary>
		public ASPxPicker(IServiceProvider serviceProvider) : this() {
			this.serviceProvider = serviceProvider;
		}

		public ASPxPicker() {

			InitializeComponent();
		}

		#endregion

		#region dispose -------------------------------------------------------------------------------------------------

		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		protected virtual void OnTextChanged(object sender, EventArgs e) {
			// Reads the handler stored under the private key in the component's event list. It is
			// null when nothing has subscribed through the TextChanged event below, so no call is
			// made.
			TextChangedHandler handler = (TextChangedHandler)Events[TextChangedEvent];
			if(handler != null)
				handler(sender, e);
		}

		#endregion

		#region Properties ----------------------------------------------------------------------------------------------

		public IServiceProvider ServiceProvider {
			get { return serviceProvider; }
			set {
				if(serviceProvider == value)
					return;
				this.serviceProvider = value;
			}
		}
		public override string Text {
			get { return tbText.Text; }
			set {
				// Reads and writes the inner text box, so setting Text to its current value leaves
				// the box untouched and raises nothing.
				if(tbText.Text == value)
					return;
				tbText.Text = value;
			}
		}

		#endregion

		#region Component Designer generated code ----------------------------------------------------------------------

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.tbText = new System.Windows.Forms.TextBox();
			this.bRun = new System.Windows.Forms.Button();
			this.pnlButton = new System.Windows.Forms.Panel();
			this.pnlTextBox = new System.Windows.Forms.Panel();
			this.pnlButton.SuspendLayout();
			this.pnlTextBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// tbText
			// 
			this.tbText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbText.Name = "tbText";
			this.tbText.Size = new System.Drawing.Size(322, 20);
			this.tbText.TabIndex = 0;
			this.tbText.Text = "";
			this.tbText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbText_KeyPress);
			this.tbText.Validating += new System.ComponentModel.CancelEventHandler(this.tbText_Validating);
			// 
			// bRun
			// 
			this.bRun.Dock = System.Windows.Forms.DockStyle.Fill;
			this.bRun.Name = "bRun";
			this.bRun.Size = new System.Drawing.Size(24, 68);
			this.bRun.TabIndex = 1;
			this.bRun.Text = "...";
			this.bRun.Click += new System.EventHandler(this.bRun_Click);
			// 
			// pnlButton
			// 
			this.pnlButton.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.bRun});
			this.pnlButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlButton.Location = new System.Drawing.Point(322, 0);
			this.pnlButton.Name = "pnlButton";
			this.pnlButton.Size = new System.Drawing.Size(24, 68);
			this.pnlButton.TabIndex = 2;
			// 
			// pnlTextBox
			// 
			this.pnlTextBox.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.tbText});
			this.pnlTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTextBox.Name = "pnlTextBox";
			this.pnlTextBox.Size = new System.Drawing.Size(322, 68);
			this.pnlTextBox.TabIndex = 3;
			// 
			// ASPxPicker
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlTextBox,
																		  this.pnlButton});
			this.Name = "ASPxPicker";
			this.Size = new System.Drawing.Size(346, 68);
			this.pnlButton.ResumeLayout(false);
			this.pnlTextBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Button Handlers ------------------------------------------------------------------------------------------

		private void bRun_Click(object sender, EventArgs e) {

			string newText = RunPicker();
			// The base RunPicker returns string.Empty, not null, so without an override a click
			// clears the text. Only a null result keeps the existing text.
			if(newText != null) { //if user didn't cancel
				tbText.Text = newText;
			}
			// Returns focus to the text box whether or not the picker was cancelled.
			tbText.Focus();

		}

		#endregion

		#region Text Handlers --------------------------------------------------------------------------------------------

		private void tbText_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {

			// Passes the inner box's key press to the control's own KeyPress event, so a handler
			// on the picker can set Handled and block the character.
			OnKeyPress(e);
		}





		private void tbText_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			// The same CancelEventArgs object is passed on, so a handler on the picker that sets
			// Cancel also cancels the inner text box's validation and keeps focus there.
			OnValidating(e);
		}

		#endregion

		#region RunPicker ------------------------------------------------------------------------------------------------

		protected virtual string RunPicker() {

			// Derived controls return the chosen text here, or null when the user cancels.
			return string.Empty;
		}


		#endregion

		#region delegates ------------------------------------------------------------------------------------------------

		public event TextChangedHandler TextChanged {
			// Handlers are kept in the component's Events list under the private TextChangedEvent
			// key, which OnTextChanged reads.
			add { Events.AddHandler(TextChangedEvent, value); }
			remove { Events.RemoveHandler(TextChangedEvent, value); }
		}

		#endregion

	}
}
