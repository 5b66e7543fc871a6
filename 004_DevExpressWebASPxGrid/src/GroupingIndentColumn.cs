/*
 * An internal fixed-width column that fills the indent cells to the left of grouped rows. Its
 * width follows the grid's GroupRowIndent, or is 20 when no grid is attached, and the FixedWidth
 * and Width setters ignore any value. For each data-bound row cell it works out from the column
 * index which grouping level the cell stands for. It then picks one of four styles: expanded or
 * collapsed button at the row's own group level, last-row indent when a group closes after this
 * row, or plain indent. Header cells return false from InitializeCell, and ShowFooter returns
 * false.
 */
using System;
using System.Security.Permissions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using DevExpress.Web.ASPxDataControls;


namespace DevExpress.Web.ASPxGrid
{
    internal class GroupingIndentColumn : Column
    {
        public override bool FixedWidth
        {
            get
            {
                return true;
            }
            set { }
        }
        protected override string ColumnType { get { return "GroupingIndentColumn"; } }
        public override Unit Width
        {
            get
            {
                if (ASPxGrid == null)
                    return 20;
                return ASPxGrid.GroupRowIndent;
            }
            set { }
        }

        /// <summary>
        /// When another visible row follows, this returns true if that row's level is at or below
        /// groupLevel and this row shows nothing beneath it (a group item, a preview, or an item
        /// with no preview). Example: groupLevel 1 and next row level 1 gives 1 &lt;= 1. For the
        /// last visible row the result is item.ItemIndex &lt; PageSize - 1.
        /// </summary>
        private bool IsLastRowInGroup(ASPxGridItem item, int groupLevel)
        {
            int absoluteVisibleIndex = ASPxGrid.GetAbsoluteVisibleIndexByRowIndex(item.Row.Index);
            if (absoluteVisibleIndex < ASPxGrid.VisibleRowCount - 1)
            {
                int nextRowIndex = ASPxGrid.GetRowIndexByAbsoluteVisibleIndex(absoluteVisibleIndex + 1);
                return (ASPxGrid.Rows[nextRowIndex].Level <= groupLevel &&
                        (item.ItemType == ItemType.GroupItem || item.ItemType == ItemType.Preview || !ASPxGrid.ShowItemPreview(item)));
            }
            else return item.ItemIndex < ASPxGrid.PageSize - 1;
        }
        private void ApplyGroupRowIndentStyle(TableCell cell, ASPxGridItem item, int groupLevel)
        {
            int level = item.Row.Level;
            string cssClass = ASPxGrid.GetActualGroupIndentStyle().CssClass;
            // With no CSS class on the actual indent style, the cell gets a class name. Otherwise
            // it gets the CSS class plus inline attributes chosen by the same four-way rule.
            if (cssClass == "")
            {
                // Only the cell whose level equals the row's own level, for rows above the deepest
                // grouping level, gets the expand-button style. Every other cell gets the last-row
                // style or the plain indent style.
                cell.Attributes.Add("class", (level < ASPxGrid.GetGroupCount() && level == groupLevel) ? item.Row.Expanded ?
                    ASPxGrid.GetExpandBtnExpandedCellStyleName() : ASPxGrid.GetExpandBtnCollapsedCellStyleName() :
                    IsLastRowInGroup(item, groupLevel) ? ASPxGrid.GetGroupLastRowIndentStyleName() : ASPxGrid.GetGroupRowIndentStyleName());
                return;
            }
            cell.CssClass = cssClass;
            DevExpress.Web.ASPxDataControls.Internal.StyleAttributeCollection cellStyles = (level < ASPxGrid.GetGroupCount() && level == groupLevel) ?
                item.Row.Expanded ?
                ASPxGrid.GetExpandBtnExpandedCellStyleAttributes() :
                ASPxGrid.GetExpandBtnCollapsedCellStyleAttributes() :
                IsLastRowInGroup(item, groupLevel) ?
                ASPxGrid.GetGroupLastRowIndentStyleAttributes() :
                ASPxGrid.GetGroupRowIndentStyleAttributes();
            foreach (string key in cellStyles)
                cell.Style.Add(key, cellStyles[key]);
        }
        protected override bool InitializeCell(TableCell cell, int columnIndex, ASPxGridItem item, bool dataBind)
        {
            switch (item.ItemType)
            {
                case ItemType.Header:
                    return false;
                case ItemType.Item:
                case ItemType.AlternatingItem:
                case ItemType.GroupItem:
                case ItemType.EditItem:
                case ItemType.Preview:
                    if (dataBind)
                    {
                        // Left fixed columns and the indicator column come before the indent
                        // cells. Example: 2 fixed columns, indicator shown and columnIndex 4 give
                        // groupLevel 4 - (2 + 1) = 1.
                        int groupLevel = columnIndex - (ASPxGrid.GetFixedColumnCount(FixedColumPosition.Left, null) + (ASPxGrid.AppearanceOptions.ShowIndicator ? 1 : 0));
                        ApplyGroupRowIndentStyle(cell, item, groupLevel);
                        CreateEmptyImage(cell);
                        // The first indent cell drops its left border.
                        if (groupLevel == 0) cell.Style.Add("border-left-style", "none");
                    }
                    break;
                case ItemType.Search:
                    // Search-row cells always take the plain indent style with no left border.
                    if (dataBind)
                    {
                        cell.Attributes.Add("class", ASPxGrid.GetGroupRowIndentStyleName());
                        cell.Style.Add("border-left-style", "none");
                        CreateEmptyImage(cell);
                    }
                    break;
                case ItemType.Footer:
                    break;
                default:
                    base.InitializeCell(cell, columnIndex, item, dataBind);
                    break;
            }
            return true;
        }
        protected override bool ShowFooter()
        {
            return false;
        }
        protected override void PrepareCell(TableCell cell, ASPxGridItem item)
        {
            // Only footer cells go through the base preparation. Search and all other cell types
            // get nothing here.
            switch (item.ItemType)
            {
                case ItemType.Footer:
                    base.PrepareCell(cell, item);
                    break;
                case ItemType.Search:
                    break;
            }
        }
    }
}
