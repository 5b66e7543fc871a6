/*
 * Exposes the grid's image paths as string properties: the normal, hot-tracked and pressed images
 * for the row buttons, the search button and the group expand/collapse buttons, plus the two
 * column-drag arrows. Each property reads and writes a keyed string slot through the inherited
 * GetStringProperty and SetStringProperty, passing the same short key and default value in both
 * directions. Every setter then calls Changed. The Netscape 4 variants are kept but hidden and
 * marked obsolete. Assign copies the active image paths from another instance one property at a
 * time, so each copied value goes through the same setter path.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Diagnostics.CodeAnalysis;
using System.Web.UI;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Design;
namespace DevExpress.Web.ASPxGrid {
	/// <summary>
	/// Image settings owned by one ASPxGrid. It adds no fields of its own: every value lives in the
	/// base class's keyed string storage, addressed by the literal keys used in the accessors
	/// below.
	/// </summary>
	public class ASPxGridImages : BarButtonImages {
		/// <summary>
		/// Fallback file names for the normal-state images. Each constant is used in two places,
		/// the DefaultValue attribute and the Get/Set calls of its property. Both must change
		/// together, or the designer and the runtime will disagree on what counts as the default.
		/// </summary>
		internal const string
			DefaultImgIndicator = "rbIndicator.gif",
			DefaultImgRBInsert = "rbIns.gif",
			DefaultImgRBAppend = "rbAppend.gif",
			DefaultImgRBEdit = "rbEdit.gif",
			DefaultImgRBDelete = "rbDel.gif",
			DefaultImgRBPost = "rbPost.gif",
			DefaultImgRBCancel = "rbCancel.gif",
			DefaultImgBtnSearch = "sbSearch.gif",
			DefaultImgDHArrowUp = "dhArrowUp.gif",
			DefaultImgDHArrowDown = "dhArrowDown.gif",
			DefaultImgExpand = "ebExpand.gif",
			DefaultImgCollapse = "ebCollapse.gif";
		/// <summary>
		/// Fallback file names for the obsolete Netscape 4 properties further down. Only those
		/// hidden properties and their attributes refer to these constants.
		/// </summary>
		internal const string
			DefaultImgIndicatorNS4 = "rbIndicatorNS4.gif",
			DefaultImgRBInsertNS4 = "rbInsNS4.gif",
			DefaultImgRBAppendNS4 = "rbAppendNS4.gif",
			DefaultImgRBEditNS4 = "rbEditNS4.gif",
			DefaultImgRBDeleteNS4 = "rbDelNS4.gif",
			DefaultImgRBPostNS4 = "rbPostNS4.gif",
			DefaultImgRBCancelNS4 = "rbCancelNS4.gif",
			DefaultImgBtnSearchNS4 = "sbSearchNS4.gif";
		/// <summary>
		/// The owning grid goes straight to the base constructor; nothing here checks it for null.
		/// </summary>
		public ASPxGridImages(ASPxGrid owner) : base(owner) { }
		/// <summary>
		/// The attribute pattern below repeats for every visible property. Editor gives the
		/// designer an image-URL picker, and NotifyParentProperty(true) marks the parent property
		/// as changed when this one is edited. DefaultValue lets the designer and serializer tell
		/// whether the value differs from its default.
		/// </summary>
		[
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Indicator button when it is in the normal state."),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue(DefaultImgIndicator)
		]
		public string ImgIndicator {
			// The key string is separate from the property name, so renaming the property leaves
			// the stored slot untouched. Changing the key does the opposite: it points the
			// property at a different slot than values saved under the old key.
			get { return GetStringProperty("ImgIndicator", DefaultImgIndicator); }
			// The setter passes the same key and default as the getter so both address one slot.
			// It then calls Changed, so every assignment, including each one made by Assign,
			// triggers that notification.
			set { SetStringProperty("ImgIndicator", DefaultImgIndicator, value); Changed(); }
		}
		[
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Insert row button when it is in the normal state."),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue(DefaultImgRBInsert)]
		public string ImgRBInsert {
			// The key is shortened ("ImgRBIns") and does not match the property name. Any code
			// that reads the slot by key must use this exact string, not "ImgRBInsert".
			get { return GetStringProperty("ImgRBIns", DefaultImgRBInsert); }
			set { SetStringProperty("ImgRBIns", DefaultImgRBInsert, value); Changed(); }
		}
		[
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Append row button when it is in the normal state."),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue(DefaultImgRBAppend)]
		public string ImgRBAppend {
			// Same shortening here: the key is "ImgRBApp", while the property is named
			// ImgRBAppend.
			get { return GetStringProperty("ImgRBApp", DefaultImgRBAppend); }
			set { SetStringProperty("ImgRBApp", DefaultImgRBAppend, value); Changed(); }
		}
		[
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Edit row button when it is in the normal state. "),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue(DefaultImgRBEdit)]
		public string ImgRBEdit {
			// Key and property suffix match for Edit, unlike the abbreviated Insert, Append and
			// Delete keys around it.
			get { return GetStringProperty("ImgRBEdit", DefaultImgRBEdit); }
			set { SetStringProperty("ImgRBEdit", DefaultImgRBEdit, value); Changed(); }
		}
		[
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Delete row button when it is in the normal state."),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue(DefaultImgRBDelete)]
		public string ImgRBDelete {
			// Delete uses the shortened key "ImgRBDel", paired with the "rbDel.gif" fallback.
			get { return GetStringProperty("ImgRBDel", DefaultImgRBDelete); }
			set { SetStringProperty("ImgRBDel", DefaultImgRBDelete, value); Changed(); }
		}
		[
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Post row button when it is in the normal state."),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue(DefaultImgRBPost)]
		public string ImgRBPost {
			get { return GetStringProperty("ImgRBPost", DefaultImgRBPost); }
			set { SetStringProperty("ImgRBPost", DefaultImgRBPost, value); Changed(); }
		}
		[
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Cancel row button when it is in the normal state."),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue(DefaultImgRBCancel)]
		public string ImgRBCancel {
			get { return GetStringProperty("ImgRBCancel", DefaultImgRBCancel); }
			set { SetStringProperty("ImgRBCancel", DefaultImgRBCancel, value); Changed(); }
		}
		[
		Bindable(true),
		Description("Gets or sets the path to the image displayed by the ItemType.Search item's button when the button is in the normal state."),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue(DefaultImgBtnSearch)]
		public string ImgBtnSearch {
			// The search button's key is "ImgBSearch", not "ImgBtnSearch". The hot-tracked and
			// pressed variants build on this same stem ("ImgBSearchHT", "ImgBSearchP").
			get { return GetStringProperty("ImgBSearch", DefaultImgBtnSearch); }
			set { SetStringProperty("ImgBSearch", DefaultImgBtnSearch, value); Changed(); }
		}
		[
		Bindable(true),
		Description("Gets or sets the path to the image displayed by an expand button when its corresponding group row is collapsed."),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue(DefaultImgExpand)]
		public string ImgExpand {
			// ImgExpand and ImgCollapse hold the two faces of one group-row button, selected by
			// whether the row is collapsed or expanded. Each keeps its own key and default file.
			get { return GetStringProperty("ImgExpand", DefaultImgExpand); }
			set { SetStringProperty("ImgExpand", DefaultImgExpand, value); Changed(); }
		}
		[
		Bindable(true),
		Description("Gets or sets the path to the image displayed by an expand button when its corresponding group row is expanded."),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue(DefaultImgCollapse)]
		public string ImgCollapse {
			get { return GetStringProperty("ImgCollapse", DefaultImgCollapse); }
			set { SetStringProperty("ImgCollapse", DefaultImgCollapse, value); Changed(); }
		}
		/// <summary>
		/// Every hot-tracked property, this one and the ones that follow, defaults to the empty
		/// string rather than a file name. DefaultValue("") and the "" passed to Get/Set have to
		/// stay identical.
		/// </summary>
		[
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Indicator button when it is in the hot-tracked state."),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue("")]
		public string ImgIndicatorHotTrack {
			// The hot-tracked keys are the normal key plus "HT". For example, "ImgIndicator"
			// becomes "ImgIndicatorHT" and "ImgRBIns" becomes "ImgRBInsHT".
			get { return GetStringProperty("ImgIndicatorHT", ""); }
			set { SetStringProperty("ImgIndicatorHT", "", value); Changed(); }
		}
		[
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Insert row button when it is in the hot-tracked state."),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue("")]
		public string ImgRBInsertHotTrack {
			// Example of the split: the normal Insert image falls back to "rbIns.gif", but this
			// hot-tracked variant passes only "" as its fallback.
			get { return GetStringProperty("ImgRBInsHT", ""); }
			set { SetStringProperty("ImgRBInsHT", "", value); Changed(); }
		}
		[
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Append row button when it is in the hot-tracked state. "),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue("")]
		public string ImgRBAppendHotTrack {
			get { return GetStringProperty("ImgRBAppHT", ""); }
			set { SetStringProperty("ImgRBAppHT", "", value); Changed(); }
		}
		[
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Edit row button when it is in the hot-tracked state."),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue("")]
		public string ImgRBEditHotTrack {
			get { return GetStringProperty("ImgRBEditHT", ""); }
			set { SetStringProperty("ImgRBEditHT", "", value); Changed(); }
		}
		[
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Delete row button when it is in the hot-tracked state."),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue("")]
		public string ImgRBDeleteHotTrack {
			get { return GetStringProperty("ImgRBDelHT", ""); }
			set { SetStringProperty("ImgRBDelHT", "", value); Changed(); }
		}
		[
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Post row button when it is in the hot-tracked state."),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue("")]
		public string ImgRBPostHotTrack {
			get { return GetStringProperty("ImgRBPostHT", ""); }
			set { SetStringProperty("ImgRBPostHT", "", value); Changed(); }
		}
		[
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Cancel row button when it is in the hot-tracked state."),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue("")]
		public string ImgRBCancelHotTrack {
			get { return GetStringProperty("ImgRBCancelHT", ""); }
			set { SetStringProperty("ImgRBCancelHT", "", value); Changed(); }
		}
		[
		Bindable(true),
		Description("Gets or sets the path to the image displayed by the ItemType.Search item's button when the button is in the hot-tracked state."),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue("")]
		public string ImgBtnSearchHotTrack {
			get { return GetStringProperty("ImgBSearchHT", ""); }
			set { SetStringProperty("ImgBSearchHT", "", value); Changed(); }
		}
		[
		Bindable(true),
		Description("Gets or sets the path to the image displayed by an expand button when it's in the hot-tracked state and its corresponding group row is collapsed."),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue("")]
		public string ImgExpandHotTrack {
			// The expand and collapse hot-tracked images use their own keys, "ImgExpandHT" and
			// "ImgCollapseHT", independent of the row-button keys.
			get { return GetStringProperty("ImgExpandHT", ""); }
			set { SetStringProperty("ImgExpandHT", "", value); Changed(); }
		}
		[
		Bindable(true),
		Description("Gets or sets the path to the image displayed by an expand button when it's in the hot-tracked state and its corresponding group row is expanded."),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue("")]
		public string ImgCollapseHotTrack {
			get { return GetStringProperty("ImgCollapseHT", ""); }
			set { SetStringProperty("ImgCollapseHT", "", value); Changed(); }
		}
		/// <summary>
		/// The pressed-state group works the same way as the hot-tracked one: empty default, and a
		/// key formed from the normal key plus "P", such as "ImgIndicatorP".
		/// </summary>
		[
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Indicator button when it is in the pressed state."),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue("")]
		public string ImgIndicatorPressed {
			get { return GetStringProperty("ImgIndicatorP", ""); }
			set { SetStringProperty("ImgIndicatorP", "", value); Changed(); }
		}
		[
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Insert row button when it is in the pressed state."),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue("")]
		public string ImgRBInsertPressed {
			// Pressed Insert uses "ImgRBInsP", following the same abbreviated stem as the normal
			// and hot-tracked Insert keys.
			get { return GetStringProperty("ImgRBInsP", ""); }
			set { SetStringProperty("ImgRBInsP", "", value); Changed(); }
		}
		[
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Append row button when it is in the pressed state."),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue("")]
		public string ImgRBAppendPressed {
			get { return GetStringProperty("ImgRBAppP", ""); }
			set { SetStringProperty("ImgRBAppP", "", value); Changed(); }
		}
		[
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Edit row button when it is in the pressed state."),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue("")]
		public string ImgRBEditPressed {
			get { return GetStringProperty("ImgRBEditP", ""); }
			set { SetStringProperty("ImgRBEditP", "", value); Changed(); }
		}
		[
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Delete row button when it is in the pressed state."),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue("")]
		public string ImgRBDeletePressed {
			get { return GetStringProperty("ImgRBDelP", ""); }
			set { SetStringProperty("ImgRBDelP", "", value); Changed(); }
		}
		[
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Post row button when it is in the pressed state."),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue("")]
		public string ImgRBPostPressed {
			get { return GetStringProperty("ImgRBPostP", ""); }
			set { SetStringProperty("ImgRBPostP", "", value); Changed(); }
		}
		[
		Bindable(true),
		Description("Gets or sets the path to the image displayed by a RowButton.Cancel row button when it is in the pressed state."),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue("")]
		public string ImgRBCancelPressed {
			get { return GetStringProperty("ImgRBCancelP", ""); }
			set { SetStringProperty("ImgRBCancelP", "", value); Changed(); }
		}
		[
		Bindable(true),
		Description("Gets or sets the path to the image displayed by the ItemType.Search item's button when the button is in the pressed state."),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue("")]
		public string ImgBtnSearchPressed {
			// Pressed search uses "ImgBSearchP", following the shortened "ImgBSearch" stem.
			get { return GetStringProperty("ImgBSearchP", ""); }
			set { SetStringProperty("ImgBSearchP", "", value); Changed(); }
		}
		[
		Bindable(true),
		Description("Gets or sets the path to the image displayed by an expand button when it's in the pressed state and its corresponding group row is collapsed."),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue("")]
		public string ImgExpandPressed {
			get { return GetStringProperty("ImgExpandP", ""); }
			set { SetStringProperty("ImgExpandP", "", value); Changed(); }
		}
		[
		Bindable(true),
		Description("Gets or sets the path to the image displayed by an expand button when it's in the pressed state and its corresponding group row is expanded."),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue("")]
		public string ImgCollapsePressed {
			get { return GetStringProperty("ImgCollapseP", ""); }
			set { SetStringProperty("ImgCollapseP", "", value); Changed(); }
		}
		/// <summary>
		/// The two drag arrows have file-name defaults like the normal-state images, but no
		/// hot-tracked or pressed variants.
		/// </summary>
		[
		Bindable(true),
		Description("Gets or sets the path to the bottom indicating image displayed when a column header is dragged."),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue(DefaultImgDHArrowUp)]
		public string ImgDraggingHeaderArrowUp {
			// The up arrow's key is "ImgDHArrowUp" with fallback "dhArrowUp.gif". The down arrow
			// below mirrors this with its own key and file.
			get { return GetStringProperty("ImgDHArrowUp", DefaultImgDHArrowUp); }
			set { SetStringProperty("ImgDHArrowUp", DefaultImgDHArrowUp, value); Changed(); }
		}
		[
		Bindable(true),
		Description("Gets or sets the path to the top indicating image displayed when a column header is dragged."),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue(DefaultImgDHArrowDown)]
		public string ImgDraggingHeaderArrowDown {
			get { return GetStringProperty("ImgDHArrowDown", DefaultImgDHArrowDown); }
			set { SetStringProperty("ImgDHArrowDown", DefaultImgDHArrowDown, value); Changed(); }
		}
		/// <summary>
		/// Browsable(false) hides each Netscape 4 property from the property grid, and Obsolete
		/// makes the compiler warn wherever it is referenced. Reads and writes still go through the
		/// keyed storage and call Changed like the visible properties.
		/// </summary>
		[Browsable(false),
		Obsolete("Don't use the ImgIndicatorNS4 property as Netscape Navigator 4 is not supported by the current version of this control."),
		DefaultValue(DefaultImgIndicatorNS4)]
		public string ImgIndicatorNS4 {
			// The Netscape 4 keys add an "NS4" suffix to the normal key, for example
			// "ImgIndicatorNS4" and "ImgRBInsNS4", so they never overlap the visible properties'
			// slots.
			get { return GetStringProperty("ImgIndicatorNS4", DefaultImgIndicatorNS4); }
			set { SetStringProperty("ImgIndicatorNS4", DefaultImgIndicatorNS4, value); Changed(); }
		}
		[Browsable(false),
		Obsolete("Don't use the ImgRBInsertNS4 property as Netscape Navigator 4 is not supported by the current version of this control."),
		DefaultValue(DefaultImgRBInsertNS4)]
		public string ImgRBInsertNS4 {
			get { return GetStringProperty("ImgRBInsNS4", DefaultImgRBInsertNS4); }
			set { SetStringProperty("ImgRBInsNS4", DefaultImgRBInsertNS4, value); Changed(); }
		}
		[Browsable(false),
		Obsolete("Don't use the ImgRBAppendNS4 property as Netscape Navigator 4 is not supported by the current version of this control."),
		DefaultValue(DefaultImgRBAppendNS4)]
		public string ImgRBAppendNS4 {
			get { return GetStringProperty("ImgRBAppNS4", DefaultImgRBAppendNS4); }
			set { SetStringProperty("ImgRBAppNS4", DefaultImgRBAppendNS4, value); Changed(); }
		}
		[Browsable(false),
		Obsolete("Don't use the ImgRBEditNS4 property as Netscape Navigator 4 is not supported by the current version of this control."),
		DefaultValue(DefaultImgRBEditNS4)]
		public string ImgRBEditNS4 {
			get { return GetStringProperty("ImgRBEditNS4", DefaultImgRBEditNS4); }
			set { SetStringProperty("ImgRBEditNS4", DefaultImgRBEditNS4, value); Changed(); }
		}
		[Browsable(false),
		Obsolete("Don't use the ImgRBDeleteNS4 property as Netscape Navigator 4 is not supported by the current version of this control."),
		DefaultValue(DefaultImgRBDeleteNS4)]
		public string ImgRBDeleteNS4 {
			get { return GetStringProperty("ImgRBDelNS4", DefaultImgRBDeleteNS4); }
			set { SetStringProperty("ImgRBDelNS4", DefaultImgRBDeleteNS4, value); Changed(); }
		}
		[Browsable(false),
		Obsolete("Don't use the ImgRBPostNS4 property as Netscape Navigator 4 is not supported by the current version of this control."),
		DefaultValue(DefaultImgRBPostNS4)]
		public string ImgRBPostNS4 {
			get { return GetStringProperty("ImgRBPostNS4", DefaultImgRBPostNS4); }
			set { SetStringProperty("ImgRBPostNS4", DefaultImgRBPostNS4, value); Changed(); }
		}
		[Browsable(false),
		Obsolete("Don't use the ImgRBCancelNS4 property as Netscape Navigator 4 is not supported by the current version of this control."),
		DefaultValue(DefaultImgRBCancelNS4)]
		public string ImgRBCancelNS4 {
			get { return GetStringProperty("ImgRBCancelNS4", DefaultImgRBCancelNS4); }
			set { SetStringProperty("ImgRBCancelNS4", DefaultImgRBCancelNS4, value); Changed(); }
		}
		[Browsable(false),
		Obsolete("Don't use the ImgBtnSearchNS4 property as Netscape Navigator 4 is not supported by the current version of this control."),
		DefaultValue(DefaultImgBtnSearchNS4)]
		public string ImgBtnSearchNS4 {
			// Search again uses the shortened "ImgBSearch" stem, here with the NS4 suffix.
			get { return GetStringProperty("ImgBSearchNS4", DefaultImgBtnSearchNS4); }
			set { SetStringProperty("ImgBSearchNS4", DefaultImgBtnSearchNS4, value); Changed(); }
		}
 
		/// <summary>
		/// Copies image paths from another ASPxGridImages by reading each of its properties and
		/// assigning it here.
		/// </summary>
		public override void Assign(SerialPropertyHolder source) {
			// The "as" cast yields null both for a null source and for a SerialPropertyHolder of
			// any other type. In either case the method does nothing at all, since no base Assign
			// is called.
			ASPxGridImages gridImages = source as ASPxGridImages;
			if(gridImages != null) {
				// Copying goes through the public setters rather than the storage directly. Each
				// line therefore uses this object's key and default and calls Changed once, so a
				// full copy raises it 32 times.
				ImgIndicator = gridImages.ImgIndicator;
				ImgRBInsert = gridImages.ImgRBInsert;
				ImgRBAppend = gridImages.ImgRBAppend;
				ImgRBEdit = gridImages.ImgRBEdit;
				ImgRBDelete = gridImages.ImgRBDelete;
				ImgRBPost = gridImages.ImgRBPost;
				ImgRBCancel = gridImages.ImgRBCancel;
				ImgBtnSearch = gridImages.ImgBtnSearch;
				// The hot-tracked values are copied as stored. A source left at its default hands
				// "" to the matching setter here.
				ImgIndicatorHotTrack = gridImages.ImgIndicatorHotTrack;
				ImgRBInsertHotTrack = gridImages.ImgRBInsertHotTrack;
				ImgRBAppendHotTrack = gridImages.ImgRBAppendHotTrack;
				ImgRBEditHotTrack = gridImages.ImgRBEditHotTrack;
				ImgRBDeleteHotTrack = gridImages.ImgRBDeleteHotTrack;
				ImgRBPostHotTrack = gridImages.ImgRBPostHotTrack;
				ImgRBCancelHotTrack = gridImages.ImgRBCancelHotTrack;
				ImgBtnSearchHotTrack = gridImages.ImgBtnSearchHotTrack;
				// The pressed-state values follow the same pattern, one setter call per state.
				ImgIndicatorPressed = gridImages.ImgIndicatorPressed;
				ImgRBInsertPressed = gridImages.ImgRBInsertPressed;
				ImgRBAppendPressed = gridImages.ImgRBAppendPressed;
				ImgRBEditPressed = gridImages.ImgRBEditPressed;
				ImgRBDeletePressed = gridImages.ImgRBDeletePressed;
				ImgRBPostPressed = gridImages.ImgRBPostPressed;
				ImgRBCancelPressed = gridImages.ImgRBCancelPressed;
				ImgBtnSearchPressed = gridImages.ImgBtnSearchPressed;
				// The down arrow is copied before the up arrow. Order does not matter, because
				// each setter writes a different key.
				ImgDraggingHeaderArrowDown = gridImages.ImgDraggingHeaderArrowDown;
				ImgDraggingHeaderArrowUp = gridImages.ImgDraggingHeaderArrowUp;
				// The expand and collapse images and their hot-tracked and pressed states come
				// last. This completes all ten normal, ten hot-tracked and ten pressed paths plus
				// the two arrows.
				ImgExpand = gridImages.ImgExpand;
				ImgCollapse = gridImages.ImgCollapse;
				ImgExpandHotTrack = gridImages.ImgExpandHotTrack;
				ImgCollapseHotTrack = gridImages.ImgCollapseHotTrack;
				ImgExpandPressed = gridImages.ImgExpandPressed;
				ImgCollapsePressed = gridImages.ImgCollapsePressed;
			}
		}
	}
}
