/*
 * Renders a drop-down control as a table with two rows: the first row holds an editor with the
 * drop-down button nested in it, and the second row, outside design time, holds the popup
 * container. CreateControlHierarchy builds these children, and PrepareControlHierarchy sets them
 * up from this control's properties and from IDs derived from GetRegisterID(). RegisterScripts
 * emits client script that constructs an ASPxLookAndFeelPopup and attaches close-up and drop-down
 * handlers. Subclasses supply extra handlers through GetInternalCloseUp and GetInternalDropDown.
 * PrepareControlHierarchy and RegisterScripts dereference Editor and Button, so
 * CreateControlHierarchy must run first.
 */
namespace DevExpress.Web.ASPxDataControls.Internal {
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Security.Permissions;
    using DevExpress.Web.ASPxDataControls;

    public class LookAndFeelPopup : LookAndFeelControl {

        protected const string LFPopupToggleProcName = "OnLFPToggle(this, '{0}')";
        protected const string LFPopupHideProcName = "OnLFPHide('{0}')";

        private LookAndFeelEditor editor = null;
        private LookAndFeelButton button = null;
        private LookAndFeelPopupContainer popupContainer = null;

        /// <summary>
        /// Defaults to true, so the editor is not typeable and mouse down on it toggles the popup.
        /// Set to false for a typeable editor whose mouse down hides the popup.
        /// </summary>
        private bool editorReadOnly = true;
        private string onBlur = "";
        private string onFocus = "";
        private string onCloseUp = "";
        private string onDropDown = "";
        private string onMouseDown = "";
        private string onMouseUp = "";
        private string onTextChanged = "";
        private Unit popupHeight = Unit.Empty;
        private Unit popupWidth = Unit.Empty;
        private bool readOnly = false;

        public LookAndFeelEditor Editor { 
            get { return editor; }
        }

        public LookAndFeelButton Button { 
            get { return button; }
        }

        public LookAndFeelPopupContainer PopupContainer { 
            get { return popupContainer; }
        }

        public bool EditorReadOnly { 
            get { return editorReadOnly; }
            set { editorReadOnly = value; }
        }

        public string OnCloseUp { 
            get { return onCloseUp; }
            set { onCloseUp = value; }
        }

        public string OnDropDown {
            get { return onDropDown; }
            set { onDropDown = value; }
        }

        public string OnMouseDown { 
            get { return onMouseDown; }
            set { onMouseDown = value; }
        }

        public string OnMouseUp {
            get { return onMouseUp; }
            set { onMouseUp = value; }
        }

        public string OnBlur { 
            get { return onBlur; }
            set { onBlur = value; }
        }

        public string OnFocus {
            get { return onFocus; }
            set { onFocus = value; }
        }

        public string OnTextChanged {
            get { return onTextChanged; }
            set { onTextChanged = value; }
        }

        public Unit PopupHeight {
            get { return popupHeight; }
            set { popupHeight = value; }
        }

        public Unit PopupWidth {
            get { return popupWidth; }
            set { popupWidth = value; }
        }

        public bool ReadOnly {
            get { return readOnly; }
            set { readOnly = value; }
        }

        public LookAndFeelPopup(ASPxWebControl owner)
            :base(owner)
        {
        }

        /// <summary>
        /// Builds the startup script text. With register ID "p1" it starts with var popup = new
        /// ASPxLookAndFeelPopup("p1");. Each handler string becomes the body of a single-quoted new
        /// Function('...'), and empty strings add no line.
        /// </summary>
        private string CreateStartupScript() {
            string startupScrupt = "var popup = new ASPxLookAndFeelPopup(\"" + GetRegisterID() + "\");\n";

            // Subclass hooks are added before the user-supplied OnCloseUp and OnDropDown handlers.
            if(GetInternalCloseUp() != "")
                startupScrupt += "popup.CloseUp.AddHandler(new Function('" + GetInternalCloseUp() + "'));\n";
            if(GetInternalDropDown() != "")
                startupScrupt += "popup.DropDown.AddHandler(new Function('" + GetInternalDropDown() + "'));\n";

            if(OnCloseUp != "")
                startupScrupt += "popup.CloseUp.AddHandler(new Function('" + OnCloseUp + "'));\n";
            if(OnDropDown != "")
                startupScrupt += "popup.DropDown.AddHandler(new Function('" + OnDropDown + "'));\n";

            if(PopupContainer != null)
            {
                // Only a set, positive width is written to the script. An empty or zero width
                // leaves popupContainerWidth unassigned, and height is handled the same way.
                if(!PopupContainer.Width.IsEmpty)
                {
                    if(PopupContainer.Width.Value > 0)
                        startupScrupt += "popup.popupContainerWidth = " + Utils.GetUnitScript(PopupContainer.Width) + ";\n";
                }

                if(!PopupContainer.Height.IsEmpty)
                {
                    if(PopupContainer.Height.Value > 0)
                        startupScrupt += "popup.popupContainerHeight = " + Utils.GetUnitScript(PopupContainer.Height) + ";\n";
                }
            }

            return Utils.MakeJavascript(startupScrupt);
        }

        /// <summary>
        /// Starts from an empty style, copies the look-and-feel popup style for the owner when
        /// LookAndFeel is set, then copies PopupStyle second.
        /// </summary>
        public LookAndFeelStyle GetPopupStyle()
        {
            LookAndFeelStyle result = new LookAndFeelStyle();

            if(LookAndFeel != null)
                result.CopyFrom(LookAndFeel.GetActualPopupStyle(Owner));

            result.CopyFrom(PopupStyle);

            return result;
        }

        protected internal override void RegisterScripts(Page page)
        {
            // The shared popup script files are registered before the startup script, which is
            // registered under this control's register ID.
            ScriptsRegistrator.RegisterLookAndFeelPopupScripts(page, GetScriptFilesPath());
            ScriptsRegistrator.RegisterStartupScript(page, GetRegisterID(), CreateStartupScript());

            // Editor and Button are null before CreateControlHierarchy.
            Editor.RegisterScripts(page);
            Button.RegisterScripts(page);
        }

        public override void CreateControlHierarchy() {
            // Rows added to Controls are emitted inside the tbody by RenderContents in Render.
            TableRow dropDownRow = new TableRow();
            Controls.Add(dropDownRow);

            TableCell dropDownCell = new TableCell();
            dropDownRow.Cells.Add(dropDownCell);

            editor = new LookAndFeelEditor(Owner, LookAndFeelEditorRenderStyle.Table);
            dropDownCell.Controls.Add(editor);
            editor.CreateControlHierarchy();

            button = new LookAndFeelButton(Owner, LookAndFeelButtonRenderStyle.TdWithMargin);
            // The button goes into the editor's own controls rather than a separate cell, so it
            // renders within the editor.
            editor.Controls.Add(button);
            button.CreateControlHierarchy();

            // At design time no second row is built, and PopupContainer stays null for every later
            // check.
            if(!DesignTime)
            {
                dropDownRow = new TableRow();
                Controls.Add(dropDownRow);

                dropDownCell = new TableCell();
                // A zero-height, left-aligned cell holds the container.
                dropDownCell.Height = Unit.Pixel(0);
                dropDownCell.HorizontalAlign = HorizontalAlign.Left;
                dropDownRow.Cells.Add(dropDownCell);

                popupContainer = new LookAndFeelPopupContainer(Owner, this);
                dropDownCell.Controls.Add(popupContainer);
            }
        }

        public override void PrepareControlHierarchy() {
            // Child IDs are suffixed register IDs: "p1" gives "p1Edt", "p1Btn" and "p1Container".
            Editor.RegisterID = GetRegisterID() + "Edt";
            Editor.Height = Unit.Percentage(100);
            Editor.Width = Unit.Percentage(100);
            Editor.Enabled = Enabled;
            Editor.AccessKey = AccessKey;
            Editor.TabIndex = TabIndex;
            Editor.OnFocus = OnFocus;
            Editor.OnBlur = OnBlur;

            // In read-only mode the editor shows a default cursor, takes focus on its cell,
            // toggles the popup on mouse down and suppresses drag and text selection.
            if(EditorReadOnly)
            {
                Editor.Cursor = "default";
                Editor.FocusedElement = LookAndFeelEditorFocusedElement.Td;
                Editor.OnMouseDown = String.Format(LFPopupToggleProcName, GetRegisterID());
                Editor.OnDragStart = LFControlDragStartProcName;
                Editor.OnSelectStart = LFControlSelectStartProcName;
                Editor.ReadOnly = true;
            }
            else
            {
                // In editable mode the editor honours ReadOnly, fires OnTextChanged, focuses its
                // input and hides the popup on mouse down.
                Editor.ReadOnly = ReadOnly;
                Editor.OnChange = OnTextChanged;
                Editor.FocusedElement = LookAndFeelEditorFocusedElement.Input;
                Editor.OnMouseDown = String.Format(LFPopupHideProcName, GetRegisterID());
                // OnMouseUp goes to the button only in editable mode; in read-only mode Render
                // places it on the outer table instead.
                Button.OnMouseUp = OnMouseUp;
            }

            // Called only after every editor property above has been assigned.
            Editor.PrepareControlHierarchy();

            Button.RenderID = GetRegisterID() + "Btn";
            Button.RegisterID = GetRegisterID() + "Btn";
            Button.Enabled = Enabled;
            Button.Width = DropDownButtonWidth;
            // The button width is fixed only when DropDownButtonWidth is set explicitly.
            Button.FixedWidth = !DropDownButtonWidth.IsEmpty;
            Button.ImageUrl = DropDownImageUrl;
            Button.ImageHotTrackUrl = DropDownHotTrackImageUrl;
            Button.ImagePressedUrl = DropDownPressedImageUrl;
            // The button toggles the popup in both modes.
            Button.OnMouseDown = String.Format(LFPopupToggleProcName, GetRegisterID());
            Button.PrepareControlHierarchy();

            if(PopupContainer != null)
            {
                PopupContainer.RenderID = GetRegisterID() + "Container";

                // An empty PopupHeight or PopupWidth keeps the container's own size, which the
                // startup script may later emit.
                if(!PopupHeight.IsEmpty) PopupContainer.Height = PopupHeight;
                if(!PopupWidth.IsEmpty) PopupContainer.Width = PopupWidth;

                PopupContainer.OnMouseUp = OnMouseUp;

                PopupContainer.PrepareControlHierarchy();
            }
        }

        protected override void Render(HtmlTextWriterEx writer) {
            base.Render(writer);

            // Attributes queued on the writer apply to the next begin tag, which is the outer
            // table.
            if (RenderID != "") writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID);
            if (!Enabled) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "");
            if (ToolTip != "") writer.AddAttribute(HtmlTextWriterAttribute.Title, ToolTip);
            if (!Width.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Width.ToString());
            if (!Height.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.Height, Height.ToString());

            RenderStyleAttributes(writer);

            writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
            
            writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
            writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");

            // Mouse handlers go on the whole table only in read-only mode; in editable mode
            // OnMouseUp is wired to the button and container.
            if(EditorReadOnly)
            {
                if(OnMouseUp != "") writer.AddAttribute("onmouseup", OnMouseUp);
                if(OnMouseDown != "") writer.AddAttribute("onmousedown", OnMouseDown);
            }

            writer.RenderBeginTag(HtmlTextWriterTag.Table);
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "LFPopup");
                // The tbody carries the register ID and the "LFPopup" class, while the table
                // carries RenderID.
                writer.AddAttribute(HtmlTextWriterAttribute.Id, GetRegisterID());
                writer.RenderBeginTag(HtmlTextWriterTag.Tbody);
                RenderContents(writer);
                writer.RenderEndTag();
            writer.RenderEndTag();
        }

        /// <summary>
        /// An empty default adds no internal handler line to the startup script;
        /// LookAndFeelComboBox overrides this with a list box call.
        /// </summary>
        protected virtual string GetInternalCloseUp() {
            return "";
        }

        protected virtual string GetInternalDropDown() {
            return "";
        }
    }
}
