/*
 * Lets the user pick a LookAndFeelKind from a drop-down list that is filled on Load with every
 * value of the enumeration. Setting Kind stores the value and puts its name into the combo. A
 * selection change parses the combo text back to the enumeration and raises KindChanged with that
 * value.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using DevExpress.Web.ASPxDataControls.Design;

namespace DevExpress.Web.ASPxDataControls.Design {
	[ToolboxItem(false)]
	public class LookAndFeelKindPicker : UserControl {
		private System.Windows.Forms.Label lKind;
		private System.Windows.Forms.ComboBox cbKind;
		private LookAndFeelKind kind;
		private System.Windows.Forms.Panel pnlLabel;

		private readonly object KindChangedEvent = new object();
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The field is assigned before the combo text, and any selection change this causes also
		/// raises KindChanged.
		/// </summary>
		public LookAndFeelKind Kind {
			get { return kind; }
			set {
				kind = value;
				SetKind(value);
			}
		}

		public LookAndFeelKindPicker() {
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


		/// <summary>
		/// Looks up the delegate stored under KindChangedEvent and does nothing when no handler is
		/// attached.
		/// </summary>
		protected virtual void OnKindChanged(object sender, KindChangedEventArgs e) {
			KindChangedHandler handler = (KindChangedHandler)Events[KindChangedEvent];
			if (handler != null) handler(sender, e);
		}
		public event KindChangedHandler KindChanged {
			add { Events.AddHandler(KindChangedEvent, value); }
			remove { Events.RemoveHandler(KindChangedEvent, value); }
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lKind = new System.Windows.Forms.Label();
			this.cbKind = new System.Windows.Forms.ComboBox();
			this.pnlLabel = new System.Windows.Forms.Panel();
			this.pnlLabel.SuspendLayout();
			this.SuspendLayout();
			// 
			// lKind
			// 
			this.lKind.AutoSize = true;
			this.lKind.Location = new System.Drawing.Point(0, 4);
			this.lKind.Name = "lKind";
			this.lKind.Size = new System.Drawing.Size(30, 13);
			this.lKind.TabIndex = 0;
			this.lKind.Text = "Kind:";
			// 
			// cbKind
			// 
			this.cbKind.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cbKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbKind.Location = new System.Drawing.Point(32, 0);
			this.cbKind.Name = "cbKind";
			this.cbKind.Size = new System.Drawing.Size(136, 21);
			this.cbKind.TabIndex = 1;
			this.cbKind.SelectedIndexChanged += new System.EventHandler(this.cbKind_SelectedIndexChanged);
			// 
			// pnlLabel
			// 
			this.pnlLabel.Controls.AddRange(new System.Windows.Forms.Control[] {
																																					 	this.lKind});
			this.pnlLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlLabel.Name = "pnlLabel";
			this.pnlLabel.Size = new System.Drawing.Size(32, 22);
			this.pnlLabel.TabIndex = 2;
			// 
			// LookAndFeelKindPicker
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																																 	this.cbKind,
                                                                                                     this.pnlLabel});
			this.Name = "LookAndFeelKindPicker";
			this.Size = new System.Drawing.Size(168, 22);
			this.Load += new System.EventHandler(this.LookAndFeelKindPicker_Load);
			this.pnlLabel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void LookAndFeelKindPicker_Load(object sender, System.EventArgs e) {
			foreach (LookAndFeelKind value in Enum.GetValues(typeof(LookAndFeelKind))) {
				this.cbKind.Items.Add(value);
			}
			// Shows the kind set before the items existed; the owner already knows it, so no KindChanged.
			this.cbKind.SelectedIndexChanged -= new System.EventHandler(this.cbKind_SelectedIndexChanged);
			SetKind(kind);
			this.cbKind.SelectedIndexChanged += new System.EventHandler(this.cbKind_SelectedIndexChanged);
		}

		private void cbKind_SelectedIndexChanged(object sender, System.EventArgs e) {
			kind = GetKind();
			OnKindChanged(this, new KindChangedEventArgs(kind));
		}

		private void SetKind(LookAndFeelKind kind) {
			this.cbKind.Text = kind.ToString();		
		}
		
		/// <summary>
		/// Parsing the displayed text works because the items are the enumeration values
		/// themselves, and their ToString gives their names.
		/// </summary>
		private LookAndFeelKind GetKind() {
			return (LookAndFeelKind)Enum.Parse(typeof(LookAndFeelKind), cbKind.Text);
		}
	}
	public class KindChangedEventArgs : EventArgs {
		private LookAndFeelKind kind;
		public LookAndFeelKind Kind { get { return kind; } }
		public KindChangedEventArgs(LookAndFeelKind kind) {
			this.kind = kind;
		}
	}
}
