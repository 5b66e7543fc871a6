/*
 * Holds the image URLs a grid uses for its row buttons, search button, group expand and collapse
 * buttons and column-drag arrows, each in a normal, hot-tracked and pressed state, plus a set of
 * NS4 variants. Every property keeps its value in the inherited ViewState bag under its own string
 * key and calls the inherited Changed method after each write. Normal-state and arrow properties
 * fall back to a built-in file name when nothing is stored, while hot-tracked and pressed
 * properties fall back to an empty string. Assign copies one instance's values into another by
 * going through these same setters.
 */
using System;
using System.Security.Permissions;

using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI;
using DevExpress.Web;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Design;
using System.Drawing.Design;
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxGrid {
	/// <summary>
	/// Image set owned by an ASPxGrid and built on BarButtonImages, from which it takes the
	/// ViewState bag and the Changed method that every property here relies on.
	/// </summary>
	public class ASPxGridImages : BarButtonImages {
		/// <summary>
		/// Built-in file names for the normal-state images; each one is both the getter's fallback
		/// and the DefaultValue attribute argument, so the three must stay identical or the
		/// designer will treat the fallback as a non-default value.
		/// </summary>
		internal const string DefaultImgIndicator = "rbIndicator.gif";
		internal const string DefaultImgRBInsert = "rbIns.gif";
		internal const string DefaultImgRBAppend = "rbAppend.gif";
		internal const string DefaultImgRBEdit = "rbEdit.gif";
		internal const string DefaultImgRBDelete = "rbDel.gif";
		internal const string DefaultImgRBPost = "rbPost.gif";
		internal const string DefaultImgRBCancel = "rbCancel.gif";
		internal const string DefaultImgBtnSearch = "sbSearch.gif";
		internal const string DefaultImgDHArrowUp = "dhArrowUp.gif";
		internal const string DefaultImgDHArrowDown = "dhArrowDown.gif";
		internal const string DefaultImgExpand = "ebExpand.gif";
		internal const string DefaultImgCollapse = "ebCollapse.gif";

		/// <summary>
		/// Built-in file names for the NS4 image variants, used the same way as the normal-state
		/// defaults above.
		/// </summary>
		internal const string DefaultImgIndicatorNS4 = "rbIndicatorNS4.gif";
		internal const string DefaultImgRBInsertNS4 = "rbInsNS4.gif";
		internal const string DefaultImgRBAppendNS4 = "rbAppendNS4.gif";
		internal const string DefaultImgRBEditNS4 = "rbEditNS4.gif";
		internal const string DefaultImgRBDeleteNS4 = "rbDelNS4.gif";
		internal const string DefaultImgRBPostNS4 = "rbPostNS4.gif";
		internal const string DefaultImgRBCancelNS4 = "rbCancelNS4.gif";
		internal const string DefaultImgBtnSearchNS4 = "sbSearchNS4.gif";

		/// <summary>
		/// DefaultValue lets the designer and serializer leave this property out of markup while it
		/// equals the built-in name, Editor gives it the image URL picker in the property grid, and
		/// NotifyParentProperty marks the owning object as changed when it is edited there.
		/// </summary>
		[
		DefaultValue(DefaultImgIndicator),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Indicator button when it is in the normal state.")
		]
		public string ImgIndicator {
			// A missing ViewState entry means the property was never set to anything but its
			// default, so the built-in file name is returned instead.
			get {
				object state = ViewState["ImgIndicator"];
				return (state != null) ? (string)state : DefaultImgIndicator;
			}
			set {
				// Storing null instead of the default keeps the entry out of ViewState; for
				// example setting "rbIndicator.gif" stores null and the getter still returns
				// "rbIndicator.gif", while "custom.gif" is stored as given. Setting null also
				// stores null, so the getter then returns the default, never null.
				ViewState["ImgIndicator"] = (value != DefaultImgIndicator ? value : null);
				Changed();
			}
		}
		[
		DefaultValue(DefaultImgRBInsert),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Insert row button when it is in the normal state.")
		]
		public string ImgRBInsert {
			get {
				// The ViewState key is a shortened form, not the property name; changing a key
				// means values already persisted under the old key are no longer read back.
				object state = ViewState["ImgRBIns"];
				return (state != null) ? (string)state : DefaultImgRBInsert;
			}
			set {
				// Same default-to-null rule as ImgIndicator: writing the built-in name clears the
				// stored entry rather than saving the string.
				ViewState["ImgRBIns"] = (value != DefaultImgRBInsert ? value : null);
				Changed();
			}
		}
		[
		DefaultValue(DefaultImgRBAppend),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Append row button when it is in the normal state.")
		]
		public string ImgRBAppend {
			get {
				// Read from its own key; unset returns the built-in append image name.
				object state = ViewState["ImgRBApp"];
				return (state != null) ? (string)state : DefaultImgRBAppend;
			}
			set {
				ViewState["ImgRBApp"] = (value != DefaultImgRBAppend ? value : null);
				Changed();
			}
		}
		[
		DefaultValue(DefaultImgRBEdit),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Edit row button when it is in the normal state. ")
		]
		public string ImgRBEdit {
			get {
				// Unlike its neighbours this key matches the property name, so keys cannot be
				// derived from property names by any single rule.
				object state = ViewState["ImgRBEdit"];
				return (state != null) ? (string)state : DefaultImgRBEdit;
			}
			set {
				ViewState["ImgRBEdit"] = (value != DefaultImgRBEdit ? value : null);
				Changed();
			}
		}
		[
		DefaultValue(DefaultImgRBDelete),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Delete row button when it is in the normal state.")
		]
		public string ImgRBDelete {
			get {
				// Key is the short form "ImgRBDel"; unset falls back to the built-in delete image.
				object state = ViewState["ImgRBDel"];
				return (state != null) ? (string)state : DefaultImgRBDelete;
			}
			set {
				ViewState["ImgRBDel"] = (value != DefaultImgRBDelete ? value : null);
				Changed();
			}
		}
		[
		DefaultValue(DefaultImgRBPost),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Post row button when it is in the normal state.")
		]
		public string ImgRBPost {
			get {
				// Unset falls back to the built-in post image name.
				object state = ViewState["ImgRBPost"];
				return (state != null) ? (string)state : DefaultImgRBPost;
			}
			set {
				ViewState["ImgRBPost"] = (value != DefaultImgRBPost ? value : null);
				Changed();
			}
		}
		[
		DefaultValue(DefaultImgRBCancel),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Cancel row button when it is in the normal state.")
		]
		public string ImgRBCancel {
			get {
				// Unset falls back to the built-in cancel image name.
				object state = ViewState["ImgRBCancel"];
				return (state != null) ? (string)state : DefaultImgRBCancel;
			}
			set {
				ViewState["ImgRBCancel"] = (value != DefaultImgRBCancel ? value : null);
				Changed();
			}
		}

		/// <summary>
		/// Image for the search item's button rather than a row button, but stored and defaulted
		/// the same way.
		/// </summary>
		[
		DefaultValue(DefaultImgBtnSearch),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Bindable(true),
		Description("Gets or sets the path to the image displayed by the ItemType.Search item's button when the button is in the normal state.")
		]
		public string ImgBtnSearch {
			get {
				// Key is the short form "ImgBSearch"; the hot-tracked and pressed variants below
				// reuse this stem with an HT or P suffix.
				object state = ViewState["ImgBSearch"];
				return (state != null) ? (string)state : DefaultImgBtnSearch;
			}
			set {
				ViewState["ImgBSearch"] = (value != DefaultImgBtnSearch ? value : null);
				Changed();
			}
		}
		/// <summary>
		/// ImgExpand and ImgCollapse form a pair that the Description attributes tie to a group
		/// row's collapsed and expanded state respectively.
		/// </summary>
		[
		DefaultValue(DefaultImgExpand),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Bindable(true),
		Description("Gets or sets the path to the image displayed by an expand button when its corresponding group row is collapsed.")
		]
		public string ImgExpand {
			get {
				// Unset falls back to the built-in expand image name.
				object state = ViewState["ImgExpand"];
				return (state != null) ? (string)state : DefaultImgExpand;
			}
			set {
				ViewState["ImgExpand"] = (value != DefaultImgExpand ? value : null);
				Changed();
			}
		}
		[
		DefaultValue(DefaultImgCollapse),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Bindable(true),
		Description("Gets or sets the path to the image displayed by an expand button when its corresponding group row is expanded.")
		]
		public string ImgCollapse {
			get {
				// Unset falls back to the built-in collapse image name.
				object state = ViewState["ImgCollapse"];
				return (state != null) ? (string)state : DefaultImgCollapse;
			}
			set {
				ViewState["ImgCollapse"] = (value != DefaultImgCollapse ? value : null);
				Changed();
			}
		}
		/// <summary>
		/// Hot-tracked images have no built-in file; the default is the empty string, matching the
		/// DefaultValue attribute so an unset value is not serialized.
		/// </summary>
		[
		DefaultValue(""),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Indicator button when it is in the hot-tracked state.")
		]
		public string ImgIndicatorHotTrack {
			// The ViewState entry is read twice, once to test and once to cast; an absent entry
			// yields "" and never null.
			get { return (ViewState["ImgIndicatorHT"] != null) ? (string)ViewState["ImgIndicatorHT"] : ""; }
			set {
				// Empty string is normalized to null so clearing the property removes it from
				// ViewState; setting null also stores null, since null differs from "", and
				// reading back gives "".
				ViewState["ImgIndicatorHT"] = (value != "" ? value : null);
				Changed();
			}
		}
		[
		DefaultValue(""),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Insert row button when it is in the hot-tracked state.")
		]
		public string ImgRBInsertHotTrack {
			// Key uses the "Ins" stem plus an HT suffix, following the normal-state key with HT
			// appended.
			get { return (ViewState["ImgRBInsHT"] != null) ? (string)ViewState["ImgRBInsHT"] : ""; }
			set {
				ViewState["ImgRBInsHT"] = (value != "" ? value : null);
				Changed();
			}
		}
		[
		DefaultValue(""),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Append row button when it is in the hot-tracked state. ")
		]
		public string ImgRBAppendHotTrack {
			// Same empty-string default and null normalization as ImgIndicatorHotTrack.
			get { return (ViewState["ImgRBAppHT"] != null) ? (string)ViewState["ImgRBAppHT"] : ""; }
			set {
				ViewState["ImgRBAppHT"] = (value != "" ? value : null);
				Changed();
			}
		}
		[
		DefaultValue(""),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Edit row button when it is in the hot-tracked state.")
		]
		public string ImgRBEditHotTrack {
			// Unset reads back as the empty string.
			get { return (ViewState["ImgRBEditHT"] != null) ? (string)ViewState["ImgRBEditHT"] : ""; }
			set {
				ViewState["ImgRBEditHT"] = (value != "" ? value : null);
				Changed();
			}
		}
		[
		DefaultValue(""),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Delete row button when it is in the hot-tracked state.")
		]
		public string ImgRBDeleteHotTrack {
			// Key "ImgRBDelHT" pairs with the normal-state key "ImgRBDel".
			get { return (ViewState["ImgRBDelHT"] != null) ? (string)ViewState["ImgRBDelHT"] : ""; }
			set {
				ViewState["ImgRBDelHT"] = (value != "" ? value : null);
				Changed();
			}
		}
		[
		DefaultValue(""),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Post row button when it is in the hot-tracked state.")
		]
		public string ImgRBPostHotTrack {
			// Unset reads back as the empty string.
			get { return (ViewState["ImgRBPostHT"] != null) ? (string)ViewState["ImgRBPostHT"] : ""; }
			set {
				ViewState["ImgRBPostHT"] = (value != "" ? value : null);
				Changed();
			}
		}
		[
		DefaultValue(""),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Cancel row button when it is in the hot-tracked state.")
		]
		public string ImgRBCancelHotTrack {
			// Unset reads back as the empty string.
			get { return (ViewState["ImgRBCancelHT"] != null) ? (string)ViewState["ImgRBCancelHT"] : ""; }
			set {
				ViewState["ImgRBCancelHT"] = (value != "" ? value : null);
				Changed();
			}
		}
		[
		DefaultValue(""),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Bindable(true),
		Description("Gets or sets the path to the image displayed by the ItemType.Search item's button when the button is in the hot-tracked state.")
		]
		public string ImgBtnSearchHotTrack {
			// Key "ImgBSearchHT" pairs with the normal-state key "ImgBSearch".
			get { return (ViewState["ImgBSearchHT"] != null) ? (string)ViewState["ImgBSearchHT"] : ""; }
			set {
				ViewState["ImgBSearchHT"] = (value != "" ? value : null);
				Changed();
			}
		}
		[
		DefaultValue(""),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Bindable(true),
		Description("Gets or sets the path to the image displayed by an expand button when it's in the hot-tracked state and its corresponding group row is collapsed.")
		]
		public string ImgExpandHotTrack {
			// Hot-tracked image for the expand button; unset reads back as the empty string.
			get { return (ViewState["ImgExpandHT"] != null) ? (string)ViewState["ImgExpandHT"] : ""; }
			set {
				ViewState["ImgExpandHT"] = (value != "" ? value : null);
				Changed();
			}
		}
		[
		DefaultValue(""),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Bindable(true),
		Description("Gets or sets the path to the image displayed by an expand button when it's in the hot-tracked state and its corresponding group row is expanded.")
		]
		public string ImgCollapseHotTrack {
			// Hot-tracked image for the collapse button; unset reads back as the empty string.
			get { return (ViewState["ImgCollapseHT"] != null) ? (string)ViewState["ImgCollapseHT"] : ""; }
			set {
				ViewState["ImgCollapseHT"] = (value != "" ? value : null);
				Changed();
			}
		}
		/// <summary>
		/// Pressed-state images follow the hot-tracked pattern exactly, with a P suffix on the
		/// ViewState key instead of HT.
		/// </summary>
		[
		DefaultValue(""),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Indicator button when it is in the pressed state.")
		]
		public string ImgIndicatorPressed {
			// An absent entry yields "" rather than null, so callers can test for emptiness
			// without a null check.
			get { return (ViewState["ImgIndicatorP"] != null) ? (string)ViewState["ImgIndicatorP"] : ""; }
			set {
				// Clearing with "" or null removes the stored value; only a non-empty string is
				// kept.
				ViewState["ImgIndicatorP"] = (value != "" ? value : null);
				Changed();
			}
		}
		[
		DefaultValue(""),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Insert row button when it is in the pressed state.")
		]
		public string ImgRBInsertPressed {
			// Key "ImgRBInsP" pairs with "ImgRBIns" and "ImgRBInsHT".
			get { return (ViewState["ImgRBInsP"] != null) ? (string)ViewState["ImgRBInsP"] : ""; }
			set {
				ViewState["ImgRBInsP"] = (value != "" ? value : null);
				Changed();
			}
		}
		[
		DefaultValue(""),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Append row button when it is in the pressed state.")
		]
		public string ImgRBAppendPressed {
			// Unset reads back as the empty string.
			get { return (ViewState["ImgRBAppP"] != null) ? (string)ViewState["ImgRBAppP"] : ""; }
			set {
				ViewState["ImgRBAppP"] = (value != "" ? value : null);
				Changed();
			}
		}
		[
		DefaultValue(""),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Edit row button when it is in the pressed state.")
		]
		public string ImgRBEditPressed {
			// Unset reads back as the empty string.
			get { return (ViewState["ImgRBEditP"] != null) ? (string)ViewState["ImgRBEditP"] : ""; }
			set {
				ViewState["ImgRBEditP"] = (value != "" ? value : null);
				Changed();
			}
		}
		[
		DefaultValue(""),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Delete row button when it is in the pressed state.")
		]
		public string ImgRBDeletePressed {
			// Unset reads back as the empty string.
			get { return (ViewState["ImgRBDelP"] != null) ? (string)ViewState["ImgRBDelP"] : ""; }
			set {
				ViewState["ImgRBDelP"] = (value != "" ? value : null);
				Changed();
			}
		}
		[
		DefaultValue(""),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Post row button when it is in the pressed state.")
		]
		public string ImgRBPostPressed {
			// Unset reads back as the empty string.
			get { return (ViewState["ImgRBPostP"] != null) ? (string)ViewState["ImgRBPostP"] : ""; }
			set {
				ViewState["ImgRBPostP"] = (value != "" ? value : null);
				Changed();
			}
		}
		[
		DefaultValue(""),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Cancel row button when it is in the pressed state.")
		]
		public string ImgRBCancelPressed {
			// Unset reads back as the empty string.
			get { return (ViewState["ImgRBCancelP"] != null) ? (string)ViewState["ImgRBCancelP"] : ""; }
			set {
				ViewState["ImgRBCancelP"] = (value != "" ? value : null);
				Changed();
			}
		}
		[
		DefaultValue(""),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Bindable(true),
		Description("Gets or sets the path to the image displayed by the ItemType.Search item's button when the button is in the pressed state.")
		]
		public string ImgBtnSearchPressed {
			// Pressed image for the search button; unset reads back as the empty string.
			get { return (ViewState["ImgBSearchP"] != null) ? (string)ViewState["ImgBSearchP"] : ""; }
			set {
				ViewState["ImgBSearchP"] = (value != "" ? value : null);
				Changed();
			}
		}
		[
		DefaultValue(""),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Bindable(true),
		Description("Gets or sets the path to the image displayed by an expand button when it's in the pressed state and its corresponding group row is collapsed.")
		]
		public string ImgExpandPressed {
			// Pressed image for the expand button; unset reads back as the empty string.
			get { return (ViewState["ImgExpandP"] != null) ? (string)ViewState["ImgExpandP"] : ""; }
			set {
				ViewState["ImgExpandP"] = (value != "" ? value : null);
				Changed();
			}
		}
		[
		DefaultValue(""),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Bindable(true),
		Description("Gets or sets the path to the image displayed by an expand button when it's in the pressed state and its corresponding group row is expanded.")
		]
		public string ImgCollapsePressed {
			// Pressed image for the collapse button; unset reads back as the empty string.
			get { return (ViewState["ImgCollapseP"] != null) ? (string)ViewState["ImgCollapseP"] : ""; }
			set {
				ViewState["ImgCollapseP"] = (value != "" ? value : null);
				Changed();
			}
		}
		/// <summary>
		/// The column-drag arrows have built-in file names like the normal-state images and so use
		/// the same fallback and default-to-null pattern, not the empty-string one.
		/// </summary>
		[
		DefaultValue(DefaultImgDHArrowUp),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Bindable(true),
		Description("Gets or sets the path to the bottom indicating image displayed when a column header is dragged.")
		]
		public string ImgDraggingHeaderArrowUp {
			get {
				// Unset falls back to the built-in up-arrow file name.
				object state = ViewState["ImgDHArrowUp"];
				return (state != null) ? (string)state : DefaultImgDHArrowUp;
			}
			set {
				// Writing the built-in name clears the stored entry, so the property stays out of
				// serialized markup.
				ViewState["ImgDHArrowUp"] = (value != DefaultImgDHArrowUp ? value : null);
				Changed();
			}
		}
		[
		DefaultValue(DefaultImgDHArrowDown),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Bindable(true),
		Description("Gets or sets the path to the top indicating image displayed when a column header is dragged.")
		]
		public string ImgDraggingHeaderArrowDown {
			get {
				// Unset falls back to the built-in down-arrow file name.
				object state = ViewState["ImgDHArrowDown"];
				return (state != null) ? (string)state : DefaultImgDHArrowDown;
			}
			set {
				ViewState["ImgDHArrowDown"] = (value != DefaultImgDHArrowDown ? value : null);
				Changed();
			}
		}

		/// <summary>
		/// The NS4 properties are hidden from the property grid by Browsable(false), and Obsolete
		/// makes the compiler warn any code that uses them, but they still read and write ViewState
		/// like the rest.
		/// </summary>
		[
		DefaultValue(DefaultImgIndicatorNS4),
		Browsable(false),
		Obsolete("Don't use the ImgIndicatorNS4 property as Netscape Navigator 4 is not supported by the current version of this control.")
		]
		public string ImgIndicatorNS4 {
			get {
				// Unset falls back to the NS4 indicator file name.
				object state = ViewState["ImgIndicatorNS4"];
				return (state != null) ? (string)state : DefaultImgIndicatorNS4;
			}
			set {
				// Same default-to-null rule, compared against the NS4 default rather than the
				// normal one.
				ViewState["ImgIndicatorNS4"] = (value != DefaultImgIndicatorNS4 ? value : null);
				Changed();
			}
		}
		[
		DefaultValue(DefaultImgRBInsertNS4),
		Browsable(false),
		Obsolete("Don't use the ImgRBInsertNS4 property as Netscape Navigator 4 is not supported by the current version of this control.")
		]
		public string ImgRBInsertNS4 {
			get {
				// Key is the normal key with an NS4 suffix.
				object state = ViewState["ImgRBInsNS4"];
				return (state != null) ? (string)state : DefaultImgRBInsertNS4;
			}
			set {
				ViewState["ImgRBInsNS4"] = (value != DefaultImgRBInsertNS4 ? value : null);
				Changed();
			}
		}
		[
		DefaultValue(DefaultImgRBAppendNS4),
		Browsable(false),
		Obsolete("Don't use the ImgRBAppendNS4 property as Netscape Navigator 4 is not supported by the current version of this control.")
		]
		public string ImgRBAppendNS4 {
			get {
				// Unset falls back to the NS4 append file name.
				object state = ViewState["ImgRBAppNS4"];
				return (state != null) ? (string)state : DefaultImgRBAppendNS4;
			}
			set {
				ViewState["ImgRBAppNS4"] = (value != DefaultImgRBAppendNS4 ? value : null);
				Changed();
			}
		}
		[
		DefaultValue(DefaultImgRBEditNS4),
		Browsable(false),
		Obsolete("Don't use the ImgRBEditNS4 property as Netscape Navigator 4 is not supported by the current version of this control.")
		]
		public string ImgRBEditNS4 {
			get {
				// Unset falls back to the NS4 edit file name.
				object state = ViewState["ImgRBEditNS4"];
				return (state != null) ? (string)state : DefaultImgRBEditNS4;
			}
			set {
				ViewState["ImgRBEditNS4"] = (value != DefaultImgRBEditNS4 ? value : null);
				Changed();
			}
		}
		[
		DefaultValue(DefaultImgRBDeleteNS4),
		Browsable(false),
		Obsolete("Don't use the ImgRBDeleteNS4 property as Netscape Navigator 4 is not supported by the current version of this control.")
		]
		public string ImgRBDeleteNS4 {
			get {
				// Unset falls back to the NS4 delete file name.
				object state = ViewState["ImgRBDelNS4"];
				return (state != null) ? (string)state : DefaultImgRBDeleteNS4;
			}
			set {
				ViewState["ImgRBDelNS4"] = (value != DefaultImgRBDeleteNS4 ? value : null);
				Changed();
			}
		}
		[
		DefaultValue(DefaultImgRBPostNS4),
		Browsable(false),
		Obsolete("Don't use the ImgRBPostNS4 property as Netscape Navigator 4 is not supported by the current version of this control.")
		]
		public string ImgRBPostNS4 {
			get {
				// Unset falls back to the NS4 post file name.
				object state = ViewState["ImgRBPostNS4"];
				return (state != null) ? (string)state : DefaultImgRBPostNS4;
			}
			set {
				ViewState["ImgRBPostNS4"] = (value != DefaultImgRBPostNS4 ? value : null);
				Changed();
			}
		}
		[
		DefaultValue(DefaultImgRBCancelNS4),
		Browsable(false),
		Obsolete("Don't use the ImgRBCancelNS4 property as Netscape Navigator 4 is not supported by the current version of this control.")
		]
		public string ImgRBCancelNS4 {
			get {
				// Unset falls back to the NS4 cancel file name.
				object state = ViewState["ImgRBCancelNS4"];
				return (state != null) ? (string)state : DefaultImgRBCancelNS4;
			}
			set {
				ViewState["ImgRBCancelNS4"] = (value != DefaultImgRBCancelNS4 ? value : null);
				Changed();
			}
		}
		[
		DefaultValue(DefaultImgBtnSearchNS4),
		Browsable(false),
		Obsolete("Don't use the ImgBtnSearchNS4 property as Netscape Navigator 4 is not supported by the current version of this control.")
		]
		public string ImgBtnSearchNS4 {
			get {
				// Unset falls back to the NS4 search button file name.
				object state = ViewState["ImgBSearchNS4"];
				return (state != null) ? (string)state : DefaultImgBtnSearchNS4;
			}
			set {
				ViewState["ImgBSearchNS4"] = (value != DefaultImgBtnSearchNS4 ? value : null);
				Changed();
			}
		}

		/// <summary>
		/// The owning grid is handed to the base class; nothing is written to ViewState here, so
		/// every property starts at its fallback value.
		/// </summary>
		public ASPxGridImages(ASPxGrid owner) : base(owner) { }
		/// <summary>
		/// Copies the 32 normal, hot-tracked, pressed and drag-arrow values from another
		/// ASPxGridImages; the NS4 properties are not copied and keep their current values.
		/// </summary>
		public override void Assign(SerialPropertyHolder source) {
			// A source of any other type makes the cast yield null and the method return without
			// changing anything or calling Changed.
			ASPxGridImages src = source as ASPxGridImages;
			if (src == null) return;
			// Each copy goes through the public setter, so default values are stored as null again
			// and Changed is called once per property, 32 times for one Assign.
			ImgIndicator = src.ImgIndicator;
			ImgRBInsert = src.ImgRBInsert;
			ImgRBAppend = src.ImgRBAppend;
			ImgRBEdit = src.ImgRBEdit;
			ImgRBDelete = src.ImgRBDelete;
			ImgRBPost = src.ImgRBPost;
			ImgRBCancel = src.ImgRBCancel;
			ImgBtnSearch = src.ImgBtnSearch;
			ImgExpand = src.ImgExpand;
			ImgCollapse = src.ImgCollapse;
			ImgIndicatorHotTrack = src.ImgIndicatorHotTrack;
			ImgRBInsertHotTrack = src.ImgRBInsertHotTrack;
			ImgRBAppendHotTrack = src.ImgRBAppendHotTrack;
			ImgRBEditHotTrack = src.ImgRBEditHotTrack;
			ImgRBDeleteHotTrack = src.ImgRBDeleteHotTrack;
			ImgRBPostHotTrack = src.ImgRBPostHotTrack;
			ImgRBCancelHotTrack = src.ImgRBCancelHotTrack;
			ImgBtnSearchHotTrack = src.ImgBtnSearchHotTrack;
			ImgExpandHotTrack = src.ImgExpandHotTrack;
			ImgCollapseHotTrack = src.ImgCollapseHotTrack;
			ImgIndicatorPressed = src.ImgIndicatorPressed;
			ImgRBInsertPressed = src.ImgRBInsertPressed;
			ImgRBAppendPressed = src.ImgRBAppendPressed;
			ImgRBEditPressed = src.ImgRBEditPressed;
			ImgRBDeletePressed = src.ImgRBDeletePressed;
			ImgRBPostPressed = src.ImgRBPostPressed;
			ImgRBCancelPressed = src.ImgRBCancelPressed;
			ImgBtnSearchPressed = src.ImgBtnSearchPressed;
			ImgExpandPressed = src.ImgExpandPressed;
			ImgCollapsePressed = src.ImgCollapsePressed;
			ImgDraggingHeaderArrowDown = src.ImgDraggingHeaderArrowDown;
			ImgDraggingHeaderArrowUp = src.ImgDraggingHeaderArrowUp;
		}
	}
}
