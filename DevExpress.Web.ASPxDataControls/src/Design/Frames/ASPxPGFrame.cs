/*
 * Shows a property grid under a label that names the object being edited. Each time the grid's
 * selection changes, the grid gets a new site built from the editing component's site, and the
 * label is renewed. Each property edit is reported through NotifyPropertyChanged, enables saving
 * and repaints the frame.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;


namespace DevExpress.Web.ASPxDataControls.Design.Frames {
	public class ASPxPGFrame : ASPxFrame {
		public DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Frames.MyPropertyGrid pgMain;
		private System.Windows.Forms.Panel pnlEditingObjectName;
		private System.Windows.Forms.Label lEditingObjectName;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Setting the same text again leaves the label untouched.
		/// </summary>
		public string EditingObjectName {
			get { return lEditingObjectName.Text; }
			set {
				if(lEditingObjectName.Text == value) return;
				lEditingObjectName.Text = value;
			}
		}

		public ASPxPGFrame() : base() {
			InitializeComponent();
		}

		protected override void Dispose(bool disposing) {
			if(disposing) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Initialization

		private void InitializeComponent() {
			this.pgMain = new DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Frames.MyPropertyGrid();
			this.pnlEditingObjectName = new System.Windows.Forms.Panel();
			this.lEditingObjectName = new System.Windows.Forms.Label();
			this.pnlRight.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.pnlEditingObjectName.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlLeft
			// 
			this.pnlLeft.DockPadding.Left = 6;
			this.pnlLeft.DockPadding.Right = 6;
			this.pnlLeft.Size = new System.Drawing.Size(200, 340);
			// 
			// spVertical
			// 
			this.spVertical.Location = new System.Drawing.Point(200, 10);
			this.spVertical.Size = new System.Drawing.Size(3, 340);
			// 
			// pnlRight
			// 
			this.pnlRight.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.pgMain,
																				   this.pnlEditingObjectName});
			this.pnlRight.Location = new System.Drawing.Point(203, 10);
			this.pnlRight.Size = new System.Drawing.Size(373, 340);
			// 
			// lbCaption
			// 
			this.lbCaption.Size = new System.Drawing.Size(576, 24);
			// 
			// pnlMain
			// 
			this.pnlMain.Size = new System.Drawing.Size(576, 360);
			// 
			// pgMain
			// 
			this.pgMain.CommandsVisibleIfAvailable = true;
			this.pgMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pgMain.DrawFlat = true;
			this.pgMain.LargeButtons = false;
			this.pgMain.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.pgMain.Location = new System.Drawing.Point(0, 18);
			this.pgMain.Name = "pgMain";
			this.pgMain.Size = new System.Drawing.Size(373, 322);
			this.pgMain.TabIndex = 0;
			this.pgMain.Text = "PropertyGrid";
			this.pgMain.ToolbarVisible = false;
			this.pgMain.ViewBackColor = System.Drawing.SystemColors.Window;
			this.pgMain.ViewForeColor = System.Drawing.SystemColors.WindowText;
			this.pgMain.SelectedObjectsChanged += new System.EventHandler(this.pgMain_SelectedObjectsChanged);
			this.pgMain.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pgMain_PropertyValueChanged);
			// 
			// pnlEditingObjectName
			// 
			this.pnlEditingObjectName.Controls.AddRange(new System.Windows.Forms.Control[] {
																							   this.lEditingObjectName});
			this.pnlEditingObjectName.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlEditingObjectName.Name = "pnlEditingObjectName";
			this.pnlEditingObjectName.Size = new System.Drawing.Size(373, 18);
			this.pnlEditingObjectName.TabIndex = 1;
			// 
			// lEditingObjectName
			// 
			this.lEditingObjectName.AutoSize = true;
			this.lEditingObjectName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lEditingObjectName.Name = "lEditingObjectName";
			this.lEditingObjectName.Size = new System.Drawing.Size(0, 14);
			this.lEditingObjectName.TabIndex = 0;
			// 
			// ASPxPGFrame
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlMain,
																		  this.lbCaption});
			this.Name = "ASPxPGFrame";
			this.Size = new System.Drawing.Size(576, 384);
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.pnlEditingObjectName.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Clearing the site first ensures the grid keeps no site from an earlier component when no
		/// provider is found now.
		/// </summary>
		protected virtual void UpdatePropertyGridSite() {
			pgMain.Site = null;
			IServiceProvider sp = GetPropertyGridServiceProvider();
			if(sp != null) {
				pgMain.Site = new MySite(sp, pgMain);
			}
		}

		/// <summary>
		/// Returns null when there is no editing component, or when its Site is null; in either
		/// case the grid gets no site.
		/// </summary>
		protected virtual IServiceProvider GetPropertyGridServiceProvider() {
			if (EditingComponent == null) return null;
			return EditingComponent.Site;
		}

		protected virtual string GetEditingObjectName() { return ""; }

		/// <summary>
		/// Passes only IDesignerHost requests on to the wrapped provider and answers null for every
		/// other service. It reports DesignMode as false, Name as null, and ignores any Name it is
		/// given.
		/// </summary>
		public class MySite : ISite, IServiceProvider {
			IServiceProvider sp;
			IComponent comp;

			public MySite(IServiceProvider sp, IComponent comp) {
				this.sp = sp;
				this.comp = comp;
			}

			IComponent ISite.Component { get { return comp; } }
			IContainer ISite.Container { get { return (sp as ISite).Container; } }
			bool ISite.DesignMode { get { return false; } }
			string ISite.Name { get { return null; } set {} }

			object IServiceProvider.GetService(Type t) {
				if(t.Equals(typeof(IDesignerHost)))
					return sp.GetService(t);
				return null;
			}
		}

		/// <summary>
		/// For example, a selected object of type Foo shows "Foo properties:". With nothing
		/// selected, the label falls back to GetEditingObjectName, which is empty unless
		/// overridden.
		/// </summary>
		private void pgMain_SelectedObjectsChanged(object sender, System.EventArgs e) {
			UpdatePropertyGridSite();
			if(pgMain.SelectedObject != null)
				EditingObjectName = pgMain.SelectedObject.GetType().Name + " properties:";
			else EditingObjectName = GetEditingObjectName();
		}

		/// <summary>
		/// Both the grid and the frame are refreshed, so values that depend on the edited property
		/// are redrawn.
		/// </summary>
		private void pgMain_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e) {
			NotifyPropertyChanged();
			EnableSaveButton(true);
			pgMain.Refresh();
			this.Refresh();
		}
	}
}
