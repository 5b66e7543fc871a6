/*
 * Shows a colour as a swatch beside a text box, and lets the user change it by typing a colour
 * string or by using the standard ColorEditor drop-down. RunPicker passes a private
 * IWindowsFormsEditorService to ColorEditor.EditValue. That service hosts the editor's control in
 * a borderless DropDownForm and pumps messages until the form hides. A close through CloseDropDown
 * counts as a choice, while losing activation counts as a cancel, and only a choice updates Color.
 * Typed text is parsed on Enter and on validation.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using DevExpress.Web.ASPxDataControls.Design;

namespace DevExpress.Web.ASPxDataControls.Design.UIControls {
	public class ColorPicker : ASPxPicker {
		#region DropDownForm (internal class)
		internal class DropDownForm : Form {
			bool canceled;
			bool closeDropDownCalled;

			public DropDownForm() {
				FormBorderStyle = FormBorderStyle.None;
				ShowInTaskbar = false;
				KeyPreview = true;
				StartPosition = FormStartPosition.Manual;
				Panel borderPanel = new Panel();
				borderPanel.BorderStyle = BorderStyle.FixedSingle;
				borderPanel.Dock = DockStyle.Fill;
				Controls.Add(borderPanel);
			}
			public void SetControl(Control ctl) {
                ((Panel)Controls[0]).Controls.Add(ctl);
			}
			public bool Canceled { get { return canceled; } }

			/// <summary>
			/// The close is marked as deliberate before hiding, so any deactivation that follows
			/// does not flag it as cancelled.
			/// </summary>
			public void CloseDropDown() {
				closeDropDownCalled = true;
				Hide();
			}
			protected override void OnKeyDown(KeyEventArgs e) {
				base.OnKeyDown(e);
				if (e.Modifiers != Keys.None || e.KeyCode != Keys.Escape)
					return;
				Hide();
			}
			/// <summary>
			/// Losing activation without a prior CloseDropDown, for example through a click
			/// elsewhere, marks a cancel. Hiding the form ends EditorService's modal loop.
			/// </summary>
			protected override void OnDeactivate(EventArgs e) {
                Owner = null;
				base.OnDeactivate(e);
				if (!closeDropDownCalled) {
					canceled = true;
				}
				Hide();
			}
		}
		#endregion

		#region EditorService (protected class)
		protected class EditorService : IWindowsFormsEditorService, IServiceProvider {
			private ColorPicker colorPicker;
			DropDownForm dropDownHolder;
			bool canceled;

			[DllImport("User32", SetLastError = true)]
			static extern int MsgWaitForMultipleObjects(int nCount, IntPtr pHandles,
				short bWaitAll, int dwMilliseconds, int dwWakeMask);

			public EditorService(ColorPicker owner) {
				colorPicker = owner;
			}
			public bool Canceled { get { return canceled; } }
			public void CloseDropDown() {
				if (dropDownHolder != null)
					dropDownHolder.CloseDropDown();
			}
			/// <summary>
			/// Runs synchronously: it shows a new holder form, pumps messages until the form hides,
			/// copies the cancel state and then disposes the form. An owner is set only when the
			/// topmost parent's type is exactly Form.
			/// </summary>
			public void DropDownControl(Control control) {
				canceled = false;
				dropDownHolder = new DropDownForm();
				dropDownHolder.Bounds = control.Bounds;
				dropDownHolder.SetControl(control);
				Control parentForm = GetParentForm(colorPicker);
				if (parentForm != null && parentForm.GetType() == typeof(Form)) {
					dropDownHolder.Owner = (Form)parentForm;
				}
				PositionDropDownHolder();
				dropDownHolder.Show();
				DoModalLoop();
				canceled = dropDownHolder.Canceled;
				dropDownHolder.Dispose();
				dropDownHolder = null;
			}
			public DialogResult ShowDialog(Form dialog) {
				throw new NotSupportedException();
			}
			public object GetService(Type serviceType) {
				if (serviceType.Equals(typeof(IWindowsFormsEditorService))) {
					return this;
				}
				return null;
			}
			/// <summary>
			/// Each pass handles pending messages, then blocks for up to 5 ms so the wait does not
			/// spin at full speed.
			/// </summary>
			private void DoModalLoop() {
				while (dropDownHolder.Visible) {
					Application.DoEvents();
					MsgWaitForMultipleObjects(1, IntPtr.Zero, 1, 5, 0xFF);
				}
			}
			/// <summary>
			/// The holder is clamped horizontally to the primary screen's working area and placed
			/// below the picker unless that would pass the bottom edge. For example, with an area
			/// 1024 wide and 740 high, a picker at 900,700 that is 20 high, and a 200 by 300
			/// holder: X becomes 1024-200=824, and since 700+20+300=1020 exceeds 740, Y becomes
			/// 700-300=400.
			/// </summary>
			private void PositionDropDownHolder() {
				Point screenLoc = colorPicker.Parent.PointToScreen(colorPicker.Location);
				Rectangle bounds = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
				if (screenLoc.X < bounds.X) {
					screenLoc.X = bounds.X;
				}
				else if ((screenLoc.X + dropDownHolder.Width) > bounds.Right) {
					screenLoc.X = bounds.Right - dropDownHolder.Width;
				}

				// check to see if fits below, if not, then put above
				if ((screenLoc.Y + colorPicker.Height + dropDownHolder.Height) > bounds.Bottom) {
					screenLoc.Offset(0, -dropDownHolder.Height);
				}
				else {
					screenLoc.Offset(0, colorPicker.Height);
				}
				dropDownHolder.Location = screenLoc;
			}
			private Control GetParentForm(Control ctl) {
				while (true) {
					if (ctl.Parent == null)
						return ctl;
					ctl = ctl.Parent;
				}
			}
		}
		#endregion

		private EditorService editorService;
		private System.Windows.Forms.Panel pnlColor;
		private System.Windows.Forms.Label lColor;
		private Color color = Color.Empty;
		
		private System.ComponentModel.Container components = null;

		public Color Color
		{
			get { return color; }
			set
			{
				if (color == value)
					return;
				SetColor(value);
			}

		}

		public ColorPicker() {
			InitializeComponent();
			this.editorService = new EditorService(this);
		}

		protected override void Dispose( bool disposing ) {
			if(disposing) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Updates the swatch and the ColorConverter text, then raises the base text-changed
		/// notification; the Color setter skips all of this for an unchanged value.
		/// </summary>
		private void SetColor(Color c) {
			color = c;
			ColorConverter cc = new ColorConverter();
			lColor.BackColor = color;
			tbText.Text = cc.ConvertToString(color);
			OnTextChanged(this, new EventArgs());
		}
		protected override string RunPicker() {
			ShowDropDown();
			return tbText.Text;
		}
		/// <summary>
		/// A null result, a cancel or any exception from the editor leaves the colour unchanged.
		/// </summary>
		private void ShowDropDown() {
			try {
				ColorEditor editor = new ColorEditor();
				object value = editor.EditValue(editorService, color);
				if (value != null && !editorService.Canceled) {
					this.Color = (Color)value;
				}
			} catch(Exception) {
			}
		}
		
		private void CloseDropDown() { 
			this.editorService.CloseDropDown();
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlColor = new System.Windows.Forms.Panel();
			this.lColor = new System.Windows.Forms.Label();
			this.pnlButton.SuspendLayout();
			this.pnlTextBox.SuspendLayout();
			this.pnlColor.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlTextBox
			// 
			this.pnlTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.pnlTextBox.DockPadding.All = 2;
			// 
			// tbText
			// 
			this.tbText.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbText.CausesValidation = false;
			this.tbText.Location = new System.Drawing.Point(2, 2);
			this.tbText.Size = new System.Drawing.Size(318, 13);
			this.tbText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbText_KeyPress);
			// 
			// pnlColor
			// 
			this.pnlColor.BackColor = System.Drawing.SystemColors.Window;
			this.pnlColor.Controls.AddRange(new System.Windows.Forms.Control[] {
																																						this.lColor});
			this.pnlColor.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlColor.DockPadding.All = 1;
			this.pnlColor.Location = new System.Drawing.Point(2, 2);
			this.pnlColor.Name = "pnlColor";
			this.pnlColor.Size = new System.Drawing.Size(30, 156);
			this.pnlColor.TabIndex = 4;
			// 
			// lColor
			// 
			this.lColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lColor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lColor.Location = new System.Drawing.Point(1, 1);
			this.lColor.Name = "lColor";
			this.lColor.Size = new System.Drawing.Size(28, 154);
			this.lColor.TabIndex = 5;
			// 
			// ColorPicker
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																																	this.pnlTextBox,
																																	this.pnlButton,
																																	this.pnlColor});
			this.DockPadding.All = 2;
			this.Name = "ColorPicker";
			this.Size = new System.Drawing.Size(544, 160);
			this.Validating += new System.ComponentModel.CancelEventHandler(this.ColorPicker_Validating);
			this.pnlButton.ResumeLayout(false);
			this.pnlTextBox.ResumeLayout(false);
			this.pnlColor.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			Rectangle r = this.ClientRectangle;
			ControlPaint.DrawBorder3D(e.Graphics, r, Border3DStyle.Sunken);
		}

		private void tbText_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			if (e.KeyChar == '\r') {
				ConvertTextToColor();
				e.Handled = true;
			}
		}

		/// <summary>
		/// On a parse failure it shows the inner exception's message when there is one, keeps the
		/// old colour and returns false, which cancels validation.
		/// </summary>
		private bool ConvertTextToColor() {
			ColorConverter cc = new ColorConverter();
			try {
				SetColor((Color)cc.ConvertFromString(tbText.Text));
			} catch (Exception ex) {
				string message = ex.InnerException == null ? ex.Message : ex.InnerException.Message;
				MessageBox.Show(message);
				return false;
			}
			return true;
		}

		private void ColorPicker_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			e.Cancel = !ConvertTextToColor();
		}
	}
}
