/*
 * Provides the item collection of a data navigator bar and the status section item that shows a
 * caption next to a computed value. BarItemCollection creates typed items through the
 * DataNavigatorManager factories. When it changes, it notifies an owning ASPxDataNavigator.
 * BarStatusSection looks up its id, default caption and support flags by indexing static arrays
 * with its StatusSectionType. It builds its child controls in CreateItemHierarchy and fills them
 * in PrepareItemHierarchy, so creation must run first. When a template is present, it is
 * instantiated in an ASPxBarStatusSectionCell, which exposes the section type, text and size to
 * the template.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls
{
	#region BarItemCollection
	public class BarItemCollection : BarItemCollectionBase 
	{
		[DescriptionAttribute("Returns the bar item with the specified index from the item collection. ")]
		public new BarItem this[int index] { get { return (BarItem)List[index]; } }

		public BarItemCollection() : base() {		
		}
		public BarItemCollection(object owner) : base(owner) {
		}
		public void Add(BarButtonType buttonType) {
			// The factory picks the item class from a type table indexed by the enum value and
			// passes the value to its constructor.
			Add(DataNavigatorManager.CreateNavigatorBarButton(buttonType));
		}
		public void Add(BarStatusSectionType statusSectionType) {
			Add(DataNavigatorManager.CreateStatusBarSection(statusSectionType));
		}

		protected override void OnChanged() {
			// Only an ASPxDataNavigator owner gets the callback; a null owner or any other owner
			// type is ignored.
			if (Owner != null && Owner is ASPxDataNavigator)
				(Owner as ASPxDataNavigator).BarItemsCollectionChanged();
		} 

		internal void SynchronizeOptions(BarButtons buttons, BarStatusSections statusSections) {
			// The item options are synced first and only then copied into the passed buttons and
			// statusSections objects. The finally block makes CancelUpdate run even if one of
			// these steps throws.
			BeginUpdate();
			try {
				SynchronizeBarButtonOptions();
				SynchronizeStatusSectionOptions();
				buttons.Assign(Buttons);
				statusSections.Assign(StatusSections);
			}
			finally {
				CancelUpdate();
			}
		}
		internal void SynchronizeItems(BarButtons buttons, BarStatusSections statusSections, bool keepRegularBarItemsOrder) {
			// The flag is stored before the sync calls so that both of them see the new value.
			KeepRegularBarItemsOrder = keepRegularBarItemsOrder;
			SynchronizeBarButtons(buttons);
			SynchronizeStatusSections(statusSections);
		}
	}
	#endregion

	#region BarStatusSection
	public class BarStatusSection : BarItem 
	{
		#region Static members

		/// <summary>
		/// These four arrays are read with (int)StatusSectionType, so each holds eight entries that
		/// must stay in the enum's value order.
		/// </summary>
		private static string[] statusSectionDefaultId = new string[] { "SS", "CPS", "PCS", "VOPS", "TVS", "TRS", "RCS", "CS" };
		private static string[] statusSectionDefaultCaptionProp = new string[] { "BarStatusSectionCaptionStatus", "BarStatusSectionCaptionPageIndex", "BarStatusSectionCaptionPageCount", "BarStatusSectionCaptionVisibleInterval", "BarStatusSectionCaptionTotalVisible", "BarStatusSectionCaptionTotalRows", "BarStatusSectionCaptionRecordCount", "" };
		/// <summary>
		/// The first flag table is used when Navigatable is set and the second when NavigatableEx
		/// is set; see IsSupported.
		/// </summary>
		private static bool[] statusSectionSupportNavigatable = new bool[] { true, false, false, true, false, false, true, true };
		private static bool[] statusSectionSupportNavigatableEx = new bool[] { false, true, true, true, true, true, false, true };

		#endregion

		private ITemplate statusSectionTemplate = null;

		[DefaultValueAttribute(""),
		DescriptionAttribute("Gets or sets the status section's caption."),
		NotifyParentPropertyAttribute(true)]
		public string Caption { 
			get { return GetStringProperty("Caption", ""); }
			set { SetStringProperty("Caption", "", value); }
		}
		[DefaultValueAttribute(null), TemplateContainerAttribute(typeof(ASPxBarStatusSectionCell)), PersistenceMode(PersistenceMode.InnerProperty),
		BrowsableAttribute(false), ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden)]
		public virtual ITemplate StatusSectionTemplate {
			get { return statusSectionTemplate; }
			// When the item is attached to a bar, ControlsHierarchChanged is raised so the bar
			// learns that the template changed.
			set {
				statusSectionTemplate = value;
				if(Bar != null)
					Bar.ControlsHierarchChanged();
			}
		}
		[DefaultValueAttribute(BarStatusSectionType.Custom), BrowsableAttribute(false)]
		public BarStatusSectionType StatusSectionType {
			get { return (BarStatusSectionType)GetEnumProperty("StatusSectionType", BarStatusSectionType.Custom); }
			set {
				// The type can only be set while there is no bar or the bar is not yet
				// Initialized; later assignments are silently dropped.
				if(Bar == null || !Bar.Initialized)
					SetEnumProperty("StatusSectionType", BarStatusSectionType.Custom, value);
			}
		}
		[DefaultValueAttribute(true), DescriptionAttribute("Gets or sets a value specifying whether a colon and blank spaces are used to separate captions from their values within the status section."),
		NotifyParentPropertyAttribute(true)]
		public bool ShowSeparator { 
			get { return GetBooleanProperty("ShowSeparator", true); }
			set { SetBooleanProperty("ShowSeparator", true, value); }
		}

		/// <summary>
		/// fixedWidth is set through SetFixedWidth and is only used when Bar.FixStatusSectionsWidth
		/// is true.
		/// </summary>
		private Unit fixedWidth = Unit.Empty;
		protected LookAndFeelLabel fStatusLabel = null;
		protected ASPxBarStatusSectionCell fTemplateContainer;


		public BarStatusSection() : base() {}
		public BarStatusSection(BarStatusSectionType statusSectionType) : this() {
			StatusSectionType = statusSectionType;
		}

		/// <summary>
		/// Section-specific fields are copied only from another BarStatusSection, but base.Assign
		/// runs for any source.
		/// </summary>
		public override void Assign(CollectionItem source) {
			if (source is BarStatusSection) {
				Caption = (source as BarStatusSection).Caption;
				StatusSectionTemplate = (source as BarStatusSection).StatusSectionTemplate;
				ShowSeparator = (source as BarStatusSection).ShowSeparator;
			}
			base.Assign(source);
		}
		/// <summary>
		/// The name falls back from Name to Caption to the enum name. Enum.GetNames orders names by
		/// value, so this indexing holds only while the enum values start at zero with no gaps.
		/// </summary>
		public override string ToString() {
			if (Name != "")
				return Name;
			if (Caption != "")
				return Caption;
			string[] names = Enum.GetNames(typeof(BarStatusSectionType));
			return names[(int)StatusSectionType];
		}

		protected internal override void GetCreateItemStartupScript(StringBuilder stb, string localVarName) {
			// Appends a script array literal, for example a visible section at Index 2 with no
			// fixed width ends with `2, "<id>", true, null]`. The width slot is "null" unless the
			// bar fixes widths and a fixed width has been set.
			string fixedWidthScript = Bar.FixStatusSectionsWidth && !GetFixedWidth().IsEmpty ? Utils.GetUnitScript(GetFixedWidth()) : "null";
			stb.Append(string.Format("[\"{0}\", \"{1}\", {2}, \"{3}\", {4}, {5}]", ((object)StatusSectionType).ToString(), Name, Index, GetDefaultId(StatusSectionType), Visible.ToString().ToLower(), fixedWidthScript));
		}

		protected string GetDefaultId(BarStatusSectionType statusSectionType) {
			return statusSectionDefaultId[(int)statusSectionType];
		}
		protected string GetDefaultCaption(BarStatusSectionType statusSectionType) {
			// The default caption is looked up by property name on Bar.StatusSectionCaptions.
			return GetPropertyStringValue(Bar.StatusSectionCaptions, statusSectionDefaultCaptionProp[(int)statusSectionType]);
		}

		protected override bool IsSupported() {
			// Because && binds tighter than ||, this is true when a bar exists and either no data
			// interface is set or the flag table for a set interface allows this type. If both
			// interfaces are set, either table allowing the type is enough.
			return Bar != null && (Navigatable == null && NavigatableEx == null || Navigatable != null && statusSectionSupportNavigatable[(int)StatusSectionType] || NavigatableEx != null && statusSectionSupportNavigatableEx[(int)StatusSectionType]);
		}
		protected override string GetId() {
			// The Index suffix keeps two sections of the same type from sharing an id.
			return GetBarId() + GetDefaultId(StatusSectionType) + Index;
		}
		protected string GetCaption() {
			// For example, "Rows" becomes "Rows: " when both ShowSeparator and the bar's
			// ShowStatusSectionSeparator are true, and "Rows " otherwise.
			string caption = Caption != "" ? Caption : GetDefaultCaption(StatusSectionType);
			caption = caption + (ShowSeparator && Bar.ShowStatusSectionSeparator ? ": " : " ");
			return Utils.ReplaceHTMLSpecSymbols(caption);
		}
		protected string GetText() {
			string text = Text;
			// An explicit Text wins. Otherwise the value comes from the section type, and a type
			// with no case, such as Custom, yields an empty string.
			if (Text == "") {
				switch (StatusSectionType) {
					case BarStatusSectionType.Status: text = StatusText; break;
					// The zero-based page index is shown one-based, so index 0 displays as "1".
					case BarStatusSectionType.PageIndex: text = (this.CurrentPageIndex + 1).ToString(); break;
					case BarStatusSectionType.PageCount: text = PageCount.ToString(); break;
					// Traced: First=0 and Last=9 give "1 - 9", while First=5 and Last=5 give "6 -
					// 6", because the end value gets +1 only when First is not below Last.
					case BarStatusSectionType.VisibleInterval: text = (FirstVisibleIndex + 1).ToString() + " - " + (LastVisibleIndex + (FirstVisibleIndex < LastVisibleIndex ? 0 : 1)).ToString(); break;
					case BarStatusSectionType.TotalVisible: text = (VisibleRowCount).ToString(); break;
					case BarStatusSectionType.TotalRows: text = RowCount.ToString(); break;
					case BarStatusSectionType.RecordCount: text = RecordCount.ToString(); break;
				}
			}
			return Utils.ReplaceHTMLSpecSymbols(text);
		}
		protected string GetHTML() {
			// The span id is "Text" for an explicit Text and "Data" for a computed value, and
			// non-breaking spaces pad both sides.
			return string.Format("&nbsp;{0}<SPAN id=\"{1}\">{2}</SPAN>&nbsp;", GetCaption(), Text == "" ? "Data" : "Text", GetText());
		}

		// Templates
		protected internal override ITemplate GetTemplate() {
			// A section's own template overrides the bar-wide one; the result is null when neither
			// exists or there is no bar.
			if (StatusSectionTemplate != null) return StatusSectionTemplate;
			if (Bar != null) return Bar.StatusSectionTemplate;
			return null;
		}
		protected virtual void CreateStatusLabel(WebControl parentControl, ref LookAndFeelLabel statusLabel, ref ASPxBarStatusSectionCell templateContainer) {
			ITemplate template = GetTemplate();
			if (template != null) {
				// The container receives the combined caption and text. It is wrapped in a label
				// only when InstantiateTemplatesInButtons is set; otherwise statusLabel is left as
				// it was passed in.
				templateContainer = Bar.CreateStatusSectionTemplateContainer(StatusSectionType, GetCaption() + GetText(), GetWidth(), GetHeight());
				template.InstantiateIn(templateContainer);
				if (Bar.InstantiateTemplatesInButtons) {
					statusLabel = new LookAndFeelLabel(Bar, templateContainer, LookAndFeelLabelRenderStyle.Td, LookAndFeelLabelStyleType.StatusLabel);
					parentControl.Controls.Add(statusLabel);
				} else
					parentControl.Controls.Add(templateContainer);
			}
			else {
				statusLabel = new LookAndFeelLabel(Bar, LookAndFeelLabelRenderStyle.Td, LookAndFeelLabelStyleType.StatusLabel);
				parentControl.Controls.Add(statusLabel);
			}
		}
		protected virtual void PrepareStatusLabel(LookAndFeelLabel statusLabel) {
			if (statusLabel != null) {
				// Fixed-width mode forces a fixed, non-wrapping label. Its width then uses
				// fixedWidth when set and GetWidth otherwise.
				if (Bar.FixStatusSectionsWidth) {
					statusLabel.LabelStyle.FixedWidth = true;
					statusLabel.LabelStyle.Wrap = false;
				}
				// RegisterID is the same for every status section of the bar, while RenderID is
				// unique per section through GetId.
				statusLabel.RegisterID = GetBarId() + "Status";
				statusLabel.RenderID = GetId();
				statusLabel.ToolTip = GetToolTip();
				statusLabel.Height = GetHeight();
				statusLabel.Width = Bar.FixStatusSectionsWidth && !GetFixedWidth().IsEmpty ? GetFixedWidth() : GetWidth();
				statusLabel.EnableHtmlTagsInText = true;
				statusLabel.Text = GetHTML();
				statusLabel.Display = GetDisplay();
			}
		}
		protected virtual void PrepareTemplateContainer(ASPxBarStatusSectionCell templateContainer) {
			if (templateContainer != null) {
				// The title attribute is added only to an unwrapped container, because a wrapping
				// label already gets the tooltip in PrepareStatusLabel.
				templateContainer.Attributes.Add("height", GetHeight().ToString());
				templateContainer.Attributes.Add("width", GetWidth().ToString());
				if (!Bar.InstantiateTemplatesInButtons)
					templateContainer.Attributes.Add("title", GetToolTip());
			}
		}

		protected internal override void DataBind() {
			// Only templated sections have a container to bind; plain labels are skipped.
			if (fTemplateContainer != null) {
				fTemplateContainer.DataBind();
			}
		}
		protected internal override void CreateItemHierarchy(WebControl parentControl) {
			if (!HorizontalIndent.IsEmpty) {
				CreateIndentCell(parentControl, ref fItemIndentCell);
			}
			// The fields filled here through ref are the ones PrepareItemHierarchy reads later.
			CreateStatusLabel(parentControl, ref fStatusLabel, ref fTemplateContainer);
		}
		protected internal override void PrepareItemHierarchy() {
			PrepareIndentCell(fItemIndentCell);
			PrepareStatusLabel(fStatusLabel);
			PrepareTemplateContainer(fTemplateContainer);
		}

		protected override object SaveViewState() {
			// Slot 0 holds the base state and slot 1 the template state; LoadViewState reads only
			// these two slots.
			object[] states = new object[3];
			states[0] = base.SaveViewState();
			states[1] = Utils.SaveTemplateState(statusSectionTemplate);
			return states;
		}
		protected override void LoadViewState(object savedState) {
			// A null or non-array state is ignored, shorter arrays are tolerated, and the template
			// is rebuilt against OwnerControl.
			object[] states = savedState as object[];
			if (states != null) {
				if (states.Length > 0 && states[0] != null)
					base.LoadViewState(states[0]);
				if (states.Length > 1 && states[1] != null)
					statusSectionTemplate = Utils.LoadTemplateState(OwnerControl, states[1]);
			}
		}
		protected internal override Unit GetWidth() {
			if (!Width.IsEmpty) {
				return Width;
			} else
				return Unit.Empty;
		}

		protected internal override int GetFixedWidthPart() {
			// The part is counted in characters, for example "Rows: " (6) plus "120" (3) gives 9.
			return GetCaption().Length + GetText().Length;
		}
		protected internal override Unit GetFixedWidth() {
			return fixedWidth;
		}
		protected internal override void SetFixedWidth(Unit value) {
			fixedWidth = value;
		}
	}
	/// <summary>
	/// Template container cell for a status section, with read-only properties. Width and Height
	/// return base-class fields, and the constructor hands width and height to the base
	/// constructor.
	/// </summary>
	public class ASPxBarStatusSectionCell : ASPxTableCellBase {
		protected BarStatusSectionType fStatusSectionType;
		protected string fText;

		[DescriptionAttribute("Gets the width of the cell in which a templated status section should be rendered.")]
		public Unit Width { get { return fWidth; } }
		[DescriptionAttribute("Gets the height of the cell in which a status section template should be rendered. ")]
		public Unit Height { get { return fHeight; } }
		[DescriptionAttribute("Gets the text of the status section, a template for which is being instantiated in the cell. ")]
		public string Text { get { return fText;  } }
		[DescriptionAttribute("Gets the type of the status section, a template for which is being instantiated in the cell. ")]
		public BarStatusSectionType StatusSectionType { get { return fStatusSectionType; } }

		public ASPxBarStatusSectionCell(WebControl owner, ASPxTableRow row, BarStatusSectionType statusSectionType, string text, Unit width, Unit height) : base(owner, row, width, height) {
			fStatusSectionType = statusSectionType;
			fText = text;
		}
	}
	#endregion

}
