/*
 * Holds the grid's two client-side mode switches, PostBackOnSortingAndGrouping and
 * PostBackOnPageSizeChanging, in the base Options property store, each with a default of false.
 * Each setter stores its value and then calls OptionChanged, while ClearAll and Assign write both
 * values straight to the store and raise OptionChanged once.
 */
namespace DevExpress.Web.ASPxGrid {
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.ComponentModel;
	using DevExpress.Web.ASPxGrid.Internal;

	using DevExpress.Web.ASPxDataControls;
	using DevExpress.Web.ASPxDataControls.Internal;

	public class ASPxGridClientSideModeOptions : ClientSideModeOptions {
		[DefaultValue(false), NotifyParentProperty(true), Description("Gets or sets a value that specifies whether the processing of any sorting or grouping that is applied to the data in the grid should be performed on the client side or on the server side.")]
		public bool PostBackOnSortingAndGrouping  {
			get { return GetBooleanProperty("PostBackOnSortingAndGrouping", false); }
			set { SetBooleanProperty("PostBackOnSortingAndGrouping", false, value);  OptionChanged(); } 
		}
		[DefaultValue(false), NotifyParentProperty(true), Description("Gets or sets a value that specifies whether the processing of the grid's page size being changed should be performed on the client side or server side.")]
		public bool PostBackOnPageSizeChanging  {
			get { return GetBooleanProperty("PostBackOnPageSizeChanging", false); }
			set { SetBooleanProperty("PostBackOnPageSizeChanging", false, value);  OptionChanged(); } 
		}
		public ASPxGridClientSideModeOptions() : base() {
		}
		public ASPxGridClientSideModeOptions(IOptionsOwner owner) : base(owner) {
		}
		/// <summary>
		/// Sets both switches to false, which is also their default, and notifies once.
		/// </summary>
		public override void ClearAll() {
			SetBooleanProperty("PostBackOnSortingAndGrouping", false, false);
			SetBooleanProperty("PostBackOnPageSizeChanging", false, false);
			OptionChanged();
		}
		/// <summary>
		/// Copies the two switches only when the source is an ASPxGridClientSideModeOptions, with a
		/// single OptionChanged. base.Assign then runs for any source, so the inherited options are
		/// copied as well.
		/// </summary>
		public override void Assign(Options source) {
			ASPxGridClientSideModeOptions aSource = source as ASPxGridClientSideModeOptions; 
			if(aSource != null) {
				SetBooleanProperty("PostBackOnSortingAndGrouping", false, aSource.PostBackOnSortingAndGrouping);
				SetBooleanProperty("PostBackOnPageSizeChanging", false, aSource.PostBackOnPageSizeChanging);
				OptionChanged();
			}
			base.Assign(source);
		}
	}
}
