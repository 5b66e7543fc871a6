/*
 * Edits the named styles of a web control. The list on the left shows ControlStyle first, then the
 * sorted style names that the designer reports. Selecting one or more entries puts the matching
 * style objects into the property grid together. The browser preview is enabled only when a single
 * named style is selected, and that style's attributes are rendered into the preview cell.
 * FillBuffer copies every named style into a frame-local buffer and FlushBuffer copies them back.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Web.UI;
using System.Web.UI.Design.WebControls;
using DevExpress.Web.ASPxDataControls.Design.Helpers;
using DevExpress.Web.ASPxDataControls.Design.UIControls;

namespace DevExpress.Web.ASPxDataControls.Design.Frames {
	public class StyleDesignerFrame : ASPxPGPreviewFrame {
		#region Constants
		private const string controlStyleItemName = "ControlStyle";
		#endregion
		private System.Windows.Forms.ListBox lbStyles;
		private Bevel bvlAvailableStyles;
		private System.Windows.Forms.Panel pnlStylesCaption;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Fetched from the designer on first use and then cached.
		/// </summary>
		private string[] componentStyles = null;
		private Hashtable bufferStyles = new Hashtable();

		#region Constructors and Initialization section
		public StyleDesignerFrame() {
			InitializeComponent();
			InitializeListBox();
		}
		#endregion
		#region Base Forced Members implementation

		private System.Web.UI.WebControls.WebControl EditingWebControl {
			get { return this.EditingComponent as System.Web.UI.WebControls.WebControl; }
		}
		private ISupportStylesFrame StylableComponent {
			get { return InitInfo.EditingObjectDesigner as ISupportStylesFrame; }
		}
		private int SelectedStylesCount {
			get { return lbStyles.SelectedIndices.Count; }
		}
		private string[] ComponentStyles {
			get { 
				if(componentStyles == null) componentStyles = StylableComponent.GetStyles();
				return componentStyles;
			}
		}
		/// <summary>
		/// Returns the buffered copy of a style, creating an empty LookAndFeelStyle the first time
		/// a name is asked for.
		/// </summary>
		private LookAndFeelStyle this[string styleName] { 
			get {
				if(bufferStyles[styleName] == null) bufferStyles.Add(styleName, new LookAndFeelStyle());
				return bufferStyles[styleName] as LookAndFeelStyle; }
		}
		/// <summary>
		/// Returns the frame itself, so BufferedStyle[name] reads through the indexer above.
		/// </summary>
		private StyleDesignerFrame BufferedStyle{
			get {return this;}
		}
		#endregion
		
		protected override void Dispose( bool disposing ) {
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent() {
			lbStyles = new System.Windows.Forms.ListBox();
			bvlAvailableStyles = new Bevel();
			pnlStylesCaption = new System.Windows.Forms.Panel();
			pnlLeft.SuspendLayout();
			pnlRight.SuspendLayout();
			pnlMain.SuspendLayout();
			pnlStylesCaption.SuspendLayout();
			this.SuspendLayout();
			// 
			// browserUserControl
			// 
			this.browserUserControl.Location = new System.Drawing.Point(0, 291);
			this.browserUserControl.Size = new System.Drawing.Size(515, 112);
			this.browserUserControl.BeforeCellGenerate += new DevExpress.Web.ASPxDataControls.Design.BeforeCellGenerateHandler(this.browserUserControl_BeforeCellGenerate);
			// 
			// pgMain
			// 
			this.pgMain.Size = new System.Drawing.Size(515, 273);
			// 
			// pnlLeft
			// 
			this.pnlLeft.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.lbStyles,
																				  this.pnlStylesCaption});
			this.pnlLeft.Size = new System.Drawing.Size(208, 403);
			// 
			// spVertical
			// 
			this.spVertical.Location = new System.Drawing.Point(208, 10);
			this.spVertical.Size = new System.Drawing.Size(3, 403);
			// 
			// pnlRight
			// 
			this.pnlRight.Location = new System.Drawing.Point(211, 10);
			this.pnlRight.Size = new System.Drawing.Size(515, 403);
			// 
			// lbCaption
			// 
			this.lbCaption.Size = new System.Drawing.Size(726, 24);
			// 
			// pnlMain
			// 
			this.pnlMain.Size = new System.Drawing.Size(726, 423);
			// 
			// lbStyles
			// 
			this.lbStyles.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbStyles.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.lbStyles.Location = new System.Drawing.Point(6, 18);
			this.lbStyles.Name = "lbStyles";
			this.lbStyles.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lbStyles.Size = new System.Drawing.Size(196, 381);
			this.lbStyles.TabIndex = 3;
			this.lbStyles.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lbStyles_DrawItem);
			this.lbStyles.SelectedIndexChanged += new System.EventHandler(this.lbStyles_SelectedIndexChanged);
			// 
			// bvlAvailableStyles
			// 
			this.bvlAvailableStyles.Caption = "Available Styles";
			this.bvlAvailableStyles.Dock = System.Windows.Forms.DockStyle.Fill;
			this.bvlAvailableStyles.Name = "bvlAvailableStyles";
			this.bvlAvailableStyles.Size = new System.Drawing.Size(196, 18);
			this.bvlAvailableStyles.TabIndex = 4;
			// 
			// pnlStylesCaption
			// 
			this.pnlStylesCaption.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.bvlAvailableStyles});
			this.pnlStylesCaption.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlStylesCaption.Location = new System.Drawing.Point(6, 0);
			this.pnlStylesCaption.Name = "pnlStylesCaption";
			this.pnlStylesCaption.Size = new System.Drawing.Size(196, 18);
			this.pnlStylesCaption.TabIndex = 5;
			// 
			// StyleDesignerFrame
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlMain,
																		  this.lbCaption});
			this.Name = "StyleDesignerFrame";
			this.Size = new System.Drawing.Size(726, 447);
			this.Load += new System.EventHandler(this.StyleDesignerFrame_Load);
			pnlLeft.ResumeLayout(false);
			pnlRight.ResumeLayout(false);
			pnlMain.ResumeLayout(false);
			pnlStylesCaption.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void StyleDesignerFrame_Load(object sender, System.EventArgs e) {
			FillStylesListBox();
		}

		private void InitializeListBox() {
			// The list is owner-drawn at a fixed height, so each item is set to one font height
			// plus a border at top and bottom.
			lbStyles.ItemHeight = this.Font.Height + SystemInformation.BorderSize.Height * 2;
		}

		private void FillStylesListBox() {
			for(int i = 0; i < ComponentStyles.Length; i++) {
				lbStyles.Items.Add( ComponentStyles[i].ToString() );
			}
			// Sorting once and then switching it off keeps the names in order while letting the
			// next Insert put ControlStyle at index 0; with Sorted left on, the inserted entry
			// would be sorted in with the rest.
			lbStyles.Sorted = true;	lbStyles.Sorted = false;
			lbStyles.Items.Insert(0, controlStyleItemName);
			try {
				lbStyles.SelectedIndex = 0;
			}
			catch(Exception) {
			}
		}

		#region Ligisters

		private void lbStyles_SelectedIndexChanged(object sender, System.EventArgs e) {
			// With nothing selected, the grid keeps the objects it already shows.
			if(SelectedStylesCount != 0) 
				ChangeEditingStyles();
			browserUserControl.Enabled = IsNeedGeneratePreview();
		}
		
		private void ChangeEditingStyles() {
			string[] styleNames = GetSelectedStyleNames();
			LookAndFeelStyle lookAndFeelStyle;
			ArrayList objList = new ArrayList();
			for(int i = 0; i < styleNames.Length; i++) {
				// ControlStyle maps to the web control's own ControlStyle, not to a named style,
				// so FillBuffer and FlushBuffer never touch it.
				if(styleNames[i] == controlStyleItemName) {
					objList.Add(EditingWebControl.ControlStyle);
				}
				else {
					lookAndFeelStyle = GetLookAndFeelStyleByName(styleNames[i]);
					objList.Add(lookAndFeelStyle);
				}
			}
			pgMain.SelectedObjects = objList.ToArray();
			// Example: selecting A and B gives the caption "A, B properties:".
			EditingObjectName = string.Join(", ", styleNames) + " properties:";
		}

		private string[] GetSelectedStyleNames() {
			// The array is sized from the selection count, which must match the number of
			// SelectedItems enumerated below.
			string[] styleNames = (string[])(Array.CreateInstance(typeof(string), SelectedStylesCount)) ;
			int i = 0;
			foreach(object obj in lbStyles.SelectedItems) {
				styleNames[i++] = obj.ToString();
			}
			return styleNames;
		}

		private LookAndFeelStyle GetLookAndFeelStyleByName(string styleName) {
			// Reads the property of the designer's style owner object that has the style's name; a
			// value that is not a LookAndFeelStyle gives null.
			return DevExpress.Web.ASPxDataControls.Design.DesignUtils.GetObjectPropertyValue(StylableComponent.GetStyleOwnerObject(), styleName) as LookAndFeelStyle;
		}

		private void browserUserControl_BeforeCellGenerate(object sender, BeforeCellGenerateEventArgs e) {
			// Writes the single selected style's attributes into the preview cell's writer.
			if(IsNeedGeneratePreview()) GetLookAndFeelStyleByName(GetSelectedStyleNames()[0]).AddAttributesToRender(e.Writer);
		}

		private bool IsNeedGeneratePreview() {
			return SelectedStylesCount == 1 && GetSelectedStyleNames()[0] != controlStyleItemName;
		}
		
		#endregion

		protected override void	FillBuffer() {
			for(int i = 0; i < ComponentStyles.Length; i++) {
				// Copies each live style into the buffer; FlushBuffer copies them the other way,
				// so both loops walk the same names.
				BufferedStyle[ComponentStyles[i]].Assign(GetLookAndFeelStyleByName(ComponentStyles[i]));
			}
		}
		protected override void FlushBuffer() {
			for(int i = 0; i < ComponentStyles.Length; i++) {
				GetLookAndFeelStyleByName(ComponentStyles[i]).Assign(BufferedStyle[ComponentStyles[i]]);
			}
		}


		#region Part of AdvancedCheckedListBox
		private void lbStyles_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e) {
			CustomTextDraw(e.Graphics, (e.State & DrawItemState.Focus) != 0, 
				(e.State & DrawItemState.Selected) != 0, e.Index, e.Bounds);
		}

		private void CustomTextDraw(Graphics gr, bool isItemFocused, bool isItemSelected, int itemIndex ,Rectangle rect) {
			Color textCol = isItemSelected ? SystemColors.HighlightText : SystemColors.WindowText;
			Color fillCol = isItemSelected ? SystemColors.Highlight : SystemColors.Window;
			using(Brush fillBrush = new SolidBrush(fillCol))
				gr.FillRectangle(fillBrush, rect);
			if(isItemFocused)
				ControlPaint.DrawFocusRectangle(gr, rect);

			// After FillStylesListBox, item 0 is ControlStyle, so it is drawn in bold.
			Font itemFont = (itemIndex == 0) ? new Font(pgMain.Font, FontStyle.Bold) : pgMain.Font;
			using(Brush brush = new SolidBrush(textCol))
				gr.DrawString(lbStyles.Items[itemIndex].ToString(), itemFont, brush, rect);
			if(itemIndex == 0)
				itemFont.Dispose();
		}

		#endregion
	}
}
