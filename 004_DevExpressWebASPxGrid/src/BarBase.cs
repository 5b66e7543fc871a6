/*
 * Abstract grid bar that narrows its owner to an ASPxGrid and, through ISerialPropertiesOwner,
 * serializes its SectionType property as the fixed string "-1".
 */
using System.Collections;
using System.ComponentModel;
using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxGrid {
	public abstract class BarBase : CustomBar.BarBase, ISerialPropertiesOwner {
		protected BarBase(ASPxGrid owner, BarKind barKind, SeparatorStyle separatorStyle) : base(owner, barKind, separatorStyle) {}

		/// <summary>
		/// Gets an ASPxGrid object that owns this control.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ASPxGrid Grid { get { return (ASPxGrid)Owner; } }

		/// <summary>
		/// Passes every property value through unchanged except SectionType, which always reads as
		/// "-1".
		/// </summary>
		string ISerialPropertiesOwner.InternalGet(string propName, string propValue) {
			if (propName == "SectionType")
				return "-1";
			return propValue;
		}

		Hashtable ISerialPropertiesOwner.InternalGetAll() {
			Hashtable values = new Hashtable();
			values["SectionType"] = "-1";
			return values;
		}
	}
}
