/*
 * Defines the status-section item of a navigator bar and the table cell its templates are
 * instantiated in. Each section type selects, from tables indexed by the enum value, a default id,
 * a caption property and whether it is supported with each kind of data source. The displayed
 * value is computed from paging and row data unless Text is set. CreateItemHierarchy builds either
 * a label or a template container, and PrepareItemHierarchy then fills in ids, sizes and HTML. For
 * client-side render, CreateItemStartupScript adds a script call that registers the section. View
 * state holds the base state plus the name of a compiled template method.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls {
    /// <summary>
    /// The numeric value of each member indexes the parallel tables in BarStatusSection and in
    /// DataNavigatorManager, so inserting or reordering members shifts every lookup.
    /// </summary>
    public enum BarStatusSectionType {
        Status,
        PageIndex,
        PageCount,
        VisibleInterval,
        TotalVisible,
        TotalRows,
        RecordCount,
        Custom
    }

    public class BarStatusSection : BarItem {
        /// <summary>
        /// Each static table has one entry per BarStatusSectionType, in declaration order, and is
        /// read as table[(int)type].
        /// </summary>
        private static string[] statusSectionDefaultId = new string[] {"SS", "CPS", "PCS", "VOPS", "TVS", "TRS", "RCS", "CS"};
        /// <summary>
        /// Each entry names a property of Bar.StatusSectionCaptions that holds the default caption
        /// for that type. Custom has an empty name.
        /// </summary>
        private static string[] statusSectionDefaultCaptionProp = new string[] { "BarStatusSectionCaptionStatus", 
            "BarStatusSectionCaptionPageIndex", "BarStatusSectionCaptionPageCount", "BarStatusSectionCaptionVisibleInterval",
            "BarStatusSectionCaptionTotalVisible", "BarStatusSectionCaptionTotalRows", "BarStatusSectionCaptionRecordCount", ""};
        /// <summary>
        /// This table says whether a type is supported when the bar has a Navigatable source. The
        /// table below covers a NavigatableEx source.
        /// </summary>
        private static bool[] statusSectionSupportNavigatable = new bool[] {true, false, false, true, false, false, true, true};
        private static bool[] statusSectionSupportNavigatableEx = new bool[] { false, true, true, true, true, true, false, true  };

        private ITemplate statusSectionTemplate = null;
        protected ASPxBarStatusSectionCell fTemplateContainer = null;

        [DefaultValue(""), NotifyParentProperty(true), DescriptionAttribute("Gets or sets the status section's caption.")]
        public string Caption {
            // An empty caption is stored as null, so view state only holds a non-empty caption.
            get { object result = ViewState["Caption"]; return (result == null) ? "" : (string)result; }
            set {
                if(value == "") ViewState["Caption"] = null;
                else ViewState["Caption"] = value;
            }
        }
        [
        Browsable(false), DefaultValue(BarStatusSectionType.Custom)
        ]
        public BarStatusSectionType StatusSectionType {
            get { object result = ViewState["StatusSectionType"]; return (result == null) ? BarStatusSectionType.Custom : (BarStatusSectionType)result; }
            // The assignment is ignored once the owning bar is initialized, so the type can only
            // be set before that.
            set { if((Bar == null) || !Bar.Initialized) ViewState["StatusSectionType"] = value; }
        }
        [
        PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(ASPxBarStatusSectionCell)),
        DefaultValue(null), Browsable(false), ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden)
        ]
        public virtual ITemplate StatusSectionTemplate {
            get { return statusSectionTemplate; }
            set {
                statusSectionTemplate = value;
                // The bar is told to rebuild its controls so the new template takes effect.
                if(Bar != null) Bar.ControlsHierarchChanged();
            }
        }
        [
        NotifyParentProperty(true), DefaultValue(true), 
        DescriptionAttribute("Gets or sets a value specifying whether a colon and blank spaces are used to separate captions from their values within the status section.")
        ]
        public bool ShowSeparator {
            get { object result = ViewState["ShowSeparator"]; return (result == null) ? true : Convert.ToBoolean(result); }
            set {
                // True is the default and clears the entry, so only false is kept in view state.
                if(value) ViewState["ShowSeparator"] = null;
                else ViewState["ShowSeparator"] = value;
            }
        }

        private Unit fixedWidth = Unit.Empty;
        protected LookAndFeelLabel fStatusLabel = null;

        public BarStatusSection() : base() { }
        public BarStatusSection(BarStatusSectionType statusSectionType)
            : base() {
            StatusSectionType = statusSectionType;
        }

        public override void Assign(CollectionItem source) {
            if(source is BarStatusSection) {
                Caption = (source as BarStatusSection).Caption;
                StatusSectionTemplate = (source as BarStatusSection).StatusSectionTemplate;
                // The Caption, template and ShowSeparator setters apply their own rules, so a
                // default value leaves the view-state entry empty.
                ShowSeparator = (source as BarStatusSection).ShowSeparator;
            }
            base.Assign(source);
        }

        public override string ToString() {
            if(Name != "") return Name;
            if(Caption != "") return Caption;
            // Enum.GetNames orders names by value. Because the values here run 0 to 7, indexing by
            // (int)StatusSectionType gives the matching name.
            string[] names = Enum.GetNames(typeof(BarStatusSectionType));
            return names[(int)StatusSectionType];
        }

        protected internal override string CreateItemStartupScript(string localVarName) {
            string startupScript = base.CreateItemStartupScript(localVarName);
            // The registration call is added only for client-side render.
            if(Bar.IsClientSideRender()) {
                // A fixed width is sent only when the bar fixes section widths and a width has
                // been set through SetFixedWidth. Otherwise the script gets the literal null.
                string fixedWidthProperty = (Bar.FixStatusSectionsWidth && !GetFixedWidth().IsEmpty) ? Utils.GetUnitScript(GetFixedWidth()) : "null";
                startupScript += String.Format("{0}.AddBarStatusSection(\"{1}\", \"{2}\", {3}, \"{4}\", {5}, {6});\n",
                    localVarName, StatusSectionType.ToString(), Name, Index, GetDefaultId(StatusSectionType), 
                    Visible.ToString().ToLower(), fixedWidthProperty);
            }
            return startupScript;
        }

        protected string GetDefaultId(BarStatusSectionType statusSectionType) {
            return statusSectionDefaultId[(int)statusSectionType];
        }
        protected string GetDefaultCaption(BarStatusSectionType statusSectionType) {
            return GetPropertyStringValue(Bar.StatusSectionCaptions, statusSectionDefaultCaptionProp[(int)statusSectionType]);
        }

        protected override bool IsSupported() {
            if(Bar != null) {
                if((Navigatable != null) || (NavigatableEx != null)) {
                    // If both sources are set, the section is supported when either table allows
                    // its type. For example, PageIndex is rejected with only Navigatable and
                    // accepted when NavigatableEx is present.
                    if((Navigatable != null) && statusSectionSupportNavigatable[(int)StatusSectionType]) return true;
                    if((NavigatableEx != null) && statusSectionSupportNavigatableEx[(int)StatusSectionType]) return true;
                } else return true;
            }
            return false;
        }
        protected override string GetId() {
            // For example, a Status section at index 2 gets the bar id followed by SS2, which
            // keeps ids unique per position.
            return GetBarId() + GetDefaultId(StatusSectionType) + Index;
        }

        protected string GetCaption() {
            // The ": " separator is used only when both the section and the bar allow it.
            // Otherwise the caption ends in a single space. The result is HTML-escaped.
            string result = ((Caption == "") ? GetDefaultCaption(StatusSectionType) : Caption) + (ShowSeparator && Bar.ShowStatusSectionSeparator ? ": " : " ");
            return Utils.ReplaceHTMLSpecSymbols(result);
        }
        protected string GetText() {
            string result = Text;
            if(Text == "")
                switch(StatusSectionType) {
                    case BarStatusSectionType.Status: result = StatusText; break;
                    // The page index is shown 1-based, so CurrentPageIndex 0 displays as 1.
                    case BarStatusSectionType.PageIndex: result = (CurrentPageIndex + 1).ToString(); break;
                    case BarStatusSectionType.PageCount: result = PageCount.ToString(); break;
                    // FirstVisibleIndex 0 and LastVisibleIndex 10 give "1 - 10". When the indices
                    // are equal, for example 5 and 5, both ends get 1 added and the result is "6 -
                    // 6".
                    case BarStatusSectionType.VisibleInterval: result = (FirstVisibleIndex + 1).ToString() + " - " + (LastVisibleIndex + ((FirstVisibleIndex < LastVisibleIndex) ? 0 : 1)).ToString(); break;
                    case BarStatusSectionType.TotalVisible: result = VisibleRowCount.ToString(); break;
                    case BarStatusSectionType.TotalRows: result = RowCount.ToString(); break;
                    // Custom has no case here, so an empty Text stays empty.
                    case BarStatusSectionType.RecordCount: result = RecordCount.ToString(); break;
                }
            return Utils.ReplaceHTMLSpecSymbols(result);
        }
        protected string GetHTML() {
            // The span id is Text when Text is set and Data when the value is computed, so the two
            // can be told apart in the markup.
            return String.Format("&nbsp;{0}<SPAN id=\"{1}\">{2}</SPAN>&nbsp;", GetCaption(), (Text == "") ? "Data" : "Text", GetText());
        }

        protected internal override ITemplate GetTemplate() {
            // The section's own template takes precedence over the bar-wide status section
            // template.
            if(StatusSectionTemplate != null) return StatusSectionTemplate;
            else {
                if(Bar != null) return Bar.StatusSectionTemplate;
                return null;
            }
        }
        protected internal override Unit GetWidth() {
            return (!Width.IsEmpty) ? Width : Unit.Empty;
        }
        protected internal override int GetFixedWidthPart() {
            // This is the character count of the escaped caption plus the escaped value.
            return GetCaption().Length + GetText().Length;
        }
        protected internal override Unit GetFixedWidth() {
            return fixedWidth;
        }
        protected internal override void SetFixedWidth(Unit value) {
            fixedWidth = value;
        }

        protected virtual void CreateStatusLabel(WebControl parentControl, ref LookAndFeelLabel statusLabel, ref ASPxBarStatusSectionCell templateContainer) {
            ITemplate template = GetTemplate();
            if(template != null) {
                // The container gets the caption and value text together, so template code can
                // read them through the cell's Text property.
                templateContainer = Bar.CreateStatusSectionTemplateContainer(StatusSectionType, GetCaption() + GetText(), GetWidth(), GetHeight());
                template.InstantiateIn(templateContainer);
                // With InstantiateTemplatesInButtons, the container is wrapped in a label, so
                // PrepareStatusLabel also styles it. Otherwise the bare container is added and
                // PrepareTemplateContainer adds its title.
                if(Bar.InstantiateTemplatesInButtons) {
                    statusLabel = new LookAndFeelLabel(Bar, templateContainer, LookAndFeelLabelRenderStyle.Td, LookAndFeelLabelStyleType.StatusLabel);
                    parentControl.Controls.Add(statusLabel);
                } else parentControl.Controls.Add(templateContainer);
            } else {
                statusLabel = new LookAndFeelLabel(Bar, LookAndFeelLabelRenderStyle.Td, LookAndFeelLabelStyleType.StatusLabel);
                parentControl.Controls.Add(statusLabel);
            }
        }
        protected virtual void PrepareStatusLabel(LookAndFeelLabel statusLabel) {
            if(statusLabel != null) {
                // Fixed-width sections turn off wrapping so the content stays within the computed
                // width.
                if(Bar.FixStatusSectionsWidth) {
                    statusLabel.LabelStyle.FixedWidth = true;
                    statusLabel.LabelStyle.Wrap = false;
                }
             
                // Every section of the bar shares this registration id, while RenderID below is
                // unique to each section.
                statusLabel.RegisterID = GetBarId() + "Status";
                statusLabel.RenderID = GetId();
                statusLabel.ToolTip = GetToolTip();
                statusLabel.Height = GetHeight();
                // The fixed width overrides Width only when the bar fixes section widths and a
                // fixed width has been set.
                statusLabel.Width = ((Bar.FixStatusSectionsWidth == false) || GetFixedWidth().IsEmpty) ? GetWidth() : GetFixedWidth();
                statusLabel.EnableHtmlTagsInText = true;
                // Text holds span markup, so HTML tags are enabled just above.
                statusLabel.Text = GetHTML();
                statusLabel.Display = GetDisplay();
            }
        }
        protected virtual void PrepareTemplateContainer(ASPxBarStatusSectionCell templateContainer) {
            if(templateContainer != null) {
                templateContainer.Attributes.Add("height", GetHeight().ToString());
                templateContainer.Attributes.Add("width", GetWidth().ToString());
                // A tooltip goes on the container only when there is no wrapping label, because in
                // that case the label already carries it.
                if(!Bar.InstantiateTemplatesInButtons) templateContainer.Attributes.Add("title", GetToolTip());
            }
        }

        protected internal override void DataBind() {
            // Only the template container is data-bound. A plain label has nothing to bind.
            if(fTemplateContainer != null) fTemplateContainer.DataBind();
        }
        protected internal override void CreateItemHierarchy(WebControl parentControl) {
            // An indent cell is created only when HorizontalIndent is set. It is created before
            // the label so that it comes first in the parent.
            if(!HorizontalIndent.IsEmpty) CreateIndentCell(parentControl, ref fItemIndentCell);
            // The label and container are kept in fields so that PrepareItemHierarchy and DataBind
            // can reach them after creation.
            CreateStatusLabel(parentControl, ref fStatusLabel, ref fTemplateContainer);
        }
        protected internal override void PrepareItemHierarchy() {
            PrepareIndentCell(fItemIndentCell);
            PrepareStatusLabel(fStatusLabel);
            PrepareTemplateContainer(fTemplateContainer);
        }

        protected override void LoadViewState(object savedState) {
            object[] viState = savedState as object[];
            if(viState != null) {
                // Slot 0 holds the base state, and slot 1 holds the template method name written
                // by SaveViewState.
                if((viState.Length > 0) && (viState[0] != null)) base.LoadViewState(viState[0]);
                if((viState.Length > 1) && (viState[1] != null)) {
                    // The stored name is bound, as a BuildTemplateMethod, to the object returned
                    // by GetTemplateMethodTarget.
                    BuildTemplateMethod templateMethod = (BuildTemplateMethod)Delegate.CreateDelegate(typeof(BuildTemplateMethod), GetTemplateMethodTarget(), (string)viState[1]);
                    // The field is assigned directly, so restoring a template does not call
                    // ControlsHierarchChanged.
                    statusSectionTemplate = new CompiledTemplateBuilder(templateMethod);
                }
            }
        }
        protected override object SaveViewState() {
            object[] viState = new object[3];
            viState[0] = base.SaveViewState();
            // Only a CompiledTemplateBuilder template is written to view state. Templates of any
            // other ITemplate kind are not restored by LoadViewState.
            if((statusSectionTemplate != null) && (statusSectionTemplate is CompiledTemplateBuilder))
                viState[1] = SaveTemplateState(statusSectionTemplate as CompiledTemplateBuilder);
            return viState;
        }
    }

    /// <summary>
    /// This is the naming container for a status-section template. It lets template markup read the
    /// section type, its caption-plus-value text and the cell size.
    /// </summary>
    public class ASPxBarStatusSectionCell : ASPxTableCellBase {
        protected BarStatusSectionType fStatusSectionType;
        protected string fText;

        [DescriptionAttribute("Gets the width of the cell in which a templated status section should be rendered.")]
        public Unit Width { get { return fWidth; } }
        [DescriptionAttribute("Gets the height of the cell in which a status section template should be rendered. ")]
        public Unit Height { get { return fHeight; } }
        [DescriptionAttribute("Gets the text of the status section, a template for which is being instantiated in the cell. ")]
        public string Text { get { return fText; } }
        [DescriptionAttribute("Gets the type of the status section, a template for which is being instantiated in the cell. ")]
        public BarStatusSectionType StatusSectionType { get { return fStatusSectionType; } }

        public ASPxBarStatusSectionCell(WebControl owner, ASPxTableRow row, BarStatusSectionType statusSectionType, string text, Unit width, Unit height)
            : base(owner, row, width, height) {
            fStatusSectionType = statusSectionType;
            fText = text;
        }
    }
}
