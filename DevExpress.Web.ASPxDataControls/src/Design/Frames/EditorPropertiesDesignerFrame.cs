/*
 * Shows the edited editor's EditorProperties in the property grid and keeps a private buffer of
 * the same runtime type. FillBuffer copies the live properties into the buffer and FlushBuffer
 * writes them back, both through Assign. The load handler points pgMain at the live object, not at
 * the buffer.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.Web.ASPxDataControls.Design.Frames {
	public class EditorPropertiesDesignerFrame : ASPxPGFrame {
		/// <summary>
		/// Created on first use with Activator.CreateInstance on the runtime type of the current
		/// EditorProperties, so derived property classes get a matching buffer. That type needs a
		/// public parameterless constructor, or the call throws.
		/// </summary>
		private EditorProperties BufferEditorProperties {
			get {
				if(bufferEditorProperties == null) {//Not assigned
					bufferEditorProperties = Activator.CreateInstance(EditingEditor.EditorProperties.GetType()) as EditorProperties;
				}
				return bufferEditorProperties;
			}//get
		}//BufferEditorProperties
		/// <summary>
		/// Null when EditingObject is not an ASPxEditorBase, and the members that use it then throw
		/// NullReferenceException.
		/// </summary>
		private ASPxEditorBase EditingEditor {
			get { return EditingObject as ASPxEditorBase; }
		}//EditingEditor

		private System.ComponentModel.IContainer components = null;

		private EditorProperties bufferEditorProperties = null;

		public EditorPropertiesDesignerFrame()
			: base() {
			InitializeComponent();
		}//CTOR

		protected override void Dispose(bool disposing) {
			if(disposing && components != null) components.Dispose();
			base.Dispose(disposing);
		}//Dispose

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.pnlRight.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// pgMain
			// 
			this.pgMain.Size = new System.Drawing.Size(565, 322);
			// 
			// pnlLeft
			// 
			this.pnlLeft.Size = new System.Drawing.Size(8, 340);
			// 
			// spVertical
			// 
			this.spVertical.Location = new System.Drawing.Point(8, 10);
			// 
			// pnlRight
			// 
			this.pnlRight.Location = new System.Drawing.Point(11, 10);
			this.pnlRight.Size = new System.Drawing.Size(565, 340);
			// 
			// Controls
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.pnlMain,
																		  this.lbCaption});
			this.Name = "EditorPropertiesDesignerFrame";
			this.Load += new EventHandler(this.EditorPropertiesDesignerFrame_Load);
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion


		private void EditorPropertiesDesignerFrame_Load(object sender, EventArgs e) {
			pgMain.SelectedObject = EditingEditor.EditorProperties;
			EditingObjectName = "Editor properties";
		}//EditorPropertiesDesignerFrame_Load
		protected override void FillBuffer() {
			BufferEditorProperties.Assign(EditingEditor.EditorProperties);
		}//FillBuffer
		protected override void FlushBuffer() {
			EditingEditor.EditorProperties.Assign(BufferEditorProperties);
		}//FlushBuffer
	}//EditorPropertiesDesignerFrame
}
