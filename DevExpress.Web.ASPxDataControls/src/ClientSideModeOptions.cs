/*
 * Holds two switches that decide whether entering edit mode and posting data changes are handled
 * with a postback to the server. Both are off by default and kept in the base Options property
 * store. Setters write the value and then call OptionChanged. ClearAll and Assign write both keys
 * directly and notify once.
 */
#region Using


#region Local

using System.ComponentModel;
using DevExpress.Web;
#endregion

#endregion

namespace DevExpress.Web.ASPxDataControls
{
	public class ClientSideModeOptions : Options
	{
		[NotifyParentProperty(true), DefaultValue(false),
		Description("Gets or sets a value that specifies whether the processing of the data controller when it switches to DataMode.Edit mode should be handled on the client side or on the server side.")]
		public bool PostBackOnEnteringEditMode
		{
			get { return this.GetBooleanProperty("PostBackOnEnteringEditMode", false); }
			set
			{
				this.SetBooleanProperty("PostBackOnEnteringEditMode", false, value);
				this.OptionChanged();
			}
		}

		[NotifyParentProperty(true), DefaultValue(false),
		Description("Gets or sets a value that specifies whether data changes posted by the data controller are processed on the server side or client side.")]
		public bool PostBackOnPostingDataChanges
		{
			// The stored key is spelled PostbackOnPostingDataChanges with a lowercase b, not like
			// the property name. The setter, ClearAll and Assign use the same spelling, and it
			// must stay identical in all four places.
			get { return this.GetBooleanProperty("PostbackOnPostingDataChanges", false); }
			set
			{
				this.SetBooleanProperty("PostbackOnPostingDataChanges", false, value);
				this.OptionChanged();
			}
		}

		/// <summary>
		/// Unlike the other option classes, this one also offers a parameterless constructor, which
		/// passes no owner to the base.
		/// </summary>
		public ClientSideModeOptions() : base()
		{
		}

		public ClientSideModeOptions(IOptionsOwner owner) : base(owner)
		{
		}

		public override void ClearAll()
		{
			this.SetBooleanProperty("PostBackOnEnteringEditMode", false, false);
			this.SetBooleanProperty("PostbackOnPostingDataChanges", false, false);
			this.OptionChanged();
		}

		/// <summary>
		/// A null source or one of another type leaves both values untouched and raises nothing.
		/// </summary>
		public override void Assign(Options source)
		{
			ClientSideModeOptions clientSideModeOptions = source as ClientSideModeOptions;
			if (clientSideModeOptions != null)
			{
				this.SetBooleanProperty("PostBackOnEnteringEditMode", false, clientSideModeOptions.PostBackOnEnteringEditMode);
				this.SetBooleanProperty("PostbackOnPostingDataChanges", false, clientSideModeOptions.PostBackOnPostingDataChanges);
				this.OptionChanged();
			}
		}
	}
}
