/*
 * Lays out a designer page of check boxes, a status text box and two options panels, and binds
 * each of them to a property of the edited ASPxDataController through three named collaboration
 * managers. In InitCollaborationManagers, each AddCollaborationManager call is directly followed
 * by the Init method that registers that group's controls. Every control's change event, including
 * the text box's TextChanged, goes to the shared OnCheckedChanged handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Web.UI;

using DevExpress.Web.ASPxDataControls.Design.UIControls;

namespace DevExpress.Web.ASPxDataControls.Design.Frames {
	/// <summary>
	/// Serves as a designer frame that builds its controls once in the constructor and binds them
	/// to data only when the InitCollaborationManagers override runs. The binding methods cast
	/// EditingObject to ASPxDataController, so EditingObject must already be set when that override
	/// is reached. pnlRight, pnlMain, pnlLeft, spVertical and lbCaption are used here without being
	/// declared, so they come from PropertiesEditorFrame. Both options panels keep OptionsObject
	/// null until their Init method points them at the controller's live options.
	/// </summary>
	public class DataControllerPropertiesEditorFrame : PropertiesEditorFrame {
		private CheckBox cbAllowAppend;
		private CheckBox cbAllowDelete;
		private CheckBox cbAllowEdit;
		private CheckBox cbAllowInsert;
		private CheckBox cbAutoDataSourceChanging;
		private CheckBox cbAutoEdit;
		private CheckBox cbAutoIncrementKeyField;
		private CheckBox cbCancelChanges;
		private CheckBox cbClientSideMode;
		private CheckBox cbReadOnly;
		/// <summary>
		/// TextChanged fires on every text change, so each typed character reaches
		/// OnCheckedChanged.
		/// </summary>
		private TextBox tbStatusText;
		/// <summary>
		/// These two panels are protected while the other controls are private, so a derived frame
		/// can reach them.
		/// </summary>
		protected OptionsPanel opSearchOptions;
		protected OptionsPanel opClientSideModeOptions;
		/// <summary>
		/// The bevels carry captions to group the page, but they are never registered as
		/// collaborators.
		/// </summary>
		private Bevel bvlProperties;
		private Bevel bvlClientSideModeOptions;
		private Bevel bvlSearchOptions;
		private Label lStatusText;

		/// <summary>
		/// InitializeComponent never assigns this, so it stays null unless other code sets it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public DataControllerPropertiesEditorFrame() : base() {
			InitializeComponent();
		}
		protected override void Dispose(bool disposing) {
			// The null check lets Dispose skip the container when components was never created.
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.cbAllowAppend = new System.Windows.Forms.CheckBox();
			this.cbAllowDelete = new System.Windows.Forms.CheckBox();
			this.cbAllowEdit = new System.Windows.Forms.CheckBox();
			this.cbAllowInsert = new System.Windows.Forms.CheckBox();
			this.cbAutoDataSourceChanging = new System.Windows.Forms.CheckBox();
			this.cbClientSideMode = new System.Windows.Forms.CheckBox();
			this.cbAutoIncrementKeyField = new System.Windows.Forms.CheckBox();
			this.cbReadOnly = new System.Windows.Forms.CheckBox();
			this.cbCancelChanges = new System.Windows.Forms.CheckBox();
			this.cbAutoEdit = new System.Windows.Forms.CheckBox();
			this.tbStatusText = new System.Windows.Forms.TextBox();
			this.lStatusText = new System.Windows.Forms.Label();
			this.opSearchOptions = new OptionsPanel();
			this.opClientSideModeOptions = new OptionsPanel();
			this.bvlProperties = new Bevel();
			this.bvlClientSideModeOptions = new Bevel();
			this.bvlSearchOptions = new Bevel();
			this.pnlRight.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlLeft
			// 
			this.pnlLeft.Size = new System.Drawing.Size(0, 388);
			// 
			// spVertical
			// 
			this.spVertical.Size = new System.Drawing.Size(3, 388);
			// 
			// pnlRight
			// 
			this.pnlRight.Controls.AddRange(new System.Windows.Forms.Control[] {this.bvlSearchOptions, this.bvlClientSideModeOptions, this.bvlProperties,
																				  this.cbClientSideMode, this.tbStatusText, 
																				  this.lStatusText, this.cbAllowEdit, this.cbReadOnly, this.cbAllowDelete,
																				  this.cbAllowAppend, this.cbAllowInsert, this.cbAutoDataSourceChanging, 
																				  this.cbAutoIncrementKeyField, this.cbCancelChanges, this.cbAutoEdit,
																				  this.opSearchOptions, this.opClientSideModeOptions});
			this.pnlRight.Size = new System.Drawing.Size(636, 388);
			// 
			// lbCaption
			// 
			this.lbCaption.Size = new System.Drawing.Size(639, 24);
			// 
			// pnlMain
			// 
			this.pnlMain.Size = new System.Drawing.Size(639, 408);
			// 
			// cbAllowAppend
			// 
			this.cbAllowAppend.Location = new System.Drawing.Point(12, 90);
			this.cbAllowAppend.Name = "cbAllowAppend";
			this.cbAllowAppend.Size = new System.Drawing.Size(90, 24);
			this.cbAllowAppend.TabIndex = 5;
			this.cbAllowAppend.Text = "AllowAppend";
			this.cbAllowAppend.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
			// 
			// cbAllowDelete
			// 
			this.cbAllowDelete.Location = new System.Drawing.Point(105, 63);
			this.cbAllowDelete.Name = "cbAllowDelete";
			this.cbAllowDelete.Size = new System.Drawing.Size(84, 24);
			this.cbAllowDelete.TabIndex = 2;
			this.cbAllowDelete.Text = "AllowDelete";
			this.cbAllowDelete.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
			// 
			// cbAllowEdit
			// 
			this.cbAllowEdit.Location = new System.Drawing.Point(12, 63);
			this.cbAllowEdit.Name = "cbAllowEdit";
			this.cbAllowEdit.Size = new System.Drawing.Size(90, 24);
			this.cbAllowEdit.TabIndex = 1;
			this.cbAllowEdit.Text = "AllowEdit";
			this.cbAllowEdit.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
			// 
			// cbAllowInsert
			// 
			this.cbAllowInsert.Location = new System.Drawing.Point(12, 117);
			this.cbAllowInsert.Name = "cbAllowInsert";
			this.cbAllowInsert.Size = new System.Drawing.Size(90, 24);
			this.cbAllowInsert.TabIndex = 9;
			this.cbAllowInsert.Text = "AllowInsert";
			this.cbAllowInsert.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
			// 
			// cbAutoDataSourceChanging
			// 
			this.cbAutoDataSourceChanging.Location = new System.Drawing.Point(192, 63);
			this.cbAutoDataSourceChanging.Name = "cbAutoDataSourceChanging";
			this.cbAutoDataSourceChanging.Size = new System.Drawing.Size(150, 24);
			this.cbAutoDataSourceChanging.TabIndex = 4;
			this.cbAutoDataSourceChanging.Text = "AutoDataSourceChanging";
			this.cbAutoDataSourceChanging.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
			// 
			// cbClientSideMode
			// 
			this.cbClientSideMode.Location = new System.Drawing.Point(6, 6);
			this.cbClientSideMode.Name = "cbClientSideMode";
			this.cbClientSideMode.Size = new System.Drawing.Size(112, 24);
			this.cbClientSideMode.TabIndex = 0;
			this.cbClientSideMode.Text = "ClientSideMode";
			this.cbClientSideMode.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
			// 
			// cbAutoIncrementKeyField
			// 
			this.cbAutoIncrementKeyField.Location = new System.Drawing.Point(192, 90);
			this.cbAutoIncrementKeyField.Name = "cbAutoIncrementKeyField";
			this.cbAutoIncrementKeyField.Size = new System.Drawing.Size(144, 24);
			this.cbAutoIncrementKeyField.TabIndex = 7;
			this.cbAutoIncrementKeyField.Text = "AutoIncrementKeyField";
			this.cbAutoIncrementKeyField.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
			// 
			// cbReadOnly
			// 
			this.cbReadOnly.Location = new System.Drawing.Point(105, 90);
			this.cbReadOnly.Name = "cbReadOnly";
			this.cbReadOnly.Size = new System.Drawing.Size(84, 24);
			this.cbReadOnly.TabIndex = 10;
			this.cbReadOnly.Text = "ReadOnly";
			this.cbReadOnly.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
			// 
			// cbCancelChanges
			// 
			this.cbCancelChanges.Location = new System.Drawing.Point(345, 63);
			this.cbCancelChanges.Name = "cbCancelChanges";
			this.cbCancelChanges.TabIndex = 8;
			this.cbCancelChanges.Text = "CancelChanges";
			this.cbCancelChanges.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
			// 
			// cbAutoEdit
			// 
			this.cbAutoEdit.Location = new System.Drawing.Point(345, 90);
			this.cbAutoEdit.Name = "cbAutoEdit";
			this.cbAutoEdit.Size = new System.Drawing.Size(96, 24);
			this.cbAutoEdit.TabIndex = 3;
			this.cbAutoEdit.Text = "AutoEdit";
			this.cbAutoEdit.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
			// 
			// tbStatusText
			// 
			this.tbStatusText.Location = new System.Drawing.Point(174, 119); 
			this.tbStatusText.Name = "tbStatusText";
			this.tbStatusText.Size = new System.Drawing.Size(352, 21);
			this.tbStatusText.TabIndex = 11;
			this.tbStatusText.Text = "";
			this.tbStatusText.TextChanged += new System.EventHandler(this.OnCheckedChanged);
			// 
			// lStatusText
			// 
			this.lStatusText.AutoSize = true;
			this.lStatusText.Location = new System.Drawing.Point(105, 122);
			this.lStatusText.Name = "lStatusText";
			this.lStatusText.Size = new System.Drawing.Size(68, 14);
			this.lStatusText.TabIndex = 2;
			this.lStatusText.Text = "Status Text: ";
			// 
			// opSearchOptions
			// 
			this.opSearchOptions.HighColumnsCountBound = 5;
			this.opSearchOptions.Location = new System.Drawing.Point(12, 243);
			this.opSearchOptions.LowColumnsCountBound = 5;
			this.opSearchOptions.Name = "opSearchOptions";
			this.opSearchOptions.OptionsObject = null;
			this.opSearchOptions.Size = new System.Drawing.Size(621, 84);
			this.opSearchOptions.Sort = true;
			this.opSearchOptions.SortEnumerator = null;
			this.opSearchOptions.TabIndex = 12;
			// 
			// opClientSideModeOptions
			// 
			this.opClientSideModeOptions.HighColumnsCountBound = 5;
			this.opClientSideModeOptions.Location = new System.Drawing.Point(12, 183);
			this.opClientSideModeOptions.LowColumnsCountBound = 5;
			this.opClientSideModeOptions.Name = "opClientSideModeOptions";
			this.opClientSideModeOptions.OptionsObject = null;
			this.opClientSideModeOptions.Size = new System.Drawing.Size(576, 32);
			this.opClientSideModeOptions.Sort = true;
			this.opClientSideModeOptions.SortEnumerator = null;
			this.opClientSideModeOptions.TabIndex = 12;
			// 
			// bvlProperties
			//
			this.bvlProperties.Caption = "Properties";
			this.bvlProperties.Location = new System.Drawing.Point(6, 42);
			this.bvlProperties.Name = "bvlProperties";
			this.bvlProperties.Size = new System.Drawing.Size(552, 16);
			this.bvlProperties.TabIndex = 21;
			// 
			// bvlClientSideModeOptions
			// 
			this.bvlClientSideModeOptions.Caption = "ClientSideMode Options";
			this.bvlClientSideModeOptions.Location = new System.Drawing.Point(6, 159);
			this.bvlClientSideModeOptions.Name = "bvlClientSideModeOptions";
			this.bvlClientSideModeOptions.Size = new System.Drawing.Size(552, 16);
			this.bvlClientSideModeOptions.TabIndex = 22;
			// 
			// bvlSearchOptions
			// 
			this.bvlSearchOptions.Caption = "Search Options";
			this.bvlSearchOptions.Location = new System.Drawing.Point(6, 219);
			this.bvlSearchOptions.Name = "bvlSearchOptions";
			this.bvlSearchOptions.Size = new System.Drawing.Size(552, 16);
			this.bvlSearchOptions.TabIndex = 23;
			// 
			// DataControllerPropertiesEditorFrame
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.pnlMain, 
																		  this.lbCaption,});
			this.Name = "DataControllerPropertiesEditorFrame";
			this.Size = new System.Drawing.Size(639, 432);
			this.Load += new EventHandler(this.MiscEditorFrame_Load);
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The Load event is wired to this empty handler, so loading the frame does nothing extra.
		/// </summary>
		private void MiscEditorFrame_Load(object sender, EventArgs e) { }

		/// <summary>
		/// EditingObject must be an ASPxDataController, because SearchOptions and
		/// ClientSideModeOptions are reached through a cast that throws InvalidCastException
		/// otherwise. Each manager is added before the method that registers its collaborators
		/// runs.
		/// </summary>
		protected override void InitCollaborationManagers() {
			// This manager is bound to the controller itself, so its collaborators name the
			// controller's top-level properties.
			AddCollaborationManager("Properties", EditingObject);
			InitPropertiesCollaborationManager();
			AddCollaborationManager("SearchOptions", ((ASPxDataController)EditingObject).SearchOptions);
			InitSearchOptionsCollaborationManager();
			AddCollaborationManager("ClientSideModeOptions", ((ASPxDataController)EditingObject).ClientSideModeOptions);
			InitClientSideModeOptionsCollaborationManager();
		}
		private void InitPropertiesCollaborationManager() {
			// Entry i of this array is bound to objects[i]. Inserting or removing a name without
			// doing the same in the control array shifts every later binding to the wrong
			// property.
			string[] sPropertyNames = new string[] {
				"AllowAppend",
				"AllowDelete",
				"AllowEdit",
				"AllowInsert",
				"AutoDataSourceChanging",
				"AutoEdit",
				"AutoIncrementKeyField",
				"CancelChanges",
				"ClientSideMode",
				"ReadOnly",
				"StatusText"
			};
			// tbStatusText comes last so that it pairs with "StatusText", the only name bound to a
			// text box rather than a check box.
			System.Windows.Forms.Control[] objects = new System.Windows.Forms.Control[] {
				cbAllowAppend,
				cbAllowDelete,
				cbAllowEdit,
				cbAllowInsert,
				cbAutoDataSourceChanging,
				cbAutoEdit,
				cbAutoIncrementKeyField,
				cbCancelChanges,
				cbClientSideMode,
				cbReadOnly,
				tbStatusText
			};

			// The loop is bounded by the name count, so a control array shorter than the name
			// array throws IndexOutOfRangeException.
			for (int i = 0; i < sPropertyNames.Length; i++) {
				// Both arrays hold eleven entries, so this runs eleven times, once per name and
				// control pair.
				AddCollaborator(objects[i], sPropertyNames[i]);
			}
		}
		public void InitSearchOptionsCollaborationManager() {
			// InitializeComponent leaves OptionsObject null, so it is pointed at the live
			// SearchOptions before the change handler is attached and the panel's Colaborators are
			// registered.
			opSearchOptions.OptionsObject = ((ASPxDataController)EditingObject).SearchOptions;
			// After this call, the panel's option controls raise the same OnCheckedChanged handler
			// as the check boxes.
			opSearchOptions.AssignEvent(new System.EventHandler(OnCheckedChanged));
			AddCollaborators(opSearchOptions.Colaborators);
		}
		public void InitClientSideModeOptionsCollaborationManager() {
			// This is the same sequence as for search options, applied to ClientSideModeOptions.
			opClientSideModeOptions.OptionsObject = ((ASPxDataController)EditingObject).ClientSideModeOptions;
			opClientSideModeOptions.AssignEvent(new System.EventHandler(OnCheckedChanged));
			AddCollaborators(opClientSideModeOptions.Colaborators);
		}
	}
}
