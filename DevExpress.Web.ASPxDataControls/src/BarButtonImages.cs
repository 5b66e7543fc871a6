namespace DevExpress.Web.ASPxDataControls {
	using System;
	using System.ComponentModel;
	using System.Web.UI;
	using DevExpress.Web.ASPxDataControls.Design;
	/// <summary>
	/// Contains paths to images representing grid navigator buttons.
	/// </summary>
	public class BarButtonImages: SerialPropertyHolder {
		internal const string DefaultImgBBFirst = "bbFirst.gif";
		internal const string DefaultImgBBPrevPage = "bbPrevpage.gif";
		internal const string DefaultImgBBPrev = "bbPrev.gif";
		internal const string DefaultImgBBChangePageSize = "bbPgsize.gif";
		internal const string DefaultImgBBApplyPageSize = "bbPost.gif";
		internal const string DefaultImgBBNext = "bbNext.gif";
		internal const string DefaultImgBBNextPage = "bbNextpage.gif";
		internal const string DefaultImgBBLast = "bbLast.gif";
		internal const string DefaultImgBBInsert = "bbIns.gif";
		internal const string DefaultImgBBAppend = "bbAppend.gif";
		internal const string DefaultImgBBEdit = "bbEdit.gif";
		internal const string DefaultImgBBDelete = "bbDel.gif";
		internal const string DefaultImgBBRefresh = "bbRefresh.gif";
		internal const string DefaultImgBBPost = "bbPost.gif";
		internal const string DefaultImgBBCancel = "bbCancel.gif";
		internal const string DefaultImgBBGoToPage = "bbGotopage.gif";
		internal const string DefaultImgBBSearch = "bbSearch.gif";
		internal const string DefaultImgBBFirstNS4 = "bbFirstNS4.gif";
		internal const string DefaultImgBBPrevPageNS4 = "bbPrevpageNS4.gif";
		internal const string DefaultImgBBPrevNS4 = "bbPrevNS4.gif";
		internal const string DefaultImgBBChangePageSizeNS4 = "bbPgsizeNS4.gif";
		internal const string DefaultImgBBApplyPageSizeNS4 = "bbPostNS4.gif";
		internal const string DefaultImgBBNextNS4 = "bbNextNS4.gif";
		internal const string DefaultImgBBNextPageNS4 = "bbNextpageNS4.gif";
		internal const string DefaultImgBBLastNS4 = "bbLastNS4.gif";
		internal const string DefaultImgBBInsertNS4 = "bbInsNS4.gif";
		internal const string DefaultImgBBAppendNS4 = "bbAppendNS4.gif";
		internal const string DefaultImgBBEditNS4 = "bbEditNS4.gif";
		internal const string DefaultImgBBDeleteNS4 = "bbDelNS4.gif";
		internal const string DefaultImgBBRefreshNS4 = "bbRefreshNS4.gif";
		internal const string DefaultImgBBPostNS4 = "bbPostNS4.gif";
		internal const string DefaultImgBBCancelNS4 = "bbCancelNS4.gif";
		internal const string DefaultImgBBGoToPageNS4 = "bbGotopageNS4.gif";
		internal const string DefaultImgBBSearchNS4 = "bbSearchNS4.gif";

		///<summary>
		///<para>Gets or sets the path to an image used to represent the MoveFirst button (when in the normal state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator MoveFirst button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(DefaultImgBBFirst),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.MoveFirst button when it is in the normal state.")
		]
		public string ImgBBFirst {
			get {
				object val = ViewState["ImgBBFirst"];
				return (val == null) ? DefaultImgBBFirst : (string)val;
			}
			set {
				ViewState["ImgBBFirst"] = (value != DefaultImgBBFirst) ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the MovePrevPage button (when in the normal state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator MovePrevPage button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(DefaultImgBBPrevPage),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.MovePrevPage button when it is in the normal state.")
		]
		public string ImgBBPrevPage {
			get {
				object val = ViewState["ImgBBPrevPage"];
				return (val == null) ? DefaultImgBBPrevPage : (string)val;
			}
			set {
				ViewState["ImgBBPrevPage"] = (value != DefaultImgBBPrevPage) ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the MovePrev button (when in the normal state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator MovePrev button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(DefaultImgBBPrev),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.MovePrev button when it is in the normal state.")
		]
		public string ImgBBPrev {
			get {
				object val = ViewState["ImgBBPrev"];
				return (val == null) ? DefaultImgBBPrev : (string)val;
			}
			set {
				ViewState["ImgBBPrev"] = (value != DefaultImgBBPrev) ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the BarButtonType.ChangePageSize bar item's button element (when in the normal state and the bar item's page size editor is inactive).
		///</para>
		///</summary>
		///<value>A path to the image used to represent the BarButtonType.ChangePageSize bar item's button element.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(DefaultImgBBChangePageSize),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.ChangePageSize bar item's button element when it is in the normal state and the bar item's page size editor is inactive.")
		]
		public string ImgBBChangePageSize {
			get {
				object val = ViewState["ImgBBChPS"];
				return (val == null) ? DefaultImgBBChangePageSize : (string)val;
			}
			set {
				ViewState["ImgBBChPS"] = (value != DefaultImgBBChangePageSize) ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the BarButtonType.ChangePageSize bar item's button element (when in the normal state and the bar item's page size editor is active).
		///</para>
		///</summary>
		///<value>A path to the image used to represent the BarButtonType.ChangePageSize bar item's button element.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(DefaultImgBBApplyPageSize),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.ChangePageSize bar item's button element when it is in the normal state and the bar item's page size editor is active.")
		]
		public string ImgBBApplyPageSize {
			get {
				object val = ViewState["ImgBBAppPS"];
				return (val == null) ? DefaultImgBBApplyPageSize : (string)val;
			}
			set {
				ViewState["ImgBBAppPS"] = (value != DefaultImgBBApplyPageSize) ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the MoveNext button (when in the normal state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator MoveNext button.</value>
		[
		Editor("DevExpress.Web.ASPxGrid.Design.ImageUrlEditor, DevExpress.Web.ASPxGrid.Design", typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(DefaultImgBBNext),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.MoveNext button when it is in the normal state.")
		]
		public string ImgBBNext {
			get {
				object val = ViewState["ImgBBNext"];
				return (val == null) ? DefaultImgBBNext : (string)val;
			}
			set {
				ViewState["ImgBBNext"] = (value != DefaultImgBBNext) ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the MoveNextPage button (when in the normal state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator MoveNextPage button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(DefaultImgBBNextPage),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.MoveNextPage button when it is in the normal state.")
		]
		public string ImgBBNextPage {
			get {
				object val = ViewState["ImgBBNextPage"];
				return (val == null) ? DefaultImgBBNextPage : (string)val;
			}
			set {
				ViewState["ImgBBNextPage"] = (value != DefaultImgBBNextPage) ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the MoveLast button (when in the normal state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator MoveLast button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(DefaultImgBBLast),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.MoveLast button when it is in the normal state.")
		]
		public string ImgBBLast {
			get {
				object val = ViewState["ImgBBLast"];
				return (val == null) ? DefaultImgBBLast : (string)val;
			}
			set {
				ViewState["ImgBBLast"] = (value != DefaultImgBBLast) ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the InsertRow button (when in the normal state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator InsertRow button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(DefaultImgBBInsert),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.InsertRow button when it is in the normal state.")
		]
		public string ImgBBInsert {
			get {
				object val = ViewState["ImgBBIns"];
				return (val == null) ? DefaultImgBBInsert : (string)val;
			}
			set {
				ViewState["ImgBBIns"] = (value != DefaultImgBBInsert) ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the AppendRow button (when in the normal state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator AppendRow button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(DefaultImgBBAppend),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.AppendRow button when it is in the normal state.")
		]
		public string ImgBBAppend {
			get {
				object val = ViewState["ImgBBApp"];
				return (val == null) ? DefaultImgBBAppend : (string)val;
			}
			set {
				ViewState["ImgBBApp"] = (value != DefaultImgBBAppend) ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the EditRow button (when in the normal state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator EditRow button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(DefaultImgBBEdit),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.EditRow button when it is in the normal state.")
		]
		public string ImgBBEdit {
			get {
				object val = ViewState["ImgBBEdit"];
				return (val == null) ? DefaultImgBBEdit : (string)val;
			}
			set {
				ViewState["ImgBBEdit"] = (value != DefaultImgBBEdit) ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the DeleteRow button (when in the normal state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator DeleteRow button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(DefaultImgBBDelete),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.DeleteRow button when it is in the normal state.")
		]
		public string ImgBBDelete {
			get {
				object val = ViewState["ImgBBDel"];
				return (val == null) ? DefaultImgBBDelete : (string)val;
			}
			set {
				ViewState["ImgBBDel"] = (value != DefaultImgBBDelete) ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the Refresh button (when in the normal state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator Refresh button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(DefaultImgBBRefresh),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.Refresh button when it is in the normal state.")
		]
		public string ImgBBRefresh {
			get {
				object val = ViewState["ImgBBRefresh"];
				return (val == null) ? DefaultImgBBRefresh : (string)val;
			}
			set {
				ViewState["ImgBBRefresh"] = (value != DefaultImgBBRefresh) ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the Post button (when in the normal state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator Post button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(DefaultImgBBPost),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.Post button when it is in the normal state.")
		]
		public string ImgBBPost {
			get {
				object val = ViewState["ImgBBPost"];
				return (val == null) ? DefaultImgBBPost : (string)val;
			}
			set {
				ViewState["ImgBBPost"] = (value != DefaultImgBBPost) ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the Cancel button (when in the normal state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator Cancel button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(DefaultImgBBCancel),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.Cancel button when it is in the normal state.")
		]
		public string ImgBBCancel {
			get {
				object val = ViewState["ImgBBCancel"];
				return (val == null) ? DefaultImgBBCancel : (string)val;
			}
			set {
				ViewState["ImgBBCancel"] = (value != DefaultImgBBCancel) ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the GoToPage bar item's button element (when in the normal state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent the GoToPage bar item's button element.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(DefaultImgBBGoToPage),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.GoToPage bar item's button element when it is in the normal state.")
		]
		public string ImgBBGoToPage {
			get {
				object val = ViewState["ImgBBGoToPg"];
				return (val == null) ? DefaultImgBBGoToPage : (string)val;
			}
			set {
				ViewState["ImgBBGoToPg"] = (value != DefaultImgBBGoToPage) ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the Search bar item's button element (when in the normal state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent the Search bar item's button element.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(DefaultImgBBSearch),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.Search bar item's button element when it is in the normal state.")
		]
		public string ImgBBSearch {
			get {
				object val = ViewState["ImgBBSearch"];
				return (val == null) ? DefaultImgBBSearch : (string)val;
			}
			set {
				ViewState["ImgBBSearch"] = (value != DefaultImgBBSearch) ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the MoveFirst button (when in the hot-tracked state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator MoveFirst button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(""),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.MoveFirst button when it is in the hot-tracked state.")
		]
		public string ImgBBFirstHotTrack {
			get {
				object val = ViewState["ImgBBFirstH"];
				return (val == null) ? "" : (string)val;
			}
			set {
				ViewState["ImgBBFirstH"] = (value != "") ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the MovePrevPage button (when in the hot-tracked state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator MovePrevPage button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(""),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.MovePrevPage button when it is in the hot-tracked state.")
		]
		public string ImgBBPrevPageHotTrack {
			get {
				object val = ViewState["ImgBBPrevPageH"];
				return (val == null) ? "" : (string)val;
			}
			set {
				ViewState["ImgBBPrevPageH"] = (value != "") ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the MovePrev button (when in the hot-tracked state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator MovePrev button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(""),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.MovePrev button when it is in the hot-tracked state.")
		]
		public string ImgBBPrevHotTrack {
			get {
				object val = ViewState["ImgBBPrevH"];
				return (val == null) ? "" : (string)val;
			}
			set {
				ViewState["ImgBBPrevH"] = (value != "") ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the BarButtonType.ChangePageSize bar item's button element (when in the hot-tracked state and the bar item's page size editor is inactive).
		///</para>
		///</summary>
		///<value>A path to the image used to represent the BarButtonType.ChangePageSize bar item's button element.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(""),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.ChangePageSize bar item's button element when it is in the hot-tracked state and the bar item's page size editor is inactive.")
		]
		public string ImgBBChangePageSizeHotTrack {
			get {
				object val = ViewState["ImgBBChPSH"];
				return (val == null) ? "" : (string)val;
			}
			set {
				ViewState["ImgBBChPSH"] = (value != "") ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the BarButtonType.ChangePageSize bar item's button element (when in the hot-tracked state and the bar item's page size editor is active).
		///</para>
		///</summary>
		///<value>A path to the image used to represent the BarButtonType.ChangePageSize bar item's button element.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(""),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.ChangePageSize bar item's button element when it is in the hot-tracked state and the bar item's page size editor is active.")
		]
		public string ImgBBApplyPageSizeHotTrack {
			get {
				object val = ViewState["ImgBBAppPSH"];
				return (val == null) ? "" : (string)val;
			}
			set {
				ViewState["ImgBBAppPSH"] = (value != "") ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the MoveNext button (when in the hot-tracked state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator MoveNext button.</value>
		[
		Editor("DevExpress.Web.ASPxGrid.Design.ImageUrlEditor, DevExpress.Web.ASPxGrid.Design", typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(""),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.MoveNext button when it is in the hot-tracked state.")
		]
		public string ImgBBNextHotTrack {
			get {
				object val = ViewState["ImgBBNextH"];
				return (val == null) ? "" : (string)val;
			}
			set {
				ViewState["ImgBBNextH"] = (value != "") ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the MoveNextPage button (when in the hot-tracked state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator MoveNextPage button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(""),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.MoveNextPage button when it is in the hot-tracked state.")
		]
		public string ImgBBNextPageHotTrack {
			get {
				object val = ViewState["ImgBBNextPageH"];
				return (val == null) ? "" : (string)val;
			}
			set {
				ViewState["ImgBBNextPageH"] = (value != "") ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the MoveLast button (when in the hot-tracked state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator MoveLast button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(""),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.MoveLast button when it is in the hot-tracked state.")
		]
		public string ImgBBLastHotTrack {
			get {
				object val = ViewState["ImgBBLastH"];
				return (val == null) ? "" : (string)val;
			}
			set {
				ViewState["ImgBBLastH"] = (value != "") ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the InsertRow button (when in the hot-tracked state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator InsertRow button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(""),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.InsertRow button when it is in the hot-tracked state.")
		]
		public string ImgBBInsertHotTrack {
			get {
				object val = ViewState["ImgBBInsH"];
				return (val == null) ? "" : (string)val;
			}
			set {
				ViewState["ImgBBInsH"] = (value != "") ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the AppendRow button (when in the hot-tracked state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator AppendRow button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(""),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.AppendRow button when it is in the hot-tracked state.")
		]
		public string ImgBBAppendHotTrack {
			get {
				object val = ViewState["ImgBBAppH"];
				return (val == null) ? "" : (string)val;
			}
			set {
				ViewState["ImgBBAppH"] = (value != "") ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the EditRow button (when in the hot-tracked state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator EditRow button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(""),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.EditRow button when it is in the hot-tracked state.")
		]
		public string ImgBBEditHotTrack {
			get {
				object val = ViewState["ImgBBEditH"];
				return (val == null) ? "" : (string)val;
			}
			set {
				ViewState["ImgBBEditH"] = (value != "") ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the DeleteRow button (when in the hot-tracked state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator DeleteRow button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(""),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.DeleteRow button when it is in the hot-tracked state.")
		]
		public string ImgBBDeleteHotTrack {
			get {
				object val = ViewState["ImgBBDelH"];
				return (val == null) ? "" : (string)val;
			}
			set {
				ViewState["ImgBBDelH"] = (value != "") ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the Refresh button (when in the hot-tracked state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator Refresh button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(""),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.Refresh button when it is in the hot-tracked state.")
		]
		public string ImgBBRefreshHotTrack {
			get {
				object val = ViewState["ImgBBRefreshH"];
				return (val == null) ? "" : (string)val;
			}
			set {
				ViewState["ImgBBRefreshH"] = (value != "") ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the Post button (when in the hot-tracked state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator Post button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(""),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.Post button when it is in the hot-tracked state.")
		]
		public string ImgBBPostHotTrack {
			get {
				object val = ViewState["ImgBBPostH"];
				return (val == null) ? "" : (string)val;
			}
			set {
				ViewState["ImgBBPostH"] = (value != "") ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the Cancel button (when in the hot-tracked state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator Cancel button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(""),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.Cancel button when it is in the hot-tracked state.")
		]
		public string ImgBBCancelHotTrack {
			get {
				object val = ViewState["ImgBBCancelH"];
				return (val == null) ? "" : (string)val;
			}
			set {
				ViewState["ImgBBCancelH"] = (value != "") ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the GoToPage bar item's button element (when in the hot-tracked state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent the GoToPage bar item's button element.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(""),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.GoToPage bar item's button element when it is in the hot-tracked state.")
		]
		public string ImgBBGoToPageHotTrack {
			get {
				object val = ViewState["ImgBBGoToPgH"];
				return (val == null) ? "" : (string)val;
			}
			set {
				ViewState["ImgBBGoToPgH"] = (value != "") ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the Search bar item's button element (when in the hot-tracked state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent the Search bar item's button element.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(""),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.Search bar item's button element when it is in the hot-tracked state.")
		]
		public string ImgBBSearchHotTrack {
			get {
				object val = ViewState["ImgBBSearchH"];
				return (val == null) ? "" : (string)val;
			}
			set {
				ViewState["ImgBBSearchH"] = (value != "") ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the MoveFirst button (when in the pressed state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator MoveFirst button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(""),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.MoveFirst button when it is in the pressed state.")
		]
		public string ImgBBFirstPressed {
			get {
				object val = ViewState["ImgBBFirstP"];
				return (val == null) ? "" : (string)val;
			}
			set {
				ViewState["ImgBBFirstP"] = (value != "") ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the MovePrevPage button (when in the pressed state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator MovePrevPage button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(""),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.MovePrevPage button when it is in the pressed state.")
		]
		public string ImgBBPrevPagePressed {
			get {
				object val = ViewState["ImgBBPrevPageP"];
				return (val == null) ? "" : (string)val;
			}
			set {
				ViewState["ImgBBPrevPageP"] = (value != "") ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the MovePrev button (when in the pressed state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator MovePrev button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(""),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.MovePrev button when it is in the pressed state.")
		]
		public string ImgBBPrevPressed {
			get {
				object val = ViewState["ImgBBPrevP"];
				return (val == null) ? "" : (string)val;
			}
			set {
				ViewState["ImgBBPrevP"] = (value != "") ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the BarButtonType.ChangePageSize bar item's button element (when in the pressed state and the bar item's page size editor is inactive).
		///</para>
		///</summary>
		///<value>A path to the image used to represent the BarButtonType.ChangePageSize bar item's button element.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(""),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.ChangePageSize bar item's button element when it is in the pressed state and the bar item's page size editor is inactive.")
		]
		public string ImgBBChangePageSizePressed {
			get {
				object val = ViewState["ImgBBChPSP"];
				return (val == null) ? "" : (string)val;
			}
			set {
				ViewState["ImgBBChPSP"] = (value != "") ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the BarButtonType.ChangePageSize bar item's button element (when in the pressed state and the bar item's page size editor is active).
		///</para>
		///</summary>
		///<value>A path to the image used to represent the BarButtonType.ChangePageSize bar item's button element.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(""),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.ChangePageSize bar item's button element when it is in the pressed state and the bar item's page size editor is active.")
		]
		public string ImgBBApplyPageSizePressed {
			get {
				object val = ViewState["ImgBBAppPSP"];
				return (val == null) ? "" : (string)val;
			}
			set {
				ViewState["ImgBBAppPSP"] = (value != "") ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the MoveNext button (when in the pressed state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator MoveNext button.</value>
		[
		Editor("DevExpress.Web.ASPxGrid.Design.ImageUrlEditor, DevExpress.Web.ASPxGrid.Design", typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(""),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.MoveNext button when it is in the pressed state.")
		]
		public string ImgBBNextPressed {
			get {
				object val = ViewState["ImgBBNextP"];
				return (val == null) ? "" : (string)val;
			}
			set {
				ViewState["ImgBBNextP"] = (value != "") ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the MoveNextPage button (when in the pressed state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator MoveNextPage button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(""),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.MoveNextPage button when it is in the pressed state.")
		]
		public string ImgBBNextPagePressed {
			get {
				object val = ViewState["ImgBBNextPageP"];
				return (val == null) ? "" : (string)val;
			}
			set {
				ViewState["ImgBBNextPageP"] = (value != "") ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the MoveLast button (when in the pressed state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator MoveLast button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(""),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.MoveLast button when it is in the pressed state.")
		]
		public string ImgBBLastPressed {
			get {
				object val = ViewState["ImgBBLastP"];
				return (val == null) ? "" : (string)val;
			}
			set {
				ViewState["ImgBBLastP"] = (value != "") ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the InsertRow button (when in the pressed state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator InsertRow button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(""),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.InsertRow button when it is in the pressed state.")
		]
		public string ImgBBInsertPressed {
			get {
				object val = ViewState["ImgBBInsP"];
				return (val == null) ? "" : (string)val;
			}
			set {
				ViewState["ImgBBInsP"] = (value != "") ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the AppendRow button (when in the pressed state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator AppendRow button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(""),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.AppendRow button when it is in the pressed state.")
		]
		public string ImgBBAppendPressed {
			get {
				object val = ViewState["ImgBBAppP"];
				return (val == null) ? "" : (string)val;
			}
			set {
				ViewState["ImgBBAppP"] = (value != "") ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the EditRow button (when in the pressed state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator EditRow button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(""),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.EditRow button when it is in the pressed state.")
		]
		public string ImgBBEditPressed {
			get {
				object val = ViewState["ImgBBEditP"];
				return (val == null) ? "" : (string)val;
			}
			set {
				ViewState["ImgBBEditP"] = (value != "") ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the DeleteRow button (when in the pressed state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator DeleteRow button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(""),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.DeleteRow button when it is in the pressed state.")
		]
		public string ImgBBDeletePressed {
			get {
				object val = ViewState["ImgBBDelP"];
				return (val == null) ? "" : (string)val;
			}
			set {
				ViewState["ImgBBDelP"] = (value != "") ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the Refresh button (when in the pressed state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator Refresh button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(""),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.Refresh button when it is in the pressed state.")
		]
		public string ImgBBRefreshPressed {
			get {
				object val = ViewState["ImgBBRefreshP"];
				return (val == null) ? "" : (string)val;
			}
			set {
				ViewState["ImgBBRefreshP"] = (value != "") ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the Post button (when in the pressed state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator Post button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(""),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.Post button when it is in the pressed state.")
		]
		public string ImgBBPostPressed {
			get {
				object val = ViewState["ImgBBPostP"];
				return (val == null) ? "" : (string)val;
			}
			set {
				ViewState["ImgBBPostP"] = (value != "") ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the Cancel button (when in the pressed state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator Cancel button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(""),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.Cancel button when it is in the pressed state.")
		]
		public string ImgBBCancelPressed {
			get {
				object val = ViewState["ImgBBCancelP"];
				return (val == null) ? "" : (string)val;
			}
			set {
				ViewState["ImgBBCancelP"] = (value != "") ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the GoToPage bar item's button element (when in the pressed state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent the GoToPage bar item's button element.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(""),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.GoToPage bar item's button element when it is in the pressed state.")
		]
		public string ImgBBGoToPagePressed {
			get {
				object val = ViewState["ImgBBGoToPgP"];
				return (val == null) ? "" : (string)val;
			}
			set {
				ViewState["ImgBBGoToPgP"] = (value != "") ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the Search bar item's button element (when in the pressed state).
		///</para>
		///</summary>
		///<value>A path to the image used to represent the Search bar item's button element.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		DefaultValue(""),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by a BarButtonType.Search bar item's button element when it is in the pressed state.")
		]
		public string ImgBBSearchPressed {
			get {
				object val = ViewState["ImgBBSearchP"];
				return (val == null) ? "" : (string)val;
			}
			set {
				ViewState["ImgBBSearchP"] = (value != "") ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the MoveFirst button.
		///<para>Don't use the ImgBBFirstNS4 property as Netscape Navigator 4 is not supported by the current version of this control.
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator MoveFirst button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		Browsable(false),
		DefaultValue(DefaultImgBBFirstNS4),
		NotifyParentProperty(true),
		System.Obsolete("Don't use the ImgBBFirstNS4 property as Netscape Navigator 4 is not supported by the current version of this control.", false)
		]
		public string ImgBBFirstNS4 {
			get {
				object val = ViewState["ImgBBFirstNS4"];
				return (val == null) ? DefaultImgBBFirstNS4 : (string)val;
			}
			set {
				ViewState["ImgBBFirstNS4"] = (value != DefaultImgBBFirstNS4) ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the MovePrevPage button.
		///<para>Don't use the ImgBBPrevPageNS4 property as Netscape Navigator 4 is not supported by the current version of this control.
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator MovePrevPage button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		Browsable(false),
		DefaultValue(DefaultImgBBPrevPageNS4),
		NotifyParentProperty(true),
		System.Obsolete("Don't use the ImgBBPrevPageNS4 property as Netscape Navigator 4 is not supported by the current version of this control.", false)
		]
		public string ImgBBPrevPageNS4 {
			get {
				object val = ViewState["ImgBBPrevPageNS4"];
				return (val == null) ? DefaultImgBBPrevPageNS4 : (string)val;
			}
			set {
				ViewState["ImgBBPrevPageNS4"] = (value != DefaultImgBBPrevPageNS4) ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the MovePrev button.
		///<para>Don't use the ImgBBPrevNS4 property as Netscape Navigator 4 is not supported by the current version of this control.
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator MovePrev button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		Browsable(false),
		DefaultValue(DefaultImgBBPrevNS4),
		NotifyParentProperty(true),
		System.Obsolete("Don't use the ImgBBPrevNS4 property as Netscape Navigator 4 is not supported by the current version of this control.", false)
		]
		public string ImgBBPrevNS4 {
			get {
				object val = ViewState["ImgBBPrevNS4"];
				return (val == null) ? DefaultImgBBPrevNS4 : (string)val;
			}
			set {
				ViewState["ImgBBPrevNS4"] = (value != DefaultImgBBPrevNS4) ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the BarButtonType.ChangePageSize bar item's button element (when in the normal state and the bar item's page size editor is inactive).
		///<para>Don't use the ImgBBChangePageSizeNS4 property as Netscape Navigator 4 is not supported by the current version of this control.
		///</para>
		///</summary>
		///<value>A path to the image used to represent the BarButtonType.ChangePageSize bar item's button element.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		Browsable(false),
		DefaultValue(DefaultImgBBChangePageSizeNS4),
		NotifyParentProperty(true),
		System.Obsolete("Don't use the ImgBBChangePageSizeNS4 property as Netscape Navigator 4 is not supported by the current version of this control.", false)
		]
		public string ImgBBChangePageSizeNS4 {
			get {
				object val = ViewState["ImgBBChPSNS4"];
				return (val == null) ? DefaultImgBBChangePageSizeNS4 : (string)val;
			}
			set {
				ViewState["ImgBBChPSNS4"] = (value != DefaultImgBBChangePageSizeNS4) ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the BarButtonType.ChangePageSize bar item's button element (when in the pressed state and the bar item's page size editor is active).
		///<para>Don't use the ImgBBApplyPageSizeNS4 property as Netscape Navigator 4 is not supported by the current version of this control.
		///</para>
		///</summary>
		///<value>A path to the image used to represent the BarButtonType.ChangePageSize bar item's button element.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		Browsable(false),
		DefaultValue(DefaultImgBBApplyPageSizeNS4),
		NotifyParentProperty(true),
		System.Obsolete("Don't use the ImgBBApplyPageSizeNS4 property as Netscape Navigator 4 is not supported by the current version of this control.", false)
		]
		public string ImgBBApplyPageSizeNS4 {
			get {
				object val = ViewState["ImgBBAppPSNS4"];
				return (val == null) ? DefaultImgBBApplyPageSizeNS4 : (string)val;
			}
			set {
				ViewState["ImgBBAppPSNS4"] = (value != DefaultImgBBApplyPageSizeNS4) ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the MoveNext button.
		///<para>Don't use the ImgBBNextNS4 property as Netscape Navigator 4 is not supported by the current version of this control.
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator MoveNext button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		Browsable(false),
		DefaultValue(DefaultImgBBNextNS4),
		NotifyParentProperty(true),
		System.Obsolete("Don't use the ImgBBNextNS4 property as Netscape Navigator 4 is not supported by the current version of this control.", false)
		]
		public string ImgBBNextNS4 {
			get {
				object val = ViewState["ImgBBNextNS4"];
				 return (val == null) ? DefaultImgBBNextNS4 : (string)val;
			}
			set {
				ViewState["ImgBBNextNS4"] = (value != DefaultImgBBNextNS4) ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the MoveNextPage button.
		///<para>Don't use the ImgBBNextPageNS4 property as Netscape Navigator 4 is not supported by the current version of this control.
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator MoveNextPage button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		Browsable(false),
		DefaultValue(DefaultImgBBNextPageNS4),
		NotifyParentProperty(true),
		System.Obsolete("Don't use the ImgBBNextPageNS4 property as Netscape Navigator 4 is not supported by the current version of this control.", false)
		]
		public string ImgBBNextPageNS4 {
			get {
				object val = ViewState["ImgBBNextPageNS4"];
				return (val == null) ? DefaultImgBBNextPageNS4 : (string)val;
			}
			set {
				ViewState["ImgBBNextPageNS4"] = (value != DefaultImgBBNextPageNS4) ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the MoveLast button.
		///<para>Don't use the ImgBBLastNS4 property as Netscape Navigator 4 is not supported by the current version of this control.
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator MoveLast button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		Browsable(false),
		DefaultValue(DefaultImgBBLastNS4),
		NotifyParentProperty(true),
		System.Obsolete("Don't use the ImgBBLastNS4 property as Netscape Navigator 4 is not supported by the current version of this control.", false)
		]
		public string ImgBBLastNS4 {
			get {
				object val = ViewState["ImgBBLastNS4"];
				return (val == null) ? DefaultImgBBLastNS4 : (string)val;
			}
			set {
				ViewState["ImgBBLastNS4"] = (value != DefaultImgBBLastNS4) ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the InsertRow button.
		///<para>Don't use the ImgBBInsertNS4 property as Netscape Navigator 4 is not supported by the current version of this control.
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator InsertRow button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		Browsable(false),
		DefaultValue(DefaultImgBBInsertNS4),
		NotifyParentProperty(true),
		System.Obsolete("Don't use the ImgBBInsertNS4 property as Netscape Navigator 4 is not supported by the current version of this control.", false)
		]
		public string ImgBBInsertNS4 {
			get {
				object val = ViewState["ImgBBInsNS4"];
				return (val == null) ? DefaultImgBBInsertNS4 : (string)val;
			}
			set {
				ViewState["ImgBBInsNS4"] = (value != DefaultImgBBInsertNS4) ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the AppendRow button.
		///<para>Don't use the ImgBBAppendNS4 property as Netscape Navigator 4 is not supported by the current version of this control.
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator AppendRow button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		Browsable(false),
		DefaultValue(DefaultImgBBAppendNS4),
		NotifyParentProperty(true),
		System.Obsolete("Don't use the ImgBBAppendNS4 property as Netscape Navigator 4 is not supported by the current version of this control.", false)
		]
		public string ImgBBAppendNS4 {
			get {
				object val = ViewState["ImgBBAppNS4"];
				return (val == null) ? DefaultImgBBAppendNS4 : (string)val;
			}
			set {
				ViewState["ImgBBAppNS4"] = (value != DefaultImgBBAppendNS4) ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the EditRow button.
		///<para>Don't use the ImgBBEditNS4 property as Netscape Navigator 4 is not supported by the current version of this control.
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator EditRow button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		Browsable(false),
		DefaultValue(DefaultImgBBEditNS4),
		NotifyParentProperty(true),
		System.Obsolete("Don't use the ImgBBEditNS4 property as Netscape Navigator 4 is not supported by the current version of this control.", false)
		]
		public string ImgBBEditNS4 {
			get {
				object val = ViewState["ImgBBEditNS4"];
				return (val == null) ? DefaultImgBBEditNS4 : (string)val;
			}
			set {
				ViewState["ImgBBEditNS4"] = (value != DefaultImgBBEditNS4) ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the DeleteRow button.
		///<para>Don't use the ImgBBDeleteNS4 property as Netscape Navigator 4 is not supported by the current version of this control.
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator DeleteRow button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		Browsable(false),
		DefaultValue(DefaultImgBBDeleteNS4),
		NotifyParentProperty(true),
		System.Obsolete("Don't use the ImgBBDeleteNS4 property as Netscape Navigator 4 is not supported by the current version of this control.", false)
		]
		public string ImgBBDeleteNS4 {
			get {
				object val = ViewState["ImgBBDelNS4"];
				return (val == null) ? DefaultImgBBDeleteNS4 : (string)val;
			}
			set {
				ViewState["ImgBBDelNS4"] = (value != DefaultImgBBDeleteNS4) ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the Refresh button.
		///<para>Don't use the ImgBBRefreshNS4 property as Netscape Navigator 4 is not supported by the current version of this control.
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator Refresh button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		Browsable(false),
		DefaultValue(DefaultImgBBRefreshNS4),
		NotifyParentProperty(true),
		System.Obsolete("Don't use the ImgBBRefreshNS4 property as Netscape Navigator 4 is not supported by the current version of this control.", false)
		]
		public string ImgBBRefreshNS4 {
			get {
				object val = ViewState["ImgBBRefreshNS4"];
				return (val == null) ? DefaultImgBBRefreshNS4 : (string)val;
			}
			set {
				ViewState["ImgBBRefreshNS4"] = (value != DefaultImgBBRefreshNS4) ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the Post button.
		///<para>Don't use the ImgBBPostNS4 property as Netscape Navigator 4 is not supported by the current version of this control.
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator Post button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		Browsable(false),
		DefaultValue(DefaultImgBBPostNS4),
		NotifyParentProperty(true),
		System.Obsolete("Don't use the ImgBBPostNS4 property as Netscape Navigator 4 is not supported by the current version of this control.", false)
		]
		public string ImgBBPostNS4 {
			get {
				object val = ViewState["ImgBBPostNS4"];
				return (val == null) ? DefaultImgBBPostNS4 : (string)val;
			}
			set {
				ViewState["ImgBBPostNS4"] = (value != DefaultImgBBPostNS4) ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the Cancel button.
		///<para>Don't use the ImgBBCancelNS4 property as Netscape Navigator 4 is not supported by the current version of this control.
		///</para>
		///</summary>
		///<value>A path to the image used to represent a grid's navigator Cancel button.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		Browsable(false),
		DefaultValue(DefaultImgBBCancelNS4),
		NotifyParentProperty(true),
		System.Obsolete("Don't use the ImgBBCancelNS4 property as Netscape Navigator 4 is not supported by the current version of this control.", false)
		]
		public string ImgBBCancelNS4 {
			get {
				object val = ViewState["ImgBBCancelNS4"];
				return (val == null) ? DefaultImgBBCancelNS4 : (string)val;
			}
			set {
				ViewState["ImgBBCancelNS4"] = (value != DefaultImgBBCancelNS4) ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the GoToPage bar item's button element.
		///<para>Don't use the ImgBBGoToPageNS4 property as Netscape Navigator 4 is not supported by the current version of this control.
		///</para>
		///</summary>
		///<value>A path to the image used to represent the GoToPage bar item's button element.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		Browsable(false),
		DefaultValue(DefaultImgBBGoToPageNS4),
		NotifyParentProperty(true),
		System.Obsolete("Don't use the ImgBBGoToPageNS4 property as Netscape Navigator 4 is not supported by the current version of this control.", false)
		]
		public string ImgBBGoToPageNS4 {
			get {
				object val = ViewState["ImgBBGoToPgNS4"];
				return (val == null) ? DefaultImgBBGoToPageNS4 : (string)val;
			}
			set {
				ViewState["ImgBBGoToPgNS4"] = (value != DefaultImgBBGoToPageNS4) ? value : null;
				Changed();
			}
		}
		///<summary>
		///<para>Gets or sets the path to an image used to represent the Search bar item's button element.
		///<para>Don't use the ImgBBSearchNS4 property as Netscape Navigator 4 is not supported by the current version of this control.
		///</para>
		///</summary>
		///<value>A path to the image used to represent the Search bar item's button element.</value>
		[
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true),
		Browsable(false),
		DefaultValue(DefaultImgBBSearchNS4),
		NotifyParentProperty(true),
		System.Obsolete("Don't use the ImgBBSearchNS4 property as Netscape Navigator 4 is not supported by the current version of this control.", false)
		]
		public string ImgBBSearchNS4 {
			get {
				object val = ViewState["ImgBBSearchNS4"];
				return (val == null) ? DefaultImgBBSearchNS4 : (string)val;
			}
			set {
				ViewState["ImgBBSearchNS4"] = (value != DefaultImgBBSearchNS4) ? value : null;
				Changed();
			}
		}

		#region ctor
		public BarButtonImages(ISerialPropertiesOwner owner): base(owner) {}
		#endregion

		public override void Assign(SerialPropertyHolder source) {
			BarButtonImages img = source as BarButtonImages;
			if (img != null) {
				ImgBBFirst = img.ImgBBFirst;
				ImgBBPrevPage = img.ImgBBPrevPage;
				ImgBBPrev = img.ImgBBPrev;
				ImgBBChangePageSize = img.ImgBBChangePageSize;
				ImgBBApplyPageSize = img.ImgBBApplyPageSize;
				ImgBBNext = img.ImgBBNext;
				ImgBBNextPage = img.ImgBBNextPage;
				ImgBBLast = img.ImgBBLast;
				ImgBBInsert = img.ImgBBInsert;
				ImgBBAppend = img.ImgBBAppend;
				ImgBBEdit = img.ImgBBEdit;
				ImgBBDelete = img.ImgBBDelete;
				ImgBBRefresh = img.ImgBBRefresh;
				ImgBBPost = img.ImgBBPost;
				ImgBBCancel = img.ImgBBCancel;
				ImgBBGoToPage = img.ImgBBGoToPage;
				ImgBBSearch = img.ImgBBSearch;
				ImgBBFirstHotTrack = img.ImgBBFirstHotTrack;
				ImgBBPrevPageHotTrack = img.ImgBBPrevPageHotTrack;
				ImgBBPrevHotTrack = img.ImgBBPrevHotTrack;
				ImgBBChangePageSizeHotTrack = img.ImgBBChangePageSizeHotTrack;
				ImgBBApplyPageSizeHotTrack = img.ImgBBApplyPageSizeHotTrack;
				ImgBBNextHotTrack = img.ImgBBNextHotTrack;
				ImgBBNextPageHotTrack = img.ImgBBNextPageHotTrack;
				ImgBBLastHotTrack = img.ImgBBLastHotTrack;
				ImgBBInsertHotTrack = img.ImgBBInsertHotTrack;
				ImgBBAppendHotTrack = img.ImgBBAppendHotTrack;
				ImgBBEditHotTrack = img.ImgBBEditHotTrack;
				ImgBBDeleteHotTrack = img.ImgBBDeleteHotTrack;
				ImgBBRefreshHotTrack = img.ImgBBRefreshHotTrack;
				ImgBBPostHotTrack = img.ImgBBPostHotTrack;
				ImgBBCancelHotTrack = img.ImgBBCancelHotTrack;
				ImgBBGoToPageHotTrack = img.ImgBBGoToPageHotTrack;
				ImgBBSearchHotTrack = img.ImgBBSearchHotTrack;
				ImgBBFirstPressed = img.ImgBBFirstPressed;
				ImgBBPrevPagePressed = img.ImgBBPrevPagePressed;
				ImgBBPrevPressed = img.ImgBBPrevPressed;
				ImgBBChangePageSizePressed = img.ImgBBChangePageSizePressed;
				ImgBBApplyPageSizePressed = img.ImgBBApplyPageSizePressed;
				ImgBBNextPressed = img.ImgBBNextPressed;
				ImgBBNextPagePressed = img.ImgBBNextPagePressed;
				ImgBBLastPressed = img.ImgBBLastPressed;
				ImgBBInsertPressed = img.ImgBBInsertPressed;
				ImgBBAppendPressed = img.ImgBBAppendPressed;
				ImgBBEditPressed = img.ImgBBEditPressed;
				ImgBBDeletePressed = img.ImgBBDeletePressed;
				ImgBBRefreshPressed = img.ImgBBRefreshPressed;
				ImgBBPostPressed = img.ImgBBPostPressed;
				ImgBBCancelPressed = img.ImgBBCancelPressed;
				ImgBBGoToPagePressed = img.ImgBBGoToPagePressed;
				ImgBBSearchPressed = img.ImgBBSearchPressed;
			}
		}
	}
}
