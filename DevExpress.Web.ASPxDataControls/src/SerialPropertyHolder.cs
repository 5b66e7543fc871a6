/*
 * Base for property groups that report changes to an ISerialPropertiesOwner, including after view
 * state is loaded. Subclasses implement Assign to copy from another holder.
 */
#region Using


#region Local
using System.ComponentModel;
using DevExpress.Web;
#endregion
#endregion

namespace DevExpress.Web.ASPxDataControls
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public abstract class SerialPropertyHolder : StateManager
	{
		protected ISerialPropertiesOwner owner;

		public SerialPropertyHolder(ISerialPropertiesOwner owner) : base()
		{
			this.owner = owner;
		}

		/// <summary>
		/// Returns an empty string, so the collapsed expandable row in a property grid shows no
		/// summary text.
		/// </summary>
		public override string ToString()
		{
			return string.Empty;
		}

		protected void Changed()
		{
			if (owner != null)
				owner.SerialPropertiesChanged(this);
		}

		protected override void LoadViewState(object savedState)
		{
			base.LoadViewState(savedState);
			// Only a non-null saved state notifies the owner, and only after the base has applied
			// it.
			if (savedState != null)
				this.Changed();
		}
		public abstract void Assign(SerialPropertyHolder source);
	}
}
