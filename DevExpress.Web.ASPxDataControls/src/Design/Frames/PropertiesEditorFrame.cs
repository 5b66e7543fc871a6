/*
 * Binds input controls to properties of an object through one or more collaborator managers and
 * moves values both ways. The manager list is built on first use by InitCollaborationManagers,
 * which by default adds one manager for GetPropertiesOwnerObject. The manager most recently added
 * is current and receives AddCollaborator calls. The base frame's hooks act on every manager:
 * CopyDataFromComponent fills the controls, FillBuffer saves and FlushBuffer reloads each
 * manager's data. Control handlers call SendDataToEditingObject, which writes control values to
 * the object and enables Apply and notifies the designer only when something changed.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Web.ASPxDataControls.Design.Helpers;

namespace DevExpress.Web.ASPxDataControls.Design.Frames {
	/// <summary>
	/// Summary description for PropertiesEditorFrame.
	/// </summary>
	public class PropertiesEditorFrame : ASPxFrame {
		private System.ComponentModel.IContainer components = null;

		#region properties
		ArrayList collaborationManagers = null;
		private ArrayList CollaborationManagers {
			get {
				if (collaborationManagers == null) {
					collaborationManagers = new ArrayList();
					InitCollaborationManagers();
				}
				return collaborationManagers;
			}
		}

		/// <summary>
		/// Index of the current manager; -1 means none yet, and AddCollaborationManager increments
		/// it for each manager it adds.
		/// </summary>
		private int currentCollaborationManagerIndex = -1;
		/// <summary>
		/// Reading with no current manager first adds the default one for GetPropertiesOwnerObject.
		/// </summary>
		private UIControlsEditingObjectCollaboratorManager CollaborationManager {
			get {
				ArrayList managers = CollaborationManagers;
				if (currentCollaborationManagerIndex == -1)
					AddDefaultCollaborationManager();
				return CollaborationManagers[currentCollaborationManagerIndex] as UIControlsEditingObjectCollaboratorManager;
			}
			set {
				CollaborationManagers[currentCollaborationManagerIndex] = value;
			}
		}
		#endregion
		

		
		#region methods
		public PropertiesEditorFrame() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		#region dispose
		protected override void Dispose( bool disposing ) {
			if( disposing )	if(components != null) components.Dispose();
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlLeft
			// 
			this.pnlLeft.Size = new System.Drawing.Size(0, 276);
			// 
			// spVertical
			// 
			this.spVertical.Enabled = false;
			this.spVertical.Location = new System.Drawing.Point(0, 10);
			// 
			// pnlRight
			// 
			this.pnlRight.Location = new System.Drawing.Point(3, 10);
			this.pnlRight.Size = new System.Drawing.Size(597, 276);
			// 
			// lbCaption
			// 
			this.lbCaption.Size = new System.Drawing.Size(600, 24);
			// 
			// pnlMain
			// 
			this.pnlMain.Size = new System.Drawing.Size(600, 296);
			// 
			// PropertiesEditorFrame
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlMain,
																		  this.lbCaption});
			this.Name = "PropertiesEditorFrame";
			this.Size = new System.Drawing.Size(648, 384);
			this.VisibleChanged += new System.EventHandler(this.PropertiesEditorFrame_VisibleChanged);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region collaboration methods
		protected virtual object GetPropertiesOwnerObject() {
			return null;
		}
		protected virtual void InitCollaborationManager() {}
		protected virtual void InitCollaborationManagers() {
			AddDefaultCollaborationManager();
		}
		private void AddDefaultCollaborationManager() {
			AddCollaborationManager("defaultName", GetPropertiesOwnerObject());
		}
		/// <summary>
		/// The new manager is made current before InitCollaborationManager runs, so an override can
		/// add collaborators to it.
		/// </summary>
		protected UIControlsEditingObjectCollaboratorManager AddCollaborationManager(string managerName, object propertiesOwnerObject) {
			ArrayList managers = CollaborationManagers;
			currentCollaborationManagerIndex++;
			UIControlsEditingObjectCollaboratorManager manager = null;
			manager = new UIControlsEditingObjectCollaboratorManager(managerName, propertiesOwnerObject, toolTips);
			managers.Add(manager);
			InitCollaborationManager();
			return manager;
		}
		protected void AddCollaborator(System.Windows.Forms.Control ctrl, string propertyName) {
			CollaborationManager.Add(new UIControlsEditingObjectCollaborator(ctrl, propertyName));
		}
		protected void AddCollaborator(UIControlsEditingObjectCollaborator collaborator) {
			CollaborationManager.Add(collaborator);
		}
		protected void AddCollaborators(UIControlsEditingObjectCollaboratorCollection collaborators) {
			CollaborationManager.Add(collaborators);
		}
		protected string GetPropertyNameByControl(Control ctrl) {
			return CollaborationManager.GetPropertyNameByControl(ctrl);
		}
		/// <summary>
		/// Drops the current manager and steps the index back, making the previously added manager
		/// current again.
		/// </summary>
		protected void ResetCollaborationManager() {
			CollaborationManagers.Remove(CollaborationManager);
			currentCollaborationManagerIndex--;
		}
		/// <summary>
		/// Discarding the list makes the next access rebuild it through InitCollaborationManagers.
		/// </summary>
		protected void ResetCollaborationManagers() {
			collaborationManagers = null; 
			currentCollaborationManagerIndex = -1;
		}
		#endregion		

		#region properties editor utility methods
		/// <summary>
		/// Clear all properties
		/// </summary>
		protected void ClearProperties () {
			for (int i=0; i<CollaborationManagers.Count; i++) {
				UIControlsEditingObjectCollaboratorManager collaborator = CollaborationManagers[i] as UIControlsEditingObjectCollaboratorManager;
				collaborator.ClearProperties();
			}
		}
		/// <summary>
		/// True copies object values to the controls, false copies control values to the object.
		/// retVal sits on the right of ||, so every manager still exchanges after one reports a
		/// change; the result is true if any did.
		/// </summary>
		bool ExchangeCollaborationsData(bool isToUIControls) {
			bool retVal = false;
			for (int i=0; i<CollaborationManagers.Count; i++) {
				UIControlsEditingObjectCollaboratorManager collaborator = CollaborationManagers[i] as UIControlsEditingObjectCollaboratorManager;
				if (collaborator != null)
					retVal = collaborator.ExchangeData(isToUIControls) || retVal;
			}
			return retVal;
		}
		#endregion

		protected override void CopyDataFromComponent() {
			ExchangeCollaborationsData(true);
		}
		
		/// <summary>
		/// While controls are being loaded it returns true without writing, so loading does not
		/// echo back into the object. A thrown exception is shown and yields false, which makes
		/// OnUIControlValidating cancel.
		/// </summary>
		protected virtual bool SendDataToEditingObject() {
			if (isInitializingUIControls) return true;
			try {
				if (ExchangeCollaborationsData(false)) {
					EnableSaveButton (true);
					NotifyPropertyChanged();
				}
			} catch(Exception Ex) {
				MessageBox.Show( Ex.Message );
				return false;
			}
			return true;
		}//SendDataToEditingObject
				
		/// <summary>
		/// Each manager saves its current data as the restore point that FlushBuffer loads back on
		/// cancel.
		/// </summary>
		protected override void FillBuffer() {
			for (int i=0; i<CollaborationManagers.Count; i++) {
				UIControlsEditingObjectCollaboratorManager collaborator = CollaborationManagers[i] as UIControlsEditingObjectCollaboratorManager;
				if (collaborator != null)
					collaborator.SaveData();
			}
		}
		protected override void FlushBuffer() {
			for (int i=0; i<CollaborationManagers.Count; i++) {
				UIControlsEditingObjectCollaboratorManager collaborator = CollaborationManagers[i] as UIControlsEditingObjectCollaboratorManager;
				if (collaborator != null)
					collaborator.LoadData();
			}
			fIsBufferFlushed  = true;
		}

		#region event handling handlers
		protected void OnCheckedChanged(object sender, EventArgs e) {
			CheckBox cb = sender as CheckBox;
			if (cb != null) {
				// Repaints the check box synchronously so it shows its new state before the value
				// is sent.
				cb.Invalidate();cb.Update();
			}
			SendDataToEditingObject();
		}
		protected void OnUIControlValidating(object sender, CancelEventArgs e) { e.Cancel = !SendDataToEditingObject(); }
		/// <summary>
		/// Enter commits the value at once; Handled stops further processing of the key.
		/// </summary>
		protected void OnUIControlKeyPress(object sender, KeyPressEventArgs e) {
			if(e.KeyChar == '\r') {SendDataToEditingObject();e.Handled = true;}
		}
		#endregion

		/// <summary>
		/// Reloads the controls from the object each time the frame is shown or hidden.
		/// </summary>
		private void PropertiesEditorFrame_VisibleChanged(object sender, System.EventArgs e) { CopyDataFromComponent(); }
		#endregion
	}
}
