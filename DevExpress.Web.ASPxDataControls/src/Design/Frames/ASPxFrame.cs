/*
 * Hosts one editor page in a designer form and keeps a restore point for the component being
 * edited. On load, InitASPxFrame disables Apply, has the subclass snapshot the component
 * (FillBuffer), loads the UI controls (CopyDataFromComponent) and then hooks the form's Closing,
 * Apply and OK events and the designer's ComponentChanged event. Apply takes a new snapshot.
 * Closing without OK after a change restores the snapshot through FlushBuffer and reports the
 * change. Subclasses supply the buffering and binding by overriding the empty virtual hooks.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Resources;
using System.Drawing;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Design.Helpers;
using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Design;
using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Frames;

namespace DevExpress.Web.ASPxDataControls.Design.Frames {
	/// <summary>
	/// Summary description for ASPxFrame.
	/// </summary>
	public class ASPxFrame : XtraFrame {
		private System.Windows.Forms.Panel pnlTopMargin;

		#region fields
        /// <summary>
        /// True only while InitASPxFrame runs CopyDataFromComponent, so derived handlers can tell a
        /// control change caused by loading from one made by the user.
        /// </summary>
        protected bool isInitializingUIControls = false;
		#endregion

		protected System.Windows.Forms.Panel pnlLeft;
		protected System.Windows.Forms.Splitter spVertical;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel pnlBottomMargin;
		protected System.Windows.Forms.Panel pnlRight;

		protected System.Windows.Forms.ToolTip toolTips;

		#region properties
		/// <summary>
		/// Created on first use; filled by subclasses through AddServiceProviderRequirer, and each
		/// entry gets InitInfo.EditingObjectSite in AssignRequirers.
		/// </summary>
		private ArrayList ServiceProviderRequirers {
			get {
				if (serviceProviderRequirers == null)
					serviceProviderRequirers = new ArrayList();
				return serviceProviderRequirers;
			}
		}
		
		public bool VisibleTopLine {
			set { this.lbCaption.Visible = value; }
		}
		
		public object DirectEditingObject {
			get { return fDirectEditingObject; }
			set {
				if (fDirectEditingObject == value) return;
				fDirectEditingObject = value;
			}

		}

		private ASPxFrameInit initInfo = null;
		/// <summary>
		/// Hides the base InitInfo: the base value is wrapped in ASPxFrameInit once, on first
		/// access, and that wrapper is reused afterwards.
		/// </summary>
		public new ASPxFrameInit InitInfo {
			get {
				if (initInfo == null) initInfo = new ASPxFrameInit( base.InitInfo );
				return initInfo;
			}
		}

		/// <summary>
		/// Null when there is no designer host; AssignEvents and DeAssignEvents then skip the
		/// ComponentChanged subscription.
		/// </summary>
		private IComponentChangeService ChangeService {
			get {
				if (InitInfo.DesignerHost != null)
					return InitInfo.DesignerHost.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
				return null;
			}
		}

		protected System.ComponentModel.IComponent EditingComponent {
			get { return InitInfo.EditingObject; }
		}

		#region field properties
		protected DevExpress.Web.ASPxDataControls.Design.Helpers.StartUpInfoBase fStartUpInfo = null;
		public DevExpress.Web.ASPxDataControls.Design.Helpers.StartUpInfoBase StartUpInfo {
			get { return fStartUpInfo; }
			set {
				if (fStartUpInfo == value) return;
				fStartUpInfo = value;
			}

		}
		#endregion
		#endregion

		#region fields
		private ArrayList serviceProviderRequirers = null;
		/// <summary>
		/// Set by NotifyPropertyChanged and not reset by Apply, so a Cancel after Apply still
		/// restores, but only back to the snapshot Apply took.
		/// </summary>
		bool isComponentChanged = false;
		protected object fDirectEditingObject = null;
		protected bool fIsBufferFlushed = false; 
		#endregion
		
	

		#region methods
		public ASPxFrame() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		#region dispose
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null)
					components.Dispose();

				// Removes the form and change-service handlers so they stop calling into the
				// disposed frame.
				DeAssignEvents();
			}
			base.Dispose( disposing );
		}
		#endregion

		/// <summary>
		/// Reports the whole component as changed (no member, no old or new value) through its own
		/// site, and records the change that OnFormClose checks.
		/// </summary>
		protected void NotifyPropertyChanged() {
			if( EditingComponent != null ) {
				(EditingComponent.Site.GetService(typeof(IComponentChangeService)) as IComponentChangeService).
					OnComponentChanged( EditingComponent, null, null, null );
				isComponentChanged = true;
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.pnlTopMargin = new System.Windows.Forms.Panel();
			this.pnlBottomMargin = new System.Windows.Forms.Panel();
			this.pnlLeft = new System.Windows.Forms.Panel();
			this.spVertical = new System.Windows.Forms.Splitter();
			this.pnlRight = new System.Windows.Forms.Panel();
			this.toolTips = new System.Windows.Forms.ToolTip(this.components);
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// lbCaption
			// 
			this.lbCaption.Size = new System.Drawing.Size(600, 24);
			this.lbCaption.UseMnemonic = false;
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.pnlRight,
																				  this.spVertical,
																				  this.pnlLeft,
																				  this.pnlBottomMargin,
																				  this.pnlTopMargin});
			this.pnlMain.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.pnlMain.Size = new System.Drawing.Size(600, 296);
			// 
			// pnlTopMargin
			// 
			this.pnlTopMargin.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTopMargin.Name = "pnlTopMargin";
			this.pnlTopMargin.Size = new System.Drawing.Size(600, 10);
			this.pnlTopMargin.TabIndex = 2;
			// 
			// pnlBottomMargin
			// 
			this.pnlBottomMargin.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottomMargin.Location = new System.Drawing.Point(0, 286);
			this.pnlBottomMargin.Name = "pnlBottomMargin";
			this.pnlBottomMargin.Size = new System.Drawing.Size(600, 10);
			this.pnlBottomMargin.TabIndex = 10;
			// 
			// pnlLeft
			// 
			this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlLeft.Location = new System.Drawing.Point(0, 10);
			this.pnlLeft.Name = "pnlLeft";
			this.pnlLeft.Size = new System.Drawing.Size(136, 276);
			this.pnlLeft.TabIndex = 12;
			// 
			// spVertical
			// 
			this.spVertical.Location = new System.Drawing.Point(136, 10);
			this.spVertical.Name = "spVertical";
			this.spVertical.Size = new System.Drawing.Size(3, 276);
			this.spVertical.TabIndex = 13;
			this.spVertical.TabStop = false;
			// 
			// pnlRight
			// 
			this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlRight.Location = new System.Drawing.Point(139, 10);
			this.pnlRight.Name = "pnlRight";
			this.pnlRight.Size = new System.Drawing.Size(461, 276);
			this.pnlRight.TabIndex = 14;
			// 
			// ASPxFrame
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlMain,
																		  this.lbCaption});
			this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.Name = "ASPxFrame";
			this.Size = new System.Drawing.Size(600, 320);
			this.Load += new System.EventHandler(this.ASPxFrame_Load);
			this.ParentChanged += new System.EventHandler(this.ASPxFrame_ParentChanged);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// A frame that has a Site returns at once, so buffering, loading and event hookup happen
		/// only for an unsited frame.
		/// </summary>
		public void InitASPxFrame() {
			if( Site != null ) return;

			EnableSaveButton( false );
			
			// The snapshot is taken before any control can write to the component, so it holds the
			// state the editor opened with.
			FillBuffer();
			isInitializingUIControls = true;
			CopyDataFromComponent();
			isInitializingUIControls = false;
			AssignEvents();

			AssignRequirers();
		}
		public virtual void ApplyStartUpInfo() {}

		private void ASPxFrame_Load(object sender, System.EventArgs e) {
			InitASPxFrame();
		}

		private void AssignRequirers() {
			InitServiceProviderRequirers();
			foreach( IServiceProviderRequirer requirer in ServiceProviderRequirers )
				requirer.ServiceProvider = InitInfo.EditingObjectSite;
		}

		/// <summary>
		/// Example: the user edits a property, then closes with Cancel; DialogResult is not OK, so
		/// FlushBuffer puts the snapshot back and the designer is told. With OK, or with no edits,
		/// the component is left as it is.
		/// </summary>
		private void OnFormClose( object sender, CancelEventArgs e ) {
			if( !isComponentChanged ) return;
			Form frm = sender as Form;
			if( frm.DialogResult != DialogResult.OK ) {
				// BeginPropertyChanged and EndPropertyChanged are paired only for ASPxWebControl;
				// finally guarantees the End call even if FlushBuffer throws.
				BeginUpdate();
				try {
					FlushBuffer();
				} finally {
					EndUpdate();
				} // try
				NotifyPropertyChanged();
			}
			
		}//OnFormClose

		protected void BeginUpdate() {
			if( EditingComponent is ASPxWebControl )
				((ASPxWebControl)EditingComponent).BeginPropertyChanged(); 
		}//BeginUpdate
		protected void EndUpdate() {
			if( EditingComponent is ASPxWebControl )
				((ASPxWebControl)EditingComponent).EndPropertyChanged(); 
		}//EndUpdate

		/// <summary>
		/// Forwards designer change events to the virtual ComponentChanged so subclasses can react.
		/// </summary>
		private void OnComponentChanged( object sender, ComponentChangedEventArgs e ) {
			ComponentChanged( e );
		}//onComponentChanged

		private void AssignEvents() {
			AssignFormEvents();
			if( ChangeService != null )	ChangeService.ComponentChanged += new ComponentChangedEventHandler( OnComponentChanged );
		}//AssignEvents

		/// <summary>
		/// If the frame is not on a form implementing IBaseDesignerForm, nothing is hooked, so
		/// Apply, OK and restore-on-close have no effect.
		/// </summary>
		private void AssignFormEvents() {
			IBaseDesignerForm frm = FindDesignerForm();
			if( frm != null ) {
				frm.Closing += new CancelEventHandler(OnFormClose);
				frm.ApplyButtonClick += new ApplyButtonClickHandler(bSave_Click);
				frm.OkButtonClick += new OkButtonClickHandler(bOk_Click);
			}
		}//AssignFormEvents

		public void DeAssignEvents() {
			DeAssignFormEvents();
			if( ChangeService != null )	ChangeService.ComponentChanged -= new ComponentChangedEventHandler( OnComponentChanged );
		}//DeAssignEvents

		/// <summary>
		/// Removal with new delegates works because delegate equality compares target and method.
		/// </summary>
		private void DeAssignFormEvents() {
			IBaseDesignerForm frm = FindDesignerForm();
			if( frm != null ) {
				frm.Closing -= new CancelEventHandler(OnFormClose);
				frm.ApplyButtonClick -= new ApplyButtonClickHandler(bSave_Click);
				frm.OkButtonClick -= new OkButtonClickHandler(bOk_Click);
			}
		}//DeAssignFormEvents

		private IBaseDesignerForm FindDesignerForm() {
			Form myForm = this.FindForm();
			return myForm as IBaseDesignerForm;
		}

		private void bSave_Click(object sender, System.EventArgs e) { OnApplyButtonClick(); }
		protected virtual void OnApplyButtonClick() {SaveChanges (); }

		private void bOk_Click(object sender, System.EventArgs e) { OnOkButtonClick(); }
		protected virtual void OnOkButtonClick() {}

		/// <summary>
		/// Makes the current component state the new restore point and disables Apply until the
		/// next edit turns it back on.
		/// </summary>
		private void SaveChanges() {
			EnableSaveButton( false );
			FillBuffer();
		}//SaveChanges

		#region utility
		protected void EnableSaveButton( bool isEnable ) {
			IBaseDesignerForm frm = FindDesignerForm();
			if( frm != null ) frm.EnableApplyButton( isEnable );
		}
		/// <summary>
		/// Types that are not enums leave the combo box untouched.
		/// </summary>
		protected void FillComboBoxFromEnum( ComboBox cb, Type enumType ) {
			if( enumType.IsEnum ) {
				cb.Items.Clear();
				foreach( object enumValue in Enum.GetValues( enumType ) )
					cb.Items.Add( enumValue );
			}
		}
		protected void AddServiceProviderRequirer( IServiceProviderRequirer requirer ) {
			ServiceProviderRequirers.Add( requirer );
		}
		#endregion

		#region virtual methods
		protected virtual void FillBuffer() {}
		protected virtual void FlushBuffer() {}
		protected virtual void CopyDataFromComponent() {}
		protected virtual void ComponentChanged( ComponentChangedEventArgs e ) {}
		protected virtual void InitServiceProviderRequirers() {}
		#endregion

		#endregion

		private void ASPxFrame_ParentChanged(object sender, System.EventArgs e) {
			
		}
	}
}
