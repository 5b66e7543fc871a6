/*
 * Renders its items as a borderless HTML table of radio inputs, each with an optional image and a
 * label. GetItemCount counts the list items plus one when a default item exists. GetRowCount and
 * GetColumnCount turn that count, RepeatColumns and RepeatDirection into grid dimensions.
 * RenderEditor walks the grid, mapping each cell to an item index row by row for horizontal layout
 * and column by column for vertical. Cells past the last item hold either the default item or an
 * empty cell.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Configuration;
using System.Drawing.Design;
namespace DevExpress.Web.ASPxDataControls {
	public class ASPxRadioButtonList: ASPxListEditBase {
		internal static readonly string RadioButtonListClientScriptObjectClass = "ASPxClientRadioButtonList";
		public ASPxRadioButtonList() : base() { }
		internal ASPxRadioButtonList(EditorProperties editorProperties, bool editMode) : base(editorProperties, editMode) { }
		protected override EditorProperties CreateEditorProperties() {
			return new RadioButtonListProperties(this);
		}
		[NotifyParentProperty(true), Category("Properties"), PersistenceMode(PersistenceMode.InnerProperty), Description("Gets or sets the properties specific to the .")]
		public new RadioButtonListProperties EditorProperties {
			get { return base.EditorProperties as RadioButtonListProperties; }
			set { base.EditorProperties = value; }
		}
		protected override string InitializeClientScriptObject(string localVarName, string dataControllerName, int fieldIndex) {
			string res = base.InitializeClientScriptObject(localVarName, dataControllerName, fieldIndex);
			// Appends an assignment to the client object so the script can tell horizontal layout
			// from vertical.
			if (this.EditorProperties.RepeatDirection == System.Web.UI.WebControls.RepeatDirection.Horizontal) 
				res += localVarName + ".isHorizontalLayout = true;\n";
			return res;
		}
		protected int GetItemCount() {
			int itemCount = this.EditorProperties.Items.Count;
			// The default item takes one extra slot after the last list item, at index
			// Items.Count.
			if (HasDefaultItem())
				itemCount ++;
			return itemCount;
		}
		protected int GetColumnCount() {
			// Horizontal with RepeatColumns 4 gives min(count, 4) columns. Vertical first takes
			// the row count as a ceiling, then the columns as the ceiling of count over rows: 9
			// items and RepeatColumns 4 give 3 rows and 3 columns, not 4. RenderEditor calls this
			// only after checking that the item count is positive, which keeps tmp above zero.
			if (this.EditorProperties.RepeatColumns > 0) {
				if (this.EditorProperties.RepeatDirection == System.Web.UI.WebControls.RepeatDirection.Horizontal) {
					if(GetItemCount() <= this.EditorProperties.RepeatColumns)
						return GetItemCount();
					else
						return this.EditorProperties.RepeatColumns;
				}
				else {
					int tmp = GetItemCount() / this.EditorProperties.RepeatColumns;
					if ((GetItemCount() % this.EditorProperties.RepeatColumns) > 0)
						tmp ++;
					int result = GetItemCount() / tmp;
					if ((GetItemCount() % tmp) > 0)
						result ++;
					return result;
				}
			} else {
				if (this.EditorProperties.RepeatDirection == System.Web.UI.WebControls.RepeatDirection.Horizontal) 
					return GetItemCount();
				else
					return 1;
			}
		}
		protected int GetRowCount() {
			if (this.EditorProperties.RepeatColumns > 0) {
				// Ceiling of the item count over RepeatColumns in either direction: 10 items and
				// RepeatColumns 4 give 3 rows.
				int tmp = GetItemCount() / this.EditorProperties.RepeatColumns;
				if ((GetItemCount() % this.EditorProperties.RepeatColumns) > 0)
					tmp ++;
				return tmp;
			} else {
				if (this.EditorProperties.RepeatDirection == System.Web.UI.WebControls.RepeatDirection.Horizontal)
					return 1;
				else
					return GetItemCount();
			}
		}		
		protected void RenderItem(HtmlTextWriter writer, string value, string text, string imageUrl, bool selected) {
			// The cell is opened before any attributes are added, so the attributes that follow
			// land on the input, not the td.
			writer.RenderBeginTag(HtmlTextWriterTag.Td);

			// A shared name groups all radio inputs of this editor; without a parent a Fake suffix
			// is used.
			if (this.Parent != null)
				writer.AddAttribute(HtmlTextWriterAttribute.Name, RenderID);
			else
				writer.AddAttribute(HtmlTextWriterAttribute.Name, RenderID + "Fake");

			// The id joins RenderID and the value, and the label below refers to it through its
			// for attribute, so clicking the text targets this input.
			writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID + value);
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "radio");
			writer.AddAttribute(HtmlTextWriterAttribute.Value, value);

			writer.AddAttribute("onfocus", String.Format(GetFocusProcName, RenderID));
			writer.AddAttribute("onblur", String.Format(LostFocusProcName, RenderID));

			// In read-only mode a click runs the cancel script instead of the change script.
			if (IsEditorReadOnly()) {
				writer.AddAttribute("onclick", String.Format(CancelChangesProcName, RenderID));
			}
			else {
				writer.AddAttribute("onclick", String.Format(ChangeProcName, RenderID));
			}

			if (selected)
				writer.AddAttribute(HtmlTextWriterAttribute.Checked, "");

			if (AccessKey != "")
				writer.AddAttribute(HtmlTextWriterAttribute.Accesskey, AccessKey);

			if (!Enabled)
				writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "");

			if (TabIndex != 0)
				writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, TabIndex.ToString());

			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();


			// An empty image URL renders no img tag; height and width are written only when set.
			if (imageUrl != "") {
				writer.AddAttribute(HtmlTextWriterAttribute.Align, "absmiddle");
				writer.AddAttribute("src", imageUrl);

				if (!this.EditorProperties.ItemImageHeight.IsEmpty)
					writer.AddAttribute(HtmlTextWriterAttribute.Height, this.EditorProperties.ItemImageHeight.ToString());

				if (!this.EditorProperties.ItemImageWidth.IsEmpty)
					writer.AddAttribute(HtmlTextWriterAttribute.Width, this.EditorProperties.ItemImageWidth.ToString());

				writer.AddStyleAttribute("margin-right", "4px");

				writer.RenderBeginTag(HtmlTextWriterTag.Img);
				writer.RenderEndTag();
			}
			
			writer.AddAttribute(HtmlTextWriterAttribute.For, RenderID + value);
			writer.RenderBeginTag(HtmlTextWriterTag.Label);			
			writer.Write(Internal.Utils.ReplaceHTMLSpecSymbols(text));
			writer.RenderEndTag();			

			writer.RenderEndTag();
		}

		
		protected override void RenderEditor(HtmlTextWriter writer) {
			// Inline styles, label style, id, size, disabled and tooltip are all queued before
			// RenderBeginTag(Table), so they end up on the table.
			foreach (string key in this.Style.Keys) {
				writer.AddStyleAttribute(key, this.Style[key]);
			}

			GetLookAndFeel().GetActualLabelStyle(this).AddAttributesToRender(writer, this);

			if (this.Parent != null)
				writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID);
					
			if (!EditorWidth.IsEmpty) 
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width, EditorWidth.ToString());
			if (!EditorHeight.IsEmpty) 
				writer.AddStyleAttribute(HtmlTextWriterStyle.Height, EditorHeight.ToString());

			if (!Enabled)
				writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "");
			if (ToolTip != "")
				writer.AddAttribute(HtmlTextWriterAttribute.Title, ToolTip);

			writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
			writer.RenderBeginTag(HtmlTextWriterTag.Table);

				if (GetItemCount() > 0) {
					bool defaultCell = false;
					int itemIndex = 0;
					int columns = GetColumnCount();
					int rows =  GetRowCount();

					for(int i = 0; i < rows; i++) {
						writer.RenderBeginTag(HtmlTextWriterTag.Tr);
							for (int j = 0; j < columns; j ++) {
								if (this.EditorProperties.RepeatDirection == System.Web.UI.WebControls.RepeatDirection.Horizontal) {
									// With 3 rows and 3 columns, the cell in row 1, column 2 maps
									// to 1*3+2 = 5 horizontally and 2*3+1 = 7 vertically.
									itemIndex = i * columns + j;
								} else {
									itemIndex = j * rows + i;
								}
								if (itemIndex < this.EditorProperties.Items.Count) {
									// When DisplayActualValue is false and nothing is selected,
									// the first item is checked.
									bool selected = ((itemIndex == SelectedIndex)
										||((!this.EditorProperties.DisplayActualValue) && (SelectedIndex == -1) && (itemIndex == 0)));
									RenderItem(writer, itemIndex.ToString(), this.EditorProperties.Items[itemIndex].Text, this.EditorProperties.Items[itemIndex].ImageUrl,selected);
								}
								else if ((HasDefaultItem()) && (itemIndex == this.EditorProperties.Items.Count))	{
									// The id is queued before RenderItem opens its td, so it lands
									// on the first cell at or past Items.Count; the flag keeps it
									// to one cell.
									if (!defaultCell) {
										writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID + "DefaultCell");
										defaultCell = true;
									}
									// The default item is posted as -1, shows DisplayEditText and
									// is always checked.
									RenderItem(writer, "-1", DisplayEditText, "", true);
								}
								else {
									if (!defaultCell) {
										writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID + "DefaultCell");
										defaultCell = true;
									}
									writer.RenderBeginTag(HtmlTextWriterTag.Td);
									writer.RenderEndTag();
								}
							}
						writer.RenderEndTag();
					}
				} 
				else if (HasUnboundItem()) {
					// With no items, a lone unchecked placeholder with value -1 is shown when
					// HasUnboundItem allows it.
					writer.RenderBeginTag(HtmlTextWriterTag.Tr);
					RenderItem(writer, "-1", UnboundText, "", false);
					writer.RenderEndTag();
				}

			writer.RenderEndTag();
		}

		protected internal override string GetClientScriptObjectClass() { 
			return RadioButtonListClientScriptObjectClass; 
		}
	}
}
