/*
 * Renders a list editor as an HTML table of radio inputs, one cell per item, laid out by
 * RepeatColumns and RepeatDirection. RenderEditor sizes the grid with GetColumnCount and
 * GetRowCount. Both count an optional default item through GetItemCount. RenderEditor maps each
 * cell to an item index and calls RenderItem to write the input, an optional image and a label.
 * The checked item follows SelectedIndex. The default item is written with value -1 and is always
 * checked. The client object script gets a horizontal-layout flag when items run across rows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls {
	[LicenseProvider(typeof(DevExpress.Web.ASPxDataControls.Design.ASPxControlLicenseProvider))]
	[ToolboxBitmap(typeof(ASPxRadioButtonList), "Bitmaps.ASPxRadioButtonList.bmp")]
	public class ASPxRadioButtonList : ASPxListEditBase {
		internal static readonly string RadioButtonListClientScriptObjectClass = "ASPxClientRadioButtonList";

		#region Properties
		[
		Category("Properties"),
		Description("Gets or sets the properties specific to the ASPxRadioButtonList."),
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true)
		]
		public new RadioButtonListProperties EditorProperties {
			get { return base.EditorProperties as RadioButtonListProperties; }
			set { base.EditorProperties = value; }
		}
		#endregion

		public ASPxRadioButtonList() {}
		
		internal ASPxRadioButtonList(EditorProperties editorProperties, bool editMode)
			: base(editorProperties, editMode) { }
		
		protected override EditorProperties CreateEditorProperties() {
			return new RadioButtonListProperties(this);
		}

		protected override void GetCreateClientObjectScript(StringBuilder stb,
			string localVarName, string dataControllerName, int fieldIndex)
		{
			base.GetCreateClientObjectScript(stb, localVarName, dataControllerName, fieldIndex);
			// Only horizontal layout adds the flag; vertical leaves the client object's own
			// setting.
			if(EditorProperties.RepeatDirection == RepeatDirection.Horizontal)
				stb.Append(localVarName + ".isHorizontalLayout = true;\n");
		}
		/// <summary>
		/// Counts the default item as one extra slot after the real items.
		/// </summary>
		protected int GetItemCount() {
			int result = EditorProperties.Items.Count;
			if(HasDefaultItem()) result++;
			return result;
		}

		/// <summary>
		/// Horizontal with RepeatColumns uses the smaller of the item count and RepeatColumns.
		/// Vertical computes rows = ceil(n / RepeatColumns), then columns = ceil(n / rows), which
		/// drops empty trailing columns. For example, 4 items with RepeatColumns 3 give 2 rows and
		/// 2 columns, not 3. The vertical path needs at least one item, or rows is zero;
		/// RenderEditor only calls it then.
		/// </summary>
		protected int GetColumnCount() {
			if(EditorProperties.RepeatColumns > 0) {
				if(EditorProperties.RepeatDirection == RepeatDirection.Horizontal) {
					if(GetItemCount() <= EditorProperties.RepeatColumns)
						return GetItemCount();
					else return EditorProperties.RepeatColumns;
				}
				else {
					int rows = GetItemCount() / EditorProperties.RepeatColumns;
					if(GetItemCount() % EditorProperties.RepeatColumns > 0) rows++;
					int result = GetItemCount() / rows;
					if(GetItemCount() % rows > 0) result++;
					return result;
				}
			}
			else {
				if(EditorProperties.RepeatDirection == RepeatDirection.Horizontal)
					return GetItemCount();
				else return 1;
			}
		}
		
		/// <summary>
		/// With RepeatColumns, rows = ceil(n / RepeatColumns) in either direction; for example, 7
		/// items and 3 columns give 3 rows. Without it, horizontal is one row and vertical is one
		/// row per item.
		/// </summary>
		protected int GetRowCount() {
			if(EditorProperties.RepeatColumns > 0) {
				int result = GetItemCount() / EditorProperties.RepeatColumns;
				if(GetItemCount() % EditorProperties.RepeatColumns > 0) result++;
				return result;
			}
			else {
				if(EditorProperties.RepeatDirection == RepeatDirection.Horizontal)
					return 1;
				else return GetItemCount();
			}
		}

		/// <summary>
		/// Writes one td holding a radio input, an optional image and a label. Every radio shares
		/// the name RenderID, or RenderID + "Fake" without a Parent, so they form one group. The
		/// value doubles as the id suffix that the label's for attribute points to.
		/// </summary>
		protected void RenderItem(HtmlTextWriter writer, string value, string text, string imageUrl, bool selected) {
			writer.RenderBeginTag(HtmlTextWriterTag.Td);

			if (Parent != null) writer.AddAttribute(HtmlTextWriterAttribute.Name, RenderID);
			else writer.AddAttribute(HtmlTextWriterAttribute.Name, RenderID + "Fake");
			writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID + value);
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "radio");
			writer.AddAttribute(HtmlTextWriterAttribute.Value, value);
			writer.AddAttribute("onfocus", string.Format(GetFocusProcName, RenderID));
			writer.AddAttribute("onblur", string.Format(LostFocusProcName, RenderID));
			// When read-only, a click runs the cancel handler instead of the change handler.
			if(IsEditorReadOnly())
				writer.AddAttribute("onclick", string.Format(CancelChangesProcName, RenderID));
			else
				writer.AddAttribute("onclick", string.Format(ChangeProcName, RenderID));
			if(selected) writer.AddAttribute(HtmlTextWriterAttribute.Checked, "");
			if(AccessKey != "") writer.AddAttribute(HtmlTextWriterAttribute.Accesskey, AccessKey);
			if(!Enabled) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "");
			if(TabIndex != 0) 
				writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, TabIndex.ToString());
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();

			// The image is written only for a non-empty URL; default and unbound items pass "".
			if(imageUrl != "") {
				writer.AddAttribute(HtmlTextWriterAttribute.Align, "absmiddle");
				writer.AddAttribute(HtmlTextWriterAttribute.Src, imageUrl);
				if (!EditorProperties.ItemImageHeight.IsEmpty)
					writer.AddAttribute(HtmlTextWriterAttribute.Height, EditorProperties.ItemImageHeight.ToString());
				if (!EditorProperties.ItemImageWidth.IsEmpty)
					writer.AddAttribute(HtmlTextWriterAttribute.Width, EditorProperties.ItemImageWidth.ToString());
				writer.AddStyleAttribute("margin-right", "4px");
				writer.RenderBeginTag(HtmlTextWriterTag.Img);
				writer.RenderEndTag();
			}

			writer.AddAttribute(HtmlTextWriterAttribute.For, RenderID + value);
			writer.RenderBeginTag(HtmlTextWriterTag.Label);
			writer.Write(Utils.ReplaceHTMLSpecSymbols(text));
			writer.RenderEndTag();
			// Closes the label, then the td opened at the start.
			writer.RenderEndTag();
		}
      
		protected override void RenderEditor(HtmlTextWriter writer) {
			// Copies every inline Style entry onto the outer table.
			foreach(string key in Style.Keys)
				writer.AddStyleAttribute(key, Style[key]);

			GetLookAndFeel().GetActualLabelStyle(this).AddAttributesToRender(writer, this);

			// The table id is written only with a Parent, matching the name fallback in
			// RenderItem.
			if (Parent != null) writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID);
			if(!EditorWidth.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width, EditorWidth.ToString());
			if(!EditorHeight.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Height, EditorHeight.ToString());
			if(!Enabled) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "");
			if(ToolTip != "") writer.AddAttribute(HtmlTextWriterAttribute.Title, ToolTip);
			writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			int itemIndex = 0;
			if(GetItemCount() > 0) {
				bool renderTagForDefaultItem = false;
				int columnCount = GetColumnCount();
				int rowCount = GetRowCount();
				for(int currentRow = 0; currentRow < rowCount; currentRow++) {
					writer.RenderBeginTag(HtmlTextWriterTag.Tr);
					for(int currentColumn = 0; currentColumn < columnCount; currentColumn++) {
						// Horizontal fills row by row and vertical fills column by column. For
						// example, with 3 rows and 3 columns vertically, row 1, column 2 maps to
						// 2*3+1 = 7.
						if(EditorProperties.RepeatDirection == RepeatDirection.Horizontal)
							itemIndex = currentRow * columnCount + currentColumn;
						else itemIndex = currentColumn * rowCount + currentRow;
						// Indices past the real items belong to the default item, at exactly
						// Items.Count, or are empty cells.
						if(itemIndex < EditorProperties.Items.Count) {
							RenderItem(writer, itemIndex.ToString(), EditorProperties.Items[itemIndex].Text,
								EditorProperties.Items[itemIndex].ImageUrl, itemIndex == SelectedIndex);
						}
						else if(HasDefaultItem() && itemIndex == EditorProperties.Items.Count) {
							// The first default or empty cell gets the id RenderID +
							// "DefaultCell". The attribute is queued here and taken by the next td
							// begin tag, inside RenderItem or below. The flag keeps the id unique.
							if(!renderTagForDefaultItem) {
								writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID + "DefaultCell");
								renderTagForDefaultItem = true;
							}
							RenderItem(writer, "-1", DisplayEditText, "", true);
						}
						else {
							if(!renderTagForDefaultItem) {
								writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID + "DefaultCell");
								renderTagForDefaultItem = true;
							}
							writer.RenderBeginTag(HtmlTextWriterTag.Td);
							writer.RenderEndTag();
						}
					}
					writer.RenderEndTag();
				}
			}
			else if(HasUnboundItem()) {
				// With no items at all, a single unchecked placeholder row is written instead of
				// the grid.
				writer.RenderBeginTag(HtmlTextWriterTag.Tr);
				RenderItem(writer, "-1", UnboundText, "", false);
				writer.RenderEndTag();
			}
			writer.RenderEndTag();
		}

		protected internal override string GetClientObjectClass() {
			return RadioButtonListClientScriptObjectClass;
		}
	}
}
