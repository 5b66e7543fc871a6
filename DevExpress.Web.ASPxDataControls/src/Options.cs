/*
 * Base for option groups kept in view state, shown as expandable objects in property grids.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	[TypeConverter(typeof(ExpandableObjectConverter))]
	public abstract class Options : StateManager {
		protected IOptionsOwner owner;

		public Options() : this(null) { }
		public Options(IOptionsOwner owner) : base() {
			this.owner = owner;
		}

		public abstract void ClearAll();
		public abstract void Assign(Options source);

		protected void OptionChanged() {
			OptionChanged("");
		}
		protected void OptionChanged(string optionName) {
			// Changes are passed to the owner with the option's name, or an empty name when not
			// given; with no owner nothing is sent.
			if(owner != null)
				owner.OptionsChanged(this, optionName);
		}

		public override string ToString() {
			return string.Empty;
		}
	}
}
