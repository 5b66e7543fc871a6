/*
 * Defines a group of preview wrappers that renders as one HTML table of ASPX declarations, and two
 * concrete groups. The base constructor calls the abstract CreateControls, so a subclass fills its
 * list before its own constructor body runs. That is why AutoPreviewASPxWebControls assigns
 * TagPrefix afterwards, and why CreateControls must not rely on fields that subclass constructors
 * set. Each wrapper produces one table row. Initialization scripts are concatenated in list order.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.IO;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls.Design.Helpers {
	public abstract class AutoPreviewControlSet: System.Collections.ReadOnlyCollectionBase {
		/// <summary>
		/// Starts empty and is set only by AutoPreviewASPxWebControls, so the custom set's
		/// declarations get an empty prefix unless a caller assigns one.
		/// </summary>
		private string tagPrefix = "";

		public AutoPreviewControlSet() {
			CreateControls();
		}
		public AutoPreviewControl this[int index] {
			get {
				return InnerList[index] as AutoPreviewControl;
			}
		}
		public string TagPrefix {
			get { return tagPrefix; }
			set { tagPrefix = value; }
		}
		public string Version {
			get { return ScriptsRegistrator.GetAssemblyVersionString(); }
		}
		/// <summary>
		/// AutoFormatPreviewManager sorts sets by this value and looks sets up by it, so each set
		/// type needs a distinct value that compares with the others; the two sets here return the
		/// ints 100 and 200.
		/// </summary>
		public abstract object UniqueID { get; }
		public abstract string DisplayName { get; }
		public abstract string Namespace { get; }
		public abstract string Assembly { get; }
		protected abstract void CreateControls();
		public void GenerateAspxDeclaration(StringWriter writer) {
			// With no controls nothing is written, not even an empty table.
			if(Count == 0) return;
			HtmlTextWriter htmlWriter = new HtmlTextWriter(writer);
			AddControlsToDeclaration(htmlWriter);
		}
		public string GetInitializeScript() {
			string result = "";
			foreach(AutoPreviewControl control in this) {
				result += control.GetInitializeScript();
			}
			return result;
		}
		protected void AddControl(AutoPreviewControl themeDesignerControl) {
			InnerList.Add(themeDesignerControl);
		}
		protected virtual void AddControlsToDeclaration(HtmlTextWriter writer) {
			HtmlTable table = new HtmlTable();
			foreach(AutoPreviewControl control in this) {
				HtmlTableRow row = new HtmlTableRow();
				table.Rows.Add(row);
				// A label column is added only when the set holds several controls; with one
				// control the row holds just its declaration.
				if(Count > 1) {
					row.Cells.Add(new HtmlTableCell());
					((HtmlContainerControl)row.Cells[0]).InnerText = control.DisplayName;
				}
				HtmlTableCell cell = new HtmlTableCell();
				row.Cells.Add(cell);
				((HtmlContainerControl)cell).InnerHtml = control.GetAspxDeclaration(TagPrefix);
			}
			table.RenderControl(writer);
		}
	}
	public class AutoPreviewASPxWebControls: AutoPreviewControlSet {
		public AutoPreviewASPxWebControls(): base() {
			TagPrefix = "pvdwcs";
		}
		public override object UniqueID {
			get { return 100; }
		}
		public override string DisplayName {
			get { return "DevExpress WebControls"; }
		}
		public override string Namespace {
			get { return "DevExpress.Web.ASPxDataControls"; }
		}
		public override string Assembly {
			get { return "DevExpress.Web.ASPxDataControls"; }
		}
		protected override void CreateControls() {
			AddControl(new AutoPreviewASPxLabel(new ASPxLabel()));
			AddControl(new AutoPreviewASPxButton(new ASPxButton()));
			AddControl(new AutoPreviewASPxTextEditor(new ASPxButtonEdit()));
			AddControl(new AutoPreviewASPxDateEditor(new ASPxCalendar()));
			// The navigator uses the base wrapper, so it gets no extra property text.
			AddControl(new AutoPreviewASPxWebControl(new ASPxDataNavigator()));
			AddControl(new AutoPreviewASPxCheckBoxEditor(new ASPxCheckBox()));
			AddControl(new AutoPreviewASPxDateEditor(new ASPxDateEdit()));
			AddControl(new AutoPreviewASPxListEditor(new ASPxDropDownList()));
			AddControl(new AutoPreviewASPxHyperLink(new ASPxHyperLink()));
			AddControl(new AutoPreviewASPxListEditor(new ASPxListBox()));
			AddControl(new AutoPreviewASPxTextEditor(new ASPxMemo()));
			AddControl(new AutoPreviewASPxRadioButtonListEditor(new ASPxRadioButtonList()));
			AddControl(new AutoPreviewASPxSpinEditor(new ASPxSpinEdit()));
			AddControl(new AutoPreviewASPxTextEditor(new ASPxTextBox()));
		}
	}
	public class AutoPreviewCustomWebControls: AutoPreviewControlSet {
		public override object UniqueID {
			get { return 200; }
		}
		public override string DisplayName {
			get { return ""; }
		}
		public override string Namespace {
			get { return "DevExpress.Web.ASPxDataControls"; }
		}
		public override string Assembly {
			get { return "DevExpress.Web.ASPxDataControls"; }
		}
		/// <summary>
		/// The controls of this set come only from callers, because CreateControls adds nothing;
		/// each control is wrapped in the plain base wrapper.
		/// </summary>
		public void AddControl(ASPxWebControlBase ctrl) {
			InnerList.Add(new AutoPreviewASPxWebControl(ctrl));
		}
		protected override void CreateControls() {}
	}
}
