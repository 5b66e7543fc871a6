using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxGrid {
	/// <summary>
	/// Base abstract class for all status bar's sections.
	/// </summary>
	public abstract class StatusBarSectionBase : CustomBar.SectionBase, ISerialPropertiesOwner, ICallBackContainer {
		/// <summary>
		/// Initializes a new instance of the StatusBarSection class.
		/// </summary>
		/// <param name="owner">An ASPxGrid object that owns this section.</param>
		/// <param name="barKind">A kind of the status bar which owns this section.</param>
		/// <param name="style">A style of the status bar's section.</param>
		public StatusBarSectionBase(ASPxGrid owner, BarKind barKind, Style style) : base(owner, barKind, style) {}

		/// <summary>
		/// Gets an ASPxGrid object that owns this section.
		/// </summary>
		public ASPxGrid Grid {
			get { return (ASPxGrid)Owner; }
		}

		/// <summary>
		/// Gets a section type.
		/// </summary>
		protected abstract StatusBarSection.SectionType Type { get; }

		string ISerialPropertiesOwner.InternalGet(string propName, string propValue) {
			if (propName == "SectionType")
				return ((int)Type).ToString();
			return propValue;
		}

		Hashtable ISerialPropertiesOwner.InternalGetAll() {
			Hashtable values = new Hashtable();
			values["SectionType"] = ((int)Type).ToString();
			return values;
		}

		/// <summary>
		/// Parse the custom callback argument.
		/// </summary>
		/// <param name="cellContainer">Unused.</param>
		/// <param name="param1">A string to parse.</param>
		/// <param name="param2">Unused.</param>
		/// <returns>True, if the custom callback argument was parsed, else false.</returns>
		protected virtual bool ParseCallbackArguments(IDataItemContainer cellContainer, string param1, string param2) {
			bool workDone;
			return ((ISerialPropertiesOwner)this).InternalSet("SectionsItemsArgs-SectionType--Name-Visible-ItemIndices--OnUpdateText", ((int)Type).ToString() + Owner.ArgsDelimiter + setArgsDelimiter + param1 + Owner.ArgsDelimiter + param2, out workDone);
		}

		/// <summary>
		/// Stub.
		/// </summary>
		/// <param name="columnIndex"></param>
		/// <param name="commandName"></param>
		/// <param name="index"></param>
		/// <returns></returns>
		protected virtual bool ProcessButtonEvent(int columnIndex, string commandName, string index) {
			return true;
		}

		int ICallBackContainer.GetCallBackColumnIndex() {
			return -1;
		}

		bool ICallBackContainer.ParseCallbackArguments(IDataItemContainer cellContainer, string param1, string param2, out bool workDone) {
			workDone = ParseCallbackArguments(cellContainer, param1, param2);
			return false;
		}

		bool ICallBackContainer.ProcessButtonEvent(int columnIndex, string commandName, string index) {
			return ProcessButtonEvent(columnIndex, commandName, index);
		}

		string ICallBackContainer.GetCallBackParam1(IDataItemContainer cellContainer) {
			return ((CustomBar.ItemCell)cellContainer).ItemIndex.ToString();
		}

		string ICallBackContainer.GetCallBackParam2(IDataItemContainer cellContainer) {
			return ((CustomBar.ItemCell)cellContainer).ItemInfo.Text.Replace("'", "''");
		}
	}
}
