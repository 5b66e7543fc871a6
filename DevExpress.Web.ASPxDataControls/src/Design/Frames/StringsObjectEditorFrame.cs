/*
 * Lets a property grid edit the string properties of one sub-object of the component being
 * designed. GetEditingObject picks that object, and the base version returns null, so each
 * subclass chooses it; the two below pick the ButtonImages or ButtonToolTips object of an
 * ASPxDataNavigator. FillBuffer reads the current values of the object's string-typed properties
 * into Buffer, and FlushBuffer writes Buffer back to the object by reflection. On Load the grid is
 * pointed at the same object, and the caption comes from GetEditingObjectName.
 */
namespace DevExpress.Web.ASPxDataControls.Design.Frames {
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Reflection;
	using System.Windows.Forms;


	using DevExpress.Web.ASPxDataControls.Design.Frames;
	using DevExpress.Web.ASPxDataControls.Design.UIControls;

	public class StringsObjectEditorFrame : ASPxPGFrame {
		private IContainer components = null;
		ArrayList buffer = null;

		/// <summary>
		/// Created on first access, so callers never see null; FillBuffer clears it before
		/// refilling, so repeated fills do not pile up old values.
		/// </summary>
		public ArrayList Buffer {
			get {
				if(buffer == null) {
					buffer = new ArrayList();
				}
                return buffer;
			}
		}

		public StringsObjectEditorFrame() {
			InitializeComponent();
		}

		protected override void Dispose(bool disposing ) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.pnlRight.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            this.pgMain.Size = new System.Drawing.Size(565, 322);
            this.pnlLeft.Size = new System.Drawing.Size(8, 340);
            this.spVertical.Enabled = false;
            this.spVertical.Location = new System.Drawing.Point(8, 10);
            this.pnlRight.Location = new System.Drawing.Point(11, 10);
            this.pnlRight.Size = new System.Drawing.Size(565, 340);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.pnlMain,
            this.lbCaption});
            this.Name = "StringsObjectEditorFrame";
            this.Load += new System.EventHandler(this.ImagesEditorFrame_Load);
            this.pnlRight.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// The base returns null, so FillBuffer and the Load handler do nothing until a subclass
        /// names an object.
        /// </summary>
        protected virtual object GetEditingObject() { return null; }

		protected override void FillBuffer() {
            if (GetEditingObject() == null)
				return;
				
			// Cleared only after the null check, so a frame with no object keeps whatever the
			// buffer already held.
			Buffer.Clear();	
			PropertyInfo[] properties = GetEditingObject().GetType().GetProperties();
			string value;

			foreach(PropertyInfo propInfo in properties) {
				// Only string-typed properties are read, and they are added in the order
				// GetProperties returns them.
				if(propInfo.PropertyType == typeof(string)) {
                    value = DesignUtils.GetObjectPropertyValue(GetEditingObject(), propInfo.Name).ToString();
					Buffer.Add(value);
				}
			}			
		}		
		
		protected override void FlushBuffer() {
            PropertyInfo[] properties = GetEditingObject().GetType().GetProperties();

			int index = 0;
			for(int i = 0; i < properties.Length && index < Buffer.Count; i++) {
				if(properties[i].PropertyType == typeof(string)) {
                    DesignUtils.SetObjectPropertyValue(GetEditingObject(), properties[i].Name, Buffer[index++]);
				}
			}
		}
		
		protected override void CopyDataFromComponent() { }
		
		private void ImagesEditorFrame_Load(object sender, EventArgs e) {
            if (GetEditingObject() == null)
				return;

            // The grid edits the object itself, so changes made in the grid reach the object
            // without going through Buffer.
            pgMain.SelectedObject = GetEditingObject();
            EditingObjectName = GetEditingObjectName();
		}
	}

	public class ASPxDataNavigatorImagesEditorFrame : StringsObjectEditorFrame {
		private IContainer components = null;
		public ASPxDataNavigatorImagesEditorFrame() {
			InitializeComponent();
		}
		protected override void Dispose(bool disposing ) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
		}
		#endregion
        /// <summary>
        /// The navigator is reached through the inherited EditingObject, and its ButtonImages
        /// object is the one shown in the grid.
        /// </summary>
        protected override object GetEditingObject() { return (EditingObject as ASPxDataNavigator).ButtonImages; }
        protected override string GetEditingObjectName() { return "ButtonImages properties:"; }
	}

	public class ASPxDataNavigatorToolTipsEditorFrame : StringsObjectEditorFrame {
		private IContainer components = null;
		public ASPxDataNavigatorToolTipsEditorFrame() {
			InitializeComponent();
		}
		protected override void Dispose(bool disposing ) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
		}
		#endregion
        /// <summary>
        /// Same as the images frame, but it shows the navigator's ButtonToolTips object and uses
        /// its own caption.
        /// </summary>
        protected override object GetEditingObject() { return (EditingObject as ASPxDataNavigator).ButtonToolTips; }
        protected override string GetEditingObjectName() { return "ButtonToolTips properties:"; }
    }
}
