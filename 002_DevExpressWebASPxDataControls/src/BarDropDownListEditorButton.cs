/*
 * Combines a drop-down list, a text editor and a button into one bar item, laid out as cells of a
 * single row in a nested table. The item inherits list contents and format handling from
 * BarDropDownList and adds the editor's width, tooltip and text, the text being
 * CurrentSearchString. CreateItemHierarchy builds the nested table, row and cells, and it must run
 * before PrepareItemHierarchy. The prepare step styles the nested table and then prepares the
 * list, editor, button and template container. The focus, blur and mouse-up handlers for both the
 * list and the editor are returned for every ButtonType. Element ids ending in "Ddl" and "Edt"
 * tell the two inputs apart.
 */
using System;
using System.Web.UI.WebControls;
using System.ComponentModel;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls {
    public class BarDropDownListEditorButton : BarDropDownList {
        [
        DefaultValue(typeof(Unit), ""), NotifyParentProperty(true),
        Description("Gets or sets the width of the dropdown editor displayed within the compound BarButtonType.Search bar button. ")
        ]
        public Unit DropDownListEditorWidth {
            // Stored under the key "DdlEditorWidth". When empty, GetDropDownListEditorWidth falls
            // back to the base rule, which uses Width for SelectPage.
            get { return GetUnitProperty("DdlEditorWidth", Unit.Empty); }
            set { SetUnitProperty("DdlEditorWidth", Unit.Empty, value); }
        }
        [
        DefaultValue(""), NotifyParentProperty(true),
        Description("Gets or sets the tooltip text for an editor element of the compound BarButtonType.Search bar button. ")
        ]
        public string EditorToolTip {
            // An empty value makes GetEditorToolTip fall back to the bar's ToolTipSearchEditor
            // text.
            get { return GetStringProperty("EditorToolTip", ""); }
            set { SetStringProperty("EditorToolTip", "", value); }
        }
        [
        DefaultValue(typeof(Unit), ""), NotifyParentProperty(true),
        Description("Gets or sets the width of an editor element displayed within the compound BarButtonType.Search bar button. ")
        ]
        public Unit EditorWidth {
            get { return GetUnitProperty("EditorWidth", Unit.Empty); }
            set { SetUnitProperty("EditorWidth", Unit.Empty, value); }
        }
        /// <summary>
        /// Created in CreateItemHierarchy and null before it runs, which is why
        /// PrepareItemHierarchy checks fItemsTable before styling it.
        /// </summary>
        protected Table fItemsTable = null;
        protected TableRow fItemsRow = null;
        public BarDropDownListEditorButton() {}
        public BarDropDownListEditorButton(BarButtonType buttonType)
            : base(buttonType) {}
        public override void Assign(CollectionItem source) {
            if(source is BarDropDownListEditorButton) {
                this.DropDownListEditorWidth = (source as BarDropDownListEditorButton).DropDownListEditorWidth;
                this.EditorToolTip = (source as BarDropDownListEditorButton).EditorToolTip;
                this.EditorWidth = (source as BarDropDownListEditorButton).EditorWidth;
            }
            base.Assign(source);
        }
        /// <summary>
        /// Builds an optional indent cell, then the item cell holding a one-row table. The row's
        /// cells hold, in order, the list, the editor and the button.
        /// </summary>
        protected internal override void CreateItemHierarchy(WebControl parentControl) {
            if (!HorizontalIndent.IsEmpty)
                CreateIndentCell(parentControl, ref fItemIndentCell);
            CreateCell(parentControl, ref fItemCell);
            this.fItemsTable = new Table();
            fItemCell.Controls.Add(fItemsTable);
            this.fItemsRow = new TableRow();
            fItemsTable.Controls.Add(fItemsRow);
            TableCell ddlCell = new TableCell();
            fItemsRow.Controls.Add(ddlCell);
            if (!IsNativeLookAndFeel())
                CreateDropDownList(ddlCell, ref fComboBox);
            else
                CreateNativeDropDownList(ddlCell, ref fNativeComboBox);
            TableCell editorCell = new TableCell();
            fItemsRow.Controls.Add(editorCell);
            if (!IsNativeLookAndFeel())
                CreateEditor(editorCell, ref fEditor);
            else
                CreateNativeEditor(editorCell, ref fNativeEditor);
            // When there is no template, or the bar instantiates templates inside buttons, the
            // button gets its own cell. Otherwise CreateButton receives the row itself as its
            // parent.
            if (GetTemplate() == null || Bar.InstantiateTemplatesInButtons) {
                TableCell templateCell = new TableCell();
                fItemsRow.Controls.Add(templateCell);
                CreateButton(templateCell, ref fButton, ref fTemplateContainer);
            }
            else {
                CreateButton(fItemsRow, ref fButton, ref fTemplateContainer);
            }
        }
        protected internal override void PrepareItemHierarchy() {
            PrepareCell(fItemCell);
            PrepareIndentCell(fItemIndentCell);
            if(fItemsTable != null) {
                // Zero padding and spacing keep the list, editor and button cells flush against
                // each other.
                fItemsTable.CellPadding = 0;
                fItemsTable.CellSpacing = 0;
                fItemsTable.Height = new Unit(0);
                fItemsTable.Width = new Unit(0);
            }
            // The base call prepares the item and indent cells again, along with whichever
            // drop-down list was created. The editor, button and template container are prepared
            // after it.
            base.PrepareItemHierarchy();
            PrepareEditor(fEditor);
            PrepareNativeEditor(fNativeEditor);
            PrepareButton(fButton);
            PrepareTemplateContainer(fTemplateContainer);
        }
        protected override string GetEditorText() {
            return this.CurrentSearchString;
        }
        /// <summary>
        /// Any non-empty EditorToolTip overrides the bar-wide search editor tooltip.
        /// </summary>
        protected override string GetEditorToolTip() {
            if(EditorToolTip != "")
                return EditorToolTip;
            return Bar.ButtonToolTips.ToolTipSearchEditor;
        }
        protected override string GetEditorFocusProcName() {
            // Uses the "Edt" id suffix so the client handler can tell the editor apart from the
            // list, which uses "Ddl".
            return string.Format("OnDNEdtFocus(event, \"{0}\", {1}, '{2}')",
                GetBarId(), Index, GetDefaultId(ButtonType) + "Edt");
        }
        protected override string GetEditorBlurProcName() {
            return string.Format("OnDNEdtBlur(event, \"{0}\", {1}, '{2}')",
                GetBarId(), Index, GetDefaultId(ButtonType) + "Edt");
        }
        /// <summary>
        /// Unlike the base class, which attaches these handlers only for SelectPage, this returns
        /// them for every ButtonType. The change handler is not overridden, so it is still set only
        /// for SelectPage.
        /// </summary>
        protected override string GetDropDownListFocusProc() {
            return string.Format("OnDNEdtFocus(event, \"{0}\", {1}, '{2}')",
                GetBarId(), Index, GetDefaultId(ButtonType) + "Ddl");
        }
        protected override string GetDropDownListMouseUpProc() {
            return string.Format("OnDNEdtMouseUp(event, \"{0}\", {1}, '{2}')",
                GetBarId(), Index, GetDefaultId(ButtonType) + "Ddl");
        }
        protected override string GetDropDownListBlurProc() {
            return string.Format("OnDNEdtBlur(event, \"{0}\", {1}, '{2}')",
                GetBarId(), Index, GetDefaultId(ButtonType) + "Ddl");
        }
        /// <summary>
        /// Priority order is DropDownListEditorWidth first, then the inherited rule, which uses
        /// Width for SelectPage and the base default otherwise.
        /// </summary>
        protected override Unit GetDropDownListEditorWidth() {
            if(!this.DropDownListEditorWidth.IsEmpty)
                return DropDownListEditorWidth;
            return base.GetDropDownListEditorWidth();
        }
        protected override Unit GetEditorWidth() {
            // An empty EditorWidth defers to the base editor width.
            if(!this.EditorWidth.IsEmpty)
                return EditorWidth;
            return base.GetEditorWidth();
        }
    }
}
