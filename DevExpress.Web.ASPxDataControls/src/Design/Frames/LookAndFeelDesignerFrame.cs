/*
 * Edits a LookAndFeel in a property grid beside a live HTML preview. On load, the object is copied
 * into a buffer, and a list is filled with the names of its public properties typed as
 * LookAndFeelStyle. Selecting names sends those style objects to the grid, and the preview is
 * enabled only for a single selection. Before each preview cell is written, the selected style's
 * attributes are rendered into it. If "apply kind" is on, a computed style found by reflection is
 * rendered instead. FlushBuffer copies the buffer back over the edited object.
 */
namespace DevExpress.Web.ASPxDataControls.Design.Frames {
	using System;

	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Reflection;

	using DevExpress.Web.ASPxDataControls;
	using Design;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	public class LookAndFeelDesignerFrame : DevExpress.Web.ASPxDataControls.Design.Frames.ASPxPGPreviewFrame {
		/// <summary>
		/// Snapshot taken in FillBuffer; FlushBuffer copies it back over the edited object.
		/// </summary>
		LookAndFeel bufferLookAndFeel;
		
		#region Private properties

		private System.Windows.Forms.ListBox lbStyles;
		private LookAndFeelKindPicker lookAndFeelKindPicker;

		/// <summary>
		/// Uses the designer's ISupportLookAndFeelFrame when a designer is present, and otherwise
		/// the directly edited object. Returns null when neither is set.
		/// </summary>
		private LookAndFeel EditingLookAndFeel {
			get {
				if(InitInfo.EditingObjectDesigner != null)
					return (InitInfo.EditingObjectDesigner as ISupportLookAndFeelFrame).GetLookAndFeel();
				else if(fDirectEditingObject != null)
					return fDirectEditingObject as LookAndFeel;
				else return null;
			}
		}
		private System.Windows.Forms.Label lStyles;
		/// <summary>
		/// Set while controls are being filled from the model, so their change handlers do not
		/// write the values back or refresh the preview.
		/// </summary>
		private bool mDirectSetting;
		/// <summary>
		/// Built once, on first use, from whatever the list holds at that moment. This requires
		/// AddStylesToListBox to have run already. Example: an item named "LabelStyle" maps to
		/// "GetActualLabelStyle".
		/// </summary>
		private Hashtable ActualFunctionNames {
			get {
				if(actualFunctionNames == null) {
					actualFunctionNames = new Hashtable();
					for(int i = 0; i < lbStyles.Items.Count; i++)
						actualFunctionNames.Add(lbStyles.Items[i].ToString(), GetAppropriateFunction(lbStyles.Items[i].ToString()));
				}
				return actualFunctionNames;
			}
		}
		private int SelectedStylesCount { get { return lbStyles.SelectedIndices.Count; } }
		#endregion
		

		public LookAndFeel BufferLookAndFeel {
			get {
				if(bufferLookAndFeel == null)
					bufferLookAndFeel = new LookAndFeel(null);
				return bufferLookAndFeel;
			}
		}

		private System.Windows.Forms.GroupBox gbLookAndFeelProperties;

		private System.ComponentModel.IContainer components = null;
		private Hashtable actualFunctionNames = null;
		
		public LookAndFeelDesignerFrame() {
			InitializeComponent();
		}

		protected override void Dispose( bool disposing ) {
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}


		#region Designer generated code
		private void InitializeComponent() {
			this.lbStyles = new System.Windows.Forms.ListBox();
			this.lookAndFeelKindPicker = new DevExpress.Web.ASPxDataControls.Design.LookAndFeelKindPicker();
			this.lStyles = new System.Windows.Forms.Label();
			this.gbLookAndFeelProperties = new System.Windows.Forms.GroupBox();
			this.cbNative = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.pnlLeft.SuspendLayout();
			this.pnlRight.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.gbLookAndFeelProperties.SuspendLayout();
			this.SuspendLayout();
			// 
			// browserUserControl
			// 
			this.browserUserControl.Location = new System.Drawing.Point(0, 366);
			this.browserUserControl.Size = new System.Drawing.Size(614, 112);
			this.browserUserControl.TabIndex = 7;
			this.browserUserControl.BeforeCellGenerate += new DevExpress.Web.ASPxDataControls.Design.BeforeCellGenerateHandler(this.browserUserControl_BeforeCellGenerate);
			this.browserUserControl.ApplyLookAndFeelKindChanged += new DevExpress.Web.ASPxDataControls.Design.ApplyLookAndFeelKindChangedHandler(this.browserUserControl_ApplyLookAndFeelKindChanged);
			// 
			// pgMain
			// 
			this.pgMain.Size = new System.Drawing.Size(614, 337);
			// 
			// pnlLeft
			// 
			this.pnlLeft.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.gbLookAndFeelProperties});
			this.pnlLeft.Size = new System.Drawing.Size(208, 478);
			// 
			// spVertical
			// 
			this.spVertical.Location = new System.Drawing.Point(208, 10);
			this.spVertical.MinExtra = 200;
			this.spVertical.MinSize = 208;
			this.spVertical.Size = new System.Drawing.Size(3, 478);
			// 
			// pnlRight
			// 
			this.pnlRight.Location = new System.Drawing.Point(211, 10);
			this.pnlRight.Size = new System.Drawing.Size(614, 478);
			// 
			// lbCaption
			// 
			this.lbCaption.Size = new System.Drawing.Size(825, 24);
			// 
			// pnlMain
			// 
			this.pnlMain.Size = new System.Drawing.Size(825, 498);
			// 
			// lbStyles
			// 
			this.lbStyles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lbStyles.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lbStyles.Location = new System.Drawing.Point(9, 117);
			this.lbStyles.Name = "lbStyles";
			this.lbStyles.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lbStyles.Size = new System.Drawing.Size(178, 355);
			this.lbStyles.Sorted = true;
			this.lbStyles.TabIndex = 5;
			this.lbStyles.SelectedIndexChanged += new System.EventHandler(this.lbStyles_SelectedIndexChanged);
			// 
			// lookAndFeelKindPicker
			// 
			this.lookAndFeelKindPicker.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lookAndFeelKindPicker.Kind = DevExpress.Web.ASPxDataControls.LookAndFeelKind.Style3D;
			this.lookAndFeelKindPicker.Location = new System.Drawing.Point(10, 24);
			this.lookAndFeelKindPicker.Name = "lookAndFeelKindPicker";
			this.lookAndFeelKindPicker.Size = new System.Drawing.Size(178, 24);
			this.lookAndFeelKindPicker.TabIndex = 0;
			this.lookAndFeelKindPicker.KindChanged += new DevExpress.Web.ASPxDataControls.Design.KindChangedHandler(this.lookAndFeelKindPicker_KindChanged);
			// 
			// lStyles
			// 
			this.lStyles.AutoSize = true;
			this.lStyles.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lStyles.Location = new System.Drawing.Point(10, 99);
			this.lStyles.Name = "lStyles";
			this.lStyles.Size = new System.Drawing.Size(38, 14);
			this.lStyles.TabIndex = 9;
			this.lStyles.Text = "Styles:";
			// 
			// gbLookAndFeelProperties
			// 
			this.gbLookAndFeelProperties.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.lookAndFeelKindPicker,
			this.lbStyles,
			this.lStyles,
			this.cbNative,
			this.label3});
			this.gbLookAndFeelProperties.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbLookAndFeelProperties.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.gbLookAndFeelProperties.Location = new System.Drawing.Point(6, 0);
			this.gbLookAndFeelProperties.Name = "gbLookAndFeelProperties";
			this.gbLookAndFeelProperties.Size = new System.Drawing.Size(196, 478);
			this.gbLookAndFeelProperties.TabIndex = 10;
			this.gbLookAndFeelProperties.TabStop = false;
			this.gbLookAndFeelProperties.Text = "LookAndFeel Properties";
			// 
			// cbNative
			// 
			this.cbNative.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbNative.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.cbNative.Location = new System.Drawing.Point(9, 72);
			this.cbNative.Name = "cbNative";
			this.cbNative.Size = new System.Drawing.Size(178, 21);
			this.cbNative.TabIndex = 10;
			this.cbNative.SelectedIndexChanged += new System.EventHandler(this.cbNative_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label3.Location = new System.Drawing.Point(10, 54);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(40, 14);
			this.label3.TabIndex = 11;
			this.label3.Text = "Native:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LookAndFeelDesignerFrame
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.pnlMain,
			this.lbCaption});
			this.Name = "LookAndFeelDesignerFrame";
			this.Size = new System.Drawing.Size(825, 522);
			this.Load += new System.EventHandler(this.WebStylePGDesigner_Load);
			this.pnlLeft.ResumeLayout(false);
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.gbLookAndFeelProperties.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Events handlers
		private void WebStylePGDesigner_Load(object sender, System.EventArgs e) {
			// The snapshot must come first so that later edits can be discarded.
			FillBuffer();
			AddStylesToListBox();
			FillComboboxes();
			InitUIControls();
		}

		private void FillComboboxes() {
			FillComboBoxFromEnum(cbNative, EditingLookAndFeel.Native.GetType());
		}

		/// <summary>
		/// Nothing has changed yet, so the Save button starts disabled.
		/// </summary>
		private void InitUIControls() {
			mDirectSetting = true;
			lookAndFeelKindPicker.Kind = EditingLookAndFeel.Kind;
			cbNative.Text = EditingLookAndFeel.Native.ToString();
			EnableSaveButton(false);
			mDirectSetting = false;
		}

		/// <summary>
		/// The list is sorted, so index 0 is the alphabetically first style. Setting it raises
		/// SelectedIndexChanged, which loads that style into the grid. At least one style property
		/// must exist for this to work.
		/// </summary>
		public void AddStylesToListBox() {
			PropertyInfo[] pi = EditingLookAndFeel.GetType().GetProperties();
			for(int i = 0; i < pi.Length; i++) {
				if(pi[i].PropertyType == typeof(LookAndFeelStyle) || pi[i].PropertyType.IsSubclassOf(typeof(LookAndFeelStyle)))
					lbStyles.Items.Add(pi[i].Name);
			}
			lbStyles.SelectedIndex = 0;
		}

		private void lbStyles_SelectedIndexChanged(object sender, System.EventArgs e) {
			if(SelectedStylesCount != 0)
				ChangeEditingStyles();
			// Multiple selection edits every selected style together in the grid, but the preview
			// only works for exactly one.
			browserUserControl.Enabled = SelectedStylesCount == 1; 
		}

		private void ChangeEditingStyles() {
			string[] selectedStylesNames = GetSelectedStyleNames();
			LookAndFeelStyle styleByName;
			ArrayList result = new ArrayList();
			for(int i = 0; i < selectedStylesNames.Length; i++) {
				styleByName = GetLookAndFeelStyleByName(selectedStylesNames[i]);
				result.Add(styleByName);
			}
			pgMain.SelectedObjects = result.ToArray();
			// Selecting A and B gives the caption "A, B  properties:".
			EditingObjectName = string.Join(", ", selectedStylesNames) + "  properties:";
		}

		private LookAndFeelStyle GetLookAndFeelStyleByName(string styleName) {
			return DesignUtils.GetObjectPropertyValue(EditingLookAndFeel, styleName) as LookAndFeelStyle;
		}

		private string[] GetSelectedStyleNames() {
			// The items are copied in the order the list reports its selected items.
			string[] selectedStyles = (string[])Array.CreateInstance(typeof(string), SelectedStylesCount);
			int i = 0;
			foreach(object item in lbStyles.SelectedItems)
				selectedStyles[i++] = item.ToString();
			return selectedStyles;
		}

		private void AddLookAndFeelStyleAttributesToRender(HtmlTextWriter output) {
			LookAndFeelStyle lafStyle = pgMain.SelectedObject as LookAndFeelStyle;
			// Nothing is rendered when more than one style is selected.
			if(lafStyle != null && SelectedStylesCount < 2) {
				if(browserUserControl.IsApplyLookAndFeelKind)
					lafStyle = GetActualLookAndFeelStyle();
				lafStyle.AddAttributesToRender(output);
			}
		}
		private void lookAndFeelKindPicker_KindChanged(object sender, KindChangedEventArgs e) {
			if(mDirectSetting) return;
			EditingLookAndFeel.Kind = lookAndFeelKindPicker.Kind;
			NotifyPropertyChanged();
			RefreshPreview(true);
		}

		private void browserUserControl_ApplyLookAndFeelKindChanged(object sender, EventArgs e) {
			RefreshPreview(false);
		}
		#endregion

		/// <summary>
		/// Only the first selected name is used. The named public method is invoked on the
		/// LookAndFeel with a new table WebControl as its only argument, and its result is cast to
		/// LookAndFeelStyle.
		/// </summary>
		private LookAndFeelStyle GetActualLookAndFeelStyle() {
			string[] selectedStylesNames = GetSelectedStyleNames();
			WebControl wc = new WebControl(HtmlTextWriterTag.Table);
			string functionName = (string)ActualFunctionNames[selectedStylesNames[0]];
			MethodInfo getActualStyle = EditingLookAndFeel.GetType().GetMethod(functionName);
			if(getActualStyle != null)
				return (LookAndFeelStyle)getActualStyle.Invoke(EditingLookAndFeel, new object[] { wc });
			else return null;
		}

		/// <summary>
		/// Substring tests run in order, and the first match wins. A name containing none of the
		/// substrings maps to null.
		/// </summary>
		private string GetAppropriateFunction(string styleName) {
			if(styleName.IndexOf("ScrollBarButtonStyle") != -1)
				return "GetActualScrollBarButtonStyle";
			else if(styleName.IndexOf("ButtonStyle") != -1)
				return "GetActualButtonStyle";
			else if(styleName.IndexOf("LabelStyle") != -1)
				return "GetActualLabelStyle";
			else if(styleName.IndexOf("EditorStyle") != -1)
				return "GetActualEditorStyle";
			else if(styleName.IndexOf("PopupStyle") != -1)
				return "GetActualPopupStyle";
			return null;
		}

		protected override void FillBuffer() {
			BufferLookAndFeel.Assign(EditingLookAndFeel);
		}

		/// <summary>
		/// Overwrites the edited object with the snapshot taken at load.
		/// </summary>
		protected override void FlushBuffer() {
			EditingLookAndFeel.Assign(BufferLookAndFeel);
		}

		private void browserUserControl_BeforeCellGenerate(object sender, BeforeCellGenerateEventArgs e) {
			AddLookAndFeelStyleAttributesToRender(e.Writer);
		}

		#region Carcass
		#region controls
		private System.Windows.Forms.ComboBox cbNative;
		private System.Windows.Forms.Label label3;
		#endregion
		
		#region events
		/// <summary>
		/// Items come from the enum type of Native, so the selected item is cast back to BooleanEx.
		/// </summary>
		private void cbNative_SelectedIndexChanged(object sender, System.EventArgs e) {
			if(mDirectSetting) return;
			EditingLookAndFeel.Native = (BooleanEx)cbNative.SelectedItem;
			RefreshPreview(true);
		}
		#endregion
		#endregion
	}
}
