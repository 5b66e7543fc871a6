/*
 * Holds the image file names for the buttons of a data bar: a normal, a hot-tracked and a pressed
 * image for each of seventeen button kinds, plus a hidden, obsolete NS4 set of normal images. None
 * of the 68 properties has its own field. Each getter calls the inherited GetStringProperty with a
 * short storage key and a default, and each setter calls SetStringProperty with the same key and
 * default and then calls Changed(). The normal and NS4 images fall back to the file-name constants
 * declared at the top, while hot-track and pressed images fall back to an empty string. Assign
 * copies the normal, hot-track and pressed values from another instance, one setter at a time.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System;
	using System.ComponentModel;
    using System.Drawing.Design;
    using DevExpress.Web;
    using EditorAttribute = System.ComponentModel.EditorAttribute;
	using EditorBrowsableAttribute = System.ComponentModel.EditorBrowsableAttribute;
	using EditorBrowsableState = System.ComponentModel.EditorBrowsableState;

	using DevExpress.Web.ASPxDataControls.Design;

    /// <summary>
    /// Declares no instance fields, so every value it exposes is read and written through the
    /// inherited GetStringProperty and SetStringProperty calls. The class itself supplies only the
    /// property names, storage keys, defaults and designer attributes.
    /// </summary>
    public class BarButtonImages: SerialPropertyHolder {
        /// <summary>
        /// Default file names for the normal-state images. Each constant is used three times by its
        /// property: in the DefaultValue attribute, as the getter's fallback and as the setter's
        /// default. Editing a constant therefore changes all three together, while a literal typed
        /// into only one of those places would let them drift apart.
        /// </summary>
        internal const string DefaultImgBBFirst = "bbFirst.gif";
        internal const string DefaultImgBBPrevPage = "bbPrevpage.gif";
        internal const string DefaultImgBBPrev = "bbPrev.gif";
        internal const string DefaultImgBBChangePageSize = "bbPgsize.gif";
        /// <summary>
        /// Same file name as DefaultImgBBPost, so by default the apply-page-size button and the
        /// post button show the same picture. They are stored under different keys, "ImgBBAppPS"
        /// and "ImgBBPost", so either can be changed without affecting the other.
        /// </summary>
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
        /// <summary>
        /// Defaults for the hidden NS4 image set. Each name is the matching normal-state name with
        /// "NS4" placed before the extension; for example, "bbFirst.gif" becomes "bbFirstNS4.gif".
        /// </summary>
        internal const string DefaultImgBBFirstNS4 = "bbFirstNS4.gif";
        internal const string DefaultImgBBPrevPageNS4 = "bbPrevpageNS4.gif";
        internal const string DefaultImgBBPrevNS4 = "bbPrevNS4.gif";
        internal const string DefaultImgBBChangePageSizeNS4 = "bbPgsizeNS4.gif";
        /// <summary>
        /// As in the normal set, this equals DefaultImgBBPostNS4, "bbPostNS4.gif", yet it belongs
        /// to a different property and key.
        /// </summary>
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

        /// <summary>
        /// Every image property below follows this pattern. DefaultValue names the same value the
        /// accessors pass on, so designers can tell a changed value from the default.
        /// NotifyParentProperty(true) makes a designer refresh the owning property when this
        /// sub-property changes. The Editor attribute opens an image URL picker in the property
        /// grid.
        /// </summary>
        [ DefaultValue(BarButtonImages.DefaultImgBBFirst), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.MoveFirst " +
        "button when it is in the normal state.") ]
        public string ImgBBFirst {
            // The getter and setter pass the identical key "ImgBBFirst" and the identical default;
            // that shared pair is what ties the two accessors to one stored value, and every
            // property below repeats this pairing with its own key.
            get { return GetStringProperty("ImgBBFirst", BarButtonImages.DefaultImgBBFirst); }
            set {
                // The default is passed on every write, not only on reads. Changing it here
                // without changing the getter and the DefaultValue attribute would leave the three
                // out of step.
                SetStringProperty("ImgBBFirst", BarButtonImages.DefaultImgBBFirst, value);
                // Changed() runs after every assignment, even when the new value equals the old
                // one or the default, because the setter makes no comparison first.
                Changed();
            }
        }
        /// <summary>
        /// Normal image for the previous-page button. Its key is "ImgBBPrevPage" and its getter
        /// fallback is DefaultImgBBPrevPage, "bbPrevpage.gif".
        /// </summary>
        [ DefaultValue(BarButtonImages.DefaultImgBBPrevPage), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.MovePrevPage " +
        "button when it is in the normal state.") ]
        public string ImgBBPrevPage {
            get { return GetStringProperty("ImgBBPrevPage", BarButtonImages.DefaultImgBBPrevPage); }
            set {
                SetStringProperty("ImgBBPrevPage", BarButtonImages.DefaultImgBBPrevPage, value);
                Changed();
            }
        }
        /// <summary>
        /// Normal image for the single-step previous button. Its key "ImgBBPrev" is a prefix of
        /// "ImgBBPrevPage", but the two are separate keys and never share a value.
        /// </summary>
        [ DefaultValue(BarButtonImages.DefaultImgBBPrev), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.MovePrev " +
        "button when it is in the normal state.") ]
        public string ImgBBPrev {
            get { return GetStringProperty("ImgBBPrev", BarButtonImages.DefaultImgBBPrev); }
            set {
                SetStringProperty("ImgBBPrev", BarButtonImages.DefaultImgBBPrev, value);
                Changed();
            }
        }
        /// <summary>
        /// Stored under the short key "ImgBBChPS" rather than under the property name. This image
        /// is used for the page-size bar item while its size editor is inactive; ImgBBApplyPageSize
        /// covers the active case.
        /// </summary>
        [ DefaultValue(BarButtonImages.DefaultImgBBChangePageSize), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.ChangePageSize " +
        "bar item's button element when it is in the normal state and the bar item's page size editor " +
        "is inactive.") ]
        public string ImgBBChangePageSize {
            get { return GetStringProperty("ImgBBChPS", BarButtonImages.DefaultImgBBChangePageSize); }
            set {
                SetStringProperty("ImgBBChPS", BarButtonImages.DefaultImgBBChangePageSize, value);
                Changed();
            }
        }
        /// <summary>
        /// Second image of the same page-size bar item, chosen by whether the size editor is
        /// active. It is stored under "ImgBBAppPS" and falls back to "bbPost.gif".
        /// </summary>
        [ DefaultValue(BarButtonImages.DefaultImgBBApplyPageSize), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.ChangePageSize " +
        "bar item's button element when it is in the normal state and the bar item's page size editor " +
        "is active.") ]
        public string ImgBBApplyPageSize {
            get { return GetStringProperty("ImgBBAppPS", BarButtonImages.DefaultImgBBApplyPageSize); }
            set {
                SetStringProperty("ImgBBAppPS", BarButtonImages.DefaultImgBBApplyPageSize, value);
                Changed();
            }
        }
        /// <summary>
        /// Unlike most of its neighbours, this Editor attribute names the editor by an
        /// assembly-qualified string rather than by typeof. The designer therefore resolves the
        /// type by name when it loads the editor, and no compile-time reference checks it.
        /// </summary>
        [ DefaultValue(BarButtonImages.DefaultImgBBNext), NotifyParentProperty(true), Bindable(true),
        Editor("DevExpress.Web.ASPxGrid.Design.ImageUrlEditor, DevExpress.Web.ASPxGrid.Design", typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.MoveNext " +
        "button when it is in the normal state.") ]
        public string ImgBBNext {
            // Key "ImgBBNext", fallback "bbNext.gif"; the key is also a prefix of "ImgBBNextPage",
            // which is still a separate entry.
            get { return GetStringProperty("ImgBBNext", BarButtonImages.DefaultImgBBNext); }
            set {
                SetStringProperty("ImgBBNext", BarButtonImages.DefaultImgBBNext, value);
                Changed();
            }
        }
        /// <summary>
        /// Normal image for the next-page button: key "ImgBBNextPage", fallback
        /// DefaultImgBBNextPage, "bbNextpage.gif".
        /// </summary>
        [ DefaultValue(BarButtonImages.DefaultImgBBNextPage), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.MoveNextPage " +
        "button when it is in the normal state.") ]
        public string ImgBBNextPage {
            get { return GetStringProperty("ImgBBNextPage", BarButtonImages.DefaultImgBBNextPage); }
            set {
                SetStringProperty("ImgBBNextPage", BarButtonImages.DefaultImgBBNextPage, value);
                Changed();
            }
        }
        /// <summary>
        /// Normal image for the move-last button: key "ImgBBLast", fallback "bbLast.gif".
        /// </summary>
        [ DefaultValue(BarButtonImages.DefaultImgBBLast), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.MoveLast " +
        "button when it is in the normal state.") ]
        public string ImgBBLast {
            get { return GetStringProperty("ImgBBLast", BarButtonImages.DefaultImgBBLast); }
            set {
                SetStringProperty("ImgBBLast", BarButtonImages.DefaultImgBBLast, value);
                Changed();
            }
        }
        /// <summary>
        /// The key "ImgBBIns" is shorter than the property name. The hot-track, pressed and NS4
        /// keys for this button build on that short form, giving "ImgBBInsH", "ImgBBInsP" and
        /// "ImgBBInsNS4".
        /// </summary>
        [ DefaultValue(BarButtonImages.DefaultImgBBInsert), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.InsertRow " +
        "button when it is in the normal state.") ]
        public string ImgBBInsert {
            get { return GetStringProperty("ImgBBIns", BarButtonImages.DefaultImgBBInsert); }
            set {
                SetStringProperty("ImgBBIns", BarButtonImages.DefaultImgBBInsert, value);
                Changed();
            }
        }
        /// <summary>
        /// Stored under "ImgBBApp". It stays distinct from "ImgBBAppPS", which is the
        /// apply-page-size key, because the keys are compared as whole strings, not by prefix.
        /// </summary>
        [ DefaultValue(BarButtonImages.DefaultImgBBAppend), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.AppendRow " +
        "button when it is in the normal state.") ]
        public string ImgBBAppend {
            get { return GetStringProperty("ImgBBApp", BarButtonImages.DefaultImgBBAppend); }
            set {
                SetStringProperty("ImgBBApp", BarButtonImages.DefaultImgBBAppend, value);
                Changed();
            }
        }
        /// <summary>
        /// Normal image for the edit-row button: key "ImgBBEdit", fallback "bbEdit.gif".
        /// </summary>
        [ DefaultValue(BarButtonImages.DefaultImgBBEdit), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.EditRow " +
        "button when it is in the normal state.") ]
        public string ImgBBEdit {
            get { return GetStringProperty("ImgBBEdit", BarButtonImages.DefaultImgBBEdit); }
            set {
                SetStringProperty("ImgBBEdit", BarButtonImages.DefaultImgBBEdit, value);
                Changed();
            }
        }
        /// <summary>
        /// Key "ImgBBDel" with fallback "bbDel.gif"; the derived state keys are "ImgBBDelH" and
        /// "ImgBBDelP".
        /// </summary>
        [ DefaultValue(BarButtonImages.DefaultImgBBDelete), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.DeleteRow " +
        "button when it is in the normal state.") ]
        public string ImgBBDelete {
            get { return GetStringProperty("ImgBBDel", BarButtonImages.DefaultImgBBDelete); }
            set {
                SetStringProperty("ImgBBDel", BarButtonImages.DefaultImgBBDelete, value);
                Changed();
            }
        }
        /// <summary>
        /// Normal image for the refresh button: key "ImgBBRefresh", fallback "bbRefresh.gif".
        /// </summary>
        [ DefaultValue(BarButtonImages.DefaultImgBBRefresh), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.Refresh " +
        "button when it is in the normal state.") ]
        public string ImgBBRefresh {
            get { return GetStringProperty("ImgBBRefresh", BarButtonImages.DefaultImgBBRefresh); }
            set {
                SetStringProperty("ImgBBRefresh", BarButtonImages.DefaultImgBBRefresh, value);
                Changed();
            }
        }
        /// <summary>
        /// Normal image for the post button. Its fallback, "bbPost.gif", is the same file used by
        /// ImgBBApplyPageSize, but this property reads and writes only its own key, "ImgBBPost".
        /// </summary>
        [ DefaultValue(BarButtonImages.DefaultImgBBPost), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.Post " +
        "button when it is in the normal state.") ]
        public string ImgBBPost {
            get { return GetStringProperty("ImgBBPost", BarButtonImages.DefaultImgBBPost); }
            set {
                SetStringProperty("ImgBBPost", BarButtonImages.DefaultImgBBPost, value);
                Changed();
            }
        }
        /// <summary>
        /// Normal image for the cancel button: key "ImgBBCancel", fallback "bbCancel.gif".
        /// </summary>
        [ DefaultValue(BarButtonImages.DefaultImgBBCancel), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.Cancel " +
        "button when it is in the normal state.") ]
        public string ImgBBCancel {
            get { return GetStringProperty("ImgBBCancel", BarButtonImages.DefaultImgBBCancel); }
            set {
                SetStringProperty("ImgBBCancel", BarButtonImages.DefaultImgBBCancel, value);
                Changed();
            }
        }
        /// <summary>
        /// Image for the go-to-page bar item's button element, stored under the short key
        /// "ImgBBGoToPg" with fallback "bbGotopage.gif".
        /// </summary>
        [ DefaultValue(BarButtonImages.DefaultImgBBGoToPage), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.GoToPage " +
        "bar item's button element when it is in the normal state.") ]
        public string ImgBBGoToPage {
            get { return GetStringProperty("ImgBBGoToPg", BarButtonImages.DefaultImgBBGoToPage); }
            set {
                SetStringProperty("ImgBBGoToPg", BarButtonImages.DefaultImgBBGoToPage, value);
                Changed();
            }
        }
        /// <summary>
        /// Last normal-state property: key "ImgBBSearch", fallback "bbSearch.gif". Together with
        /// the sixteen above it makes 17 normal images, matching the first 17 lines that Assign
        /// copies.
        /// </summary>
        [ DefaultValue(BarButtonImages.DefaultImgBBSearch), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.Search " +
        "bar item's button element when it is in the normal state.") ]
        public string ImgBBSearch {
            get { return GetStringProperty("ImgBBSearch", BarButtonImages.DefaultImgBBSearch); }
            set {
                SetStringProperty("ImgBBSearch", BarButtonImages.DefaultImgBBSearch, value);
                Changed();
            }
        }

        /// <summary>
        /// Hot-track images start here. Each key is the matching normal key with "H" appended, so
        /// "ImgBBFirst" becomes "ImgBBFirstH". Each one passes an empty string as its default,
        /// which matches its DefaultValue("").
        /// </summary>
        [ DefaultValue(""), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.MoveFirst " +
        "button when it is in the hot-tracked state.") ]
        public string ImgBBFirstHotTrack {
            // No constant backs this default, so the literal "" appears three times per property
            // (attribute, getter and setter) and all three must be kept the same.
            get { return GetStringProperty("ImgBBFirstH", ""); }
            set {
                SetStringProperty("ImgBBFirstH", "", value);
                Changed();
            }
        }
        /// <summary>
        /// Hot-track image for the previous-page button: key "ImgBBPrevPageH", empty default.
        /// </summary>
        [ DefaultValue(""), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.MovePrevPage " +
        "button when it is in the hot-tracked state.") ]
        public string ImgBBPrevPageHotTrack {
            get { return GetStringProperty("ImgBBPrevPageH", ""); }
            set {
                SetStringProperty("ImgBBPrevPageH", "", value);
                Changed();
            }
        }
        /// <summary>
        /// Hot-track image for the previous button, key "ImgBBPrevH". It does not collide with
        /// "ImgBBPrevPageH", because the "H" suffix comes after the full button part.
        /// </summary>
        [ DefaultValue(""), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.MovePrev " +
        "button when it is in the hot-tracked state.") ]
        public string ImgBBPrevHotTrack {
            get { return GetStringProperty("ImgBBPrevH", ""); }
            set {
                SetStringProperty("ImgBBPrevH", "", value);
                Changed();
            }
        }
        /// <summary>
        /// Key "ImgBBChPSH" is the short page-size key "ImgBBChPS" plus "H". This image is for the
        /// hot-tracked state while the size editor is inactive.
        /// </summary>
        [ DefaultValue(""), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.ChangePageSize " +
        "bar item's button element when it is in the hot-tracked state and the bar item's page size " +
        "editor is inactive.") ]
        public string ImgBBChangePageSizeHotTrack {
            get { return GetStringProperty("ImgBBChPSH", ""); }
            set {
                SetStringProperty("ImgBBChPSH", "", value);
                Changed();
            }
        }
        /// <summary>
        /// Key "ImgBBAppPSH", covering the hot-tracked page-size button while its size editor is
        /// active; empty by default like every other hot-track image.
        /// </summary>
        [ DefaultValue(""), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.ChangePageSize " +
        "bar item's button element when it is in the hot-tracked state and the bar item's page size " +
        "editor is active.") ]
        public string ImgBBApplyPageSizeHotTrack {
            get { return GetStringProperty("ImgBBAppPSH", ""); }
            set {
                SetStringProperty("ImgBBAppPSH", "", value);
                Changed();
            }
        }
        /// <summary>
        /// Uses the same string-named editor as ImgBBNext. Its key "ImgBBNextH" follows the "H"
        /// rule.
        /// </summary>
        [ DefaultValue(""), NotifyParentProperty(true), Bindable(true),
        Editor("DevExpress.Web.ASPxGrid.Design.ImageUrlEditor, DevExpress.Web.ASPxGrid.Design", typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.MoveNext " +
        "button when it is in the hot-tracked state.") ]
        public string ImgBBNextHotTrack {
            get { return GetStringProperty("ImgBBNextH", ""); }
            set {
                SetStringProperty("ImgBBNextH", "", value);
                Changed();
            }
        }
        /// <summary>
        /// Hot-track image for the next-page button, key "ImgBBNextPageH".
        /// </summary>
        [ DefaultValue(""), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.MoveNextPage " +
        "button when it is in the hot-tracked state.") ]
        public string ImgBBNextPageHotTrack {
            get { return GetStringProperty("ImgBBNextPageH", ""); }
            set {
                SetStringProperty("ImgBBNextPageH", "", value);
                Changed();
            }
        }
        /// <summary>
        /// Hot-track image for the move-last button, key "ImgBBLastH".
        /// </summary>
        [ DefaultValue(""), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.MoveLast " +
        "button when it is in the hot-tracked state.") ]
        public string ImgBBLastHotTrack {
            get { return GetStringProperty("ImgBBLastH", ""); }
            set {
                SetStringProperty("ImgBBLastH", "", value);
                Changed();
            }
        }
        /// <summary>
        /// Built from the short insert key: "ImgBBIns" plus "H" gives "ImgBBInsH".
        /// </summary>
        [ DefaultValue(""), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.InsertRow " +
        "button when it is in the hot-tracked state.") ]
        public string ImgBBInsertHotTrack {
            get { return GetStringProperty("ImgBBInsH", ""); }
            set {
                SetStringProperty("ImgBBInsH", "", value);
                Changed();
            }
        }
        /// <summary>
        /// Key "ImgBBAppH" for the append button. It differs from "ImgBBAppPSH", the
        /// apply-page-size hot-track key, only in the inserted "PS".
        /// </summary>
        [ DefaultValue(""), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.AppendRow " +
        "button when it is in the hot-tracked state.") ]
        public string ImgBBAppendHotTrack {
            get { return GetStringProperty("ImgBBAppH", ""); }
            set {
                SetStringProperty("ImgBBAppH", "", value);
                Changed();
            }
        }
        /// <summary>
        /// Hot-track image for the edit-row button, key "ImgBBEditH".
        /// </summary>
        [ DefaultValue(""), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.EditRow " +
        "button when it is in the hot-tracked state.") ]
        public string ImgBBEditHotTrack {
            get { return GetStringProperty("ImgBBEditH", ""); }
            set {
                SetStringProperty("ImgBBEditH", "", value);
                Changed();
            }
        }
        /// <summary>
        /// Hot-track image for the delete button: "ImgBBDel" plus "H" gives "ImgBBDelH".
        /// </summary>
        [ DefaultValue(""), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.DeleteRow " +
        "button when it is in the hot-tracked state.") ]
        public string ImgBBDeleteHotTrack {
            get { return GetStringProperty("ImgBBDelH", ""); }
            set {
                SetStringProperty("ImgBBDelH", "", value);
                Changed();
            }
        }
        /// <summary>
        /// Hot-track image for the refresh button, key "ImgBBRefreshH".
        /// </summary>
        [ DefaultValue(""), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.Refresh " +
        "button when it is in the hot-tracked state.") ]
        public string ImgBBRefreshHotTrack {
            get { return GetStringProperty("ImgBBRefreshH", ""); }
            set {
                SetStringProperty("ImgBBRefreshH", "", value);
                Changed();
            }
        }
        /// <summary>
        /// Hot-track image for the post button, key "ImgBBPostH". Unlike the normal image, its
        /// default is empty, not "bbPost.gif".
        /// </summary>
        [ DefaultValue(""), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.Post " +
        "button when it is in the hot-tracked state.") ]
        public string ImgBBPostHotTrack {
            get { return GetStringProperty("ImgBBPostH", ""); }
            set {
                SetStringProperty("ImgBBPostH", "", value);
                Changed();
            }
        }
        /// <summary>
        /// Hot-track image for the cancel button, key "ImgBBCancelH".
        /// </summary>
        [ DefaultValue(""), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.Cancel " +
        "button when it is in the hot-tracked state.") ]
        public string ImgBBCancelHotTrack {
            get { return GetStringProperty("ImgBBCancelH", ""); }
            set {
                SetStringProperty("ImgBBCancelH", "", value);
                Changed();
            }
        }
        /// <summary>
        /// Hot-track image for the go-to-page element, built on the short key: "ImgBBGoToPgH".
        /// </summary>
        [ DefaultValue(""), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.GoToPage " +
        "bar item's button element when it is in the hot-tracked state.") ]
        public string ImgBBGoToPageHotTrack {
            get { return GetStringProperty("ImgBBGoToPgH", ""); }
            set {
                SetStringProperty("ImgBBGoToPgH", "", value);
                Changed();
            }
        }
        /// <summary>
        /// Last of the 17 hot-track properties, key "ImgBBSearchH". Assign copies this group in the
        /// same order it is declared here.
        /// </summary>
        [ DefaultValue(""), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.Search " +
        "bar item's button element when it is in the hot-tracked state.") ]
        public string ImgBBSearchHotTrack {
            get { return GetStringProperty("ImgBBSearchH", ""); }
            set {
                SetStringProperty("ImgBBSearchH", "", value);
                Changed();
            }
        }

        /// <summary>
        /// Pressed images start here. Each key is the normal key with "P" appended, so "ImgBBFirst"
        /// becomes "ImgBBFirstP". Like the hot-track set, each defaults to an empty string.
        /// </summary>
        [ DefaultValue(""), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.MoveFirst " +
        "button when it is in the pressed state.") ]
        public string ImgBBFirstPressed {
            // The "P" suffix keeps this key apart from "ImgBBFirstH" and "ImgBBFirst"; any further
            // state added later needs a suffix that produces no key already in use.
            get { return GetStringProperty("ImgBBFirstP", ""); }
            set {
                SetStringProperty("ImgBBFirstP", "", value);
                Changed();
            }
        }
        /// <summary>
        /// Pressed image for the previous-page button, key "ImgBBPrevPageP".
        /// </summary>
        [ DefaultValue(""), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.MovePrevPage " +
        "button when it is in the pressed state.") ]
        public string ImgBBPrevPagePressed {
            get { return GetStringProperty("ImgBBPrevPageP", ""); }
            set {
                SetStringProperty("ImgBBPrevPageP", "", value);
                Changed();
            }
        }
        /// <summary>
        /// Pressed image for the previous button, key "ImgBBPrevP".
        /// </summary>
        [ DefaultValue(""), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.MovePrev " +
        "button when it is in the pressed state.") ]
        public string ImgBBPrevPressed {
            get { return GetStringProperty("ImgBBPrevP", ""); }
            set {
                SetStringProperty("ImgBBPrevP", "", value);
                Changed();
            }
        }
        /// <summary>
        /// Key "ImgBBChPSP": the short page-size key plus "P". This image is for the pressed state
        /// while the size editor is inactive.
        /// </summary>
        [ DefaultValue(""), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.ChangePageSize " +
        "bar item's button element when it is in the pressed state and the bar item's page size editor " +
        "is inactive.") ]
        public string ImgBBChangePageSizePressed {
            get { return GetStringProperty("ImgBBChPSP", ""); }
            set {
                SetStringProperty("ImgBBChPSP", "", value);
                Changed();
            }
        }
        /// <summary>
        /// Key "ImgBBAppPSP", covering the pressed page-size button while its size editor is
        /// active.
        /// </summary>
        [ DefaultValue(""), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.ChangePageSize " +
        "bar item's button element when it is in the pressed state and the bar item's page size editor " +
        "is active.") ]
        public string ImgBBApplyPageSizePressed {
            get { return GetStringProperty("ImgBBAppPSP", ""); }
            set {
                SetStringProperty("ImgBBAppPSP", "", value);
                Changed();
            }
        }
        /// <summary>
        /// Third property with the string-named editor, after ImgBBNext and ImgBBNextHotTrack; its
        /// key is "ImgBBNextP".
        /// </summary>
        [ DefaultValue(""), NotifyParentProperty(true), Bindable(true),
        Editor("DevExpress.Web.ASPxGrid.Design.ImageUrlEditor, DevExpress.Web.ASPxGrid.Design", typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.MoveNext " +
        "button when it is in the pressed state.") ]
        public string ImgBBNextPressed {
            get { return GetStringProperty("ImgBBNextP", ""); }
            set {
                SetStringProperty("ImgBBNextP", "", value);
                Changed();
            }
        }
        /// <summary>
        /// Pressed image for the next-page button, key "ImgBBNextPageP".
        /// </summary>
        [ DefaultValue(""), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.MoveNextPage " +
        "button when it is in the pressed state.") ]
        public string ImgBBNextPagePressed {
            get { return GetStringProperty("ImgBBNextPageP", ""); }
            set {
                SetStringProperty("ImgBBNextPageP", "", value);
                Changed();
            }
        }
        /// <summary>
        /// Pressed image for the move-last button, key "ImgBBLastP".
        /// </summary>
        [ DefaultValue(""), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.MoveLast " +
        "button when it is in the pressed state.") ]
        public string ImgBBLastPressed {
            get { return GetStringProperty("ImgBBLastP", ""); }
            set {
                SetStringProperty("ImgBBLastP", "", value);
                Changed();
            }
        }
        /// <summary>
        /// Pressed image for the insert button, key "ImgBBInsP", built on the short insert key.
        /// </summary>
        [ DefaultValue(""), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.InsertRow " +
        "button when it is in the pressed state.") ]
        public string ImgBBInsertPressed {
            get { return GetStringProperty("ImgBBInsP", ""); }
            set {
                SetStringProperty("ImgBBInsP", "", value);
                Changed();
            }
        }
        /// <summary>
        /// Key "ImgBBAppP" for the pressed append button. It sits close to "ImgBBAppPS" (apply page
        /// size, normal) but differs by the trailing "S", so the two values never overwrite each
        /// other.
        /// </summary>
        [ DefaultValue(""), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.AppendRow " +
        "button when it is in the pressed state.") ]
        public string ImgBBAppendPressed {
            get { return GetStringProperty("ImgBBAppP", ""); }
            set {
                SetStringProperty("ImgBBAppP", "", value);
                Changed();
            }
        }
        /// <summary>
        /// Pressed image for the edit-row button, key "ImgBBEditP".
        /// </summary>
        [ DefaultValue(""), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.EditRow " +
        "button when it is in the pressed state.") ]
        public string ImgBBEditPressed {
            get { return GetStringProperty("ImgBBEditP", ""); }
            set {
                SetStringProperty("ImgBBEditP", "", value);
                Changed();
            }
        }
        /// <summary>
        /// Pressed image for the delete button, key "ImgBBDelP".
        /// </summary>
        [ DefaultValue(""), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.DeleteRow " +
        "button when it is in the pressed state.") ]
        public string ImgBBDeletePressed {
            get { return GetStringProperty("ImgBBDelP", ""); }
            set {
                SetStringProperty("ImgBBDelP", "", value);
                Changed();
            }
        }
        /// <summary>
        /// Pressed image for the refresh button, key "ImgBBRefreshP".
        /// </summary>
        [ DefaultValue(""), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.Refresh " +
        "button when it is in the pressed state.") ]
        public string ImgBBRefreshPressed {
            get { return GetStringProperty("ImgBBRefreshP", ""); }
            set {
                SetStringProperty("ImgBBRefreshP", "", value);
                Changed();
            }
        }
        /// <summary>
        /// Pressed image for the post button, key "ImgBBPostP", empty by default.
        /// </summary>
        [ DefaultValue(""), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.Post " +
        "button when it is in the pressed state.") ]
        public string ImgBBPostPressed {
            get { return GetStringProperty("ImgBBPostP", ""); }
            set {
                SetStringProperty("ImgBBPostP", "", value);
                Changed();
            }
        }
        /// <summary>
        /// Pressed image for the cancel button, key "ImgBBCancelP".
        /// </summary>
        [ DefaultValue(""), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.Cancel " +
        "button when it is in the pressed state.") ]
        public string ImgBBCancelPressed {
            get { return GetStringProperty("ImgBBCancelP", ""); }
            set {
                SetStringProperty("ImgBBCancelP", "", value);
                Changed();
            }
        }
        /// <summary>
        /// Pressed image for the go-to-page element, key "ImgBBGoToPgP".
        /// </summary>
        [ DefaultValue(""), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.GoToPage " +
        "bar item's button element when it is in the pressed state.") ]
        public string ImgBBGoToPagePressed {
            get { return GetStringProperty("ImgBBGoToPgP", ""); }
            set {
                SetStringProperty("ImgBBGoToPgP", "", value);
                Changed();
            }
        }
        /// <summary>
        /// Last of the 17 pressed properties, key "ImgBBSearchP". It is also the last property that
        /// Assign copies.
        /// </summary>
        [ DefaultValue(""), NotifyParentProperty(true), Bindable(true),
        Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
        Description("Gets or sets the path to the image displayed by a BarButtonType.Search " +
        "bar item's button element when it is in the pressed state.") ]
        public string ImgBBSearchPressed {
            get { return GetStringProperty("ImgBBSearchP", ""); }
            set {
                SetStringProperty("ImgBBSearchP", "", value);
                Changed();
            }
        }

        /// <summary>
        /// NS4 images start here. Obsolete with false produces a compiler warning, not an error,
        /// for code that uses them, and Browsable(false) hides them from the property grid. They
        /// are still stored under the normal key plus "NS4" and fall back to the NS4 constants, not
        /// to an empty string.
        /// </summary>
        [ Obsolete("Don't use the ImgBBFirstNS4 property as Netscape Navigator 4 is not supported by the current version of this control.", false),
        Browsable(false), DefaultValue(BarButtonImages.DefaultImgBBFirstNS4),
        NotifyParentProperty(true), Bindable(true), Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)) ]
        public string ImgBBFirstNS4 {
            // Even while obsolete, the getter still returns the stored value or "bbFirstNS4.gif",
            // so code that reads it keeps getting a file name.
            get { return GetStringProperty("ImgBBFirstNS4", BarButtonImages.DefaultImgBBFirstNS4); }
            set {
                SetStringProperty("ImgBBFirstNS4", BarButtonImages.DefaultImgBBFirstNS4, value);
                Changed();
            }
        }
        /// <summary>
        /// NS4 image for the previous-page button: key "ImgBBPrevPageNS4", fallback
        /// "bbPrevpageNS4.gif".
        /// </summary>
        [ Obsolete("Don't use the ImgBBPrevPageNS4 property as Netscape Navigator 4 is not supported by the current version of this control.", false),
        Browsable(false), DefaultValue(BarButtonImages.DefaultImgBBPrevPageNS4),
        NotifyParentProperty(true), Bindable(true), Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)) ]
        public string ImgBBPrevPageNS4 {
            get { return GetStringProperty("ImgBBPrevPageNS4", BarButtonImages.DefaultImgBBPrevPageNS4); }
            set {
                SetStringProperty("ImgBBPrevPageNS4", BarButtonImages.DefaultImgBBPrevPageNS4, value);
                Changed();
            }
        }
        /// <summary>
        /// NS4 image for the previous button: key "ImgBBPrevNS4", fallback "bbPrevNS4.gif".
        /// </summary>
        [ Obsolete("Don't use the ImgBBPrevNS4 property as Netscape Navigator 4 is not supported by the current version of this control.", false),
        Browsable(false), DefaultValue(BarButtonImages.DefaultImgBBPrevNS4),
        NotifyParentProperty(true), Bindable(true), Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)) ]
        public string ImgBBPrevNS4 {
            get { return GetStringProperty("ImgBBPrevNS4", BarButtonImages.DefaultImgBBPrevNS4); }
            set {
                SetStringProperty("ImgBBPrevNS4", BarButtonImages.DefaultImgBBPrevNS4, value);
                Changed();
            }
        }
        /// <summary>
        /// Key "ImgBBChPSNS4" follows the short page-size key, while the fallback constant is
        /// "bbPgsizeNS4.gif".
        /// </summary>
        [ Obsolete("Don't use the ImgBBChangePageSizeNS4 property as Netscape Navigator 4 is not supported by the current version of this control.", false),
        Browsable(false), DefaultValue(BarButtonImages.DefaultImgBBChangePageSizeNS4),
        NotifyParentProperty(true), Bindable(true), Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)) ]
        public string ImgBBChangePageSizeNS4 {
            get { return GetStringProperty("ImgBBChPSNS4", BarButtonImages.DefaultImgBBChangePageSizeNS4); }
            set {
                SetStringProperty("ImgBBChPSNS4", BarButtonImages.DefaultImgBBChangePageSizeNS4, value);
                Changed();
            }
        }
        /// <summary>
        /// Key "ImgBBAppPSNS4". Its fallback "bbPostNS4.gif" is the same file that ImgBBPostNS4
        /// uses.
        /// </summary>
        [ Obsolete("Don't use the ImgBBApplyPageSizeNS4 property as Netscape Navigator 4 is not supported by the current version of this control.", false),
        Browsable(false), DefaultValue(BarButtonImages.DefaultImgBBApplyPageSizeNS4),
        NotifyParentProperty(true), Bindable(true), Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)) ]
        public string ImgBBApplyPageSizeNS4 {
            get { return GetStringProperty("ImgBBAppPSNS4", BarButtonImages.DefaultImgBBApplyPageSizeNS4); }
            set {
                SetStringProperty("ImgBBAppPSNS4", BarButtonImages.DefaultImgBBApplyPageSizeNS4, value);
                Changed();
            }
        }
        /// <summary>
        /// Unlike ImgBBNext, this NS4 variant uses the typeof-based editor reference. Key
        /// "ImgBBNextNS4".
        /// </summary>
        [ Obsolete("Don't use the ImgBBNextNS4 property as Netscape Navigator 4 is not supported by the current version of this control.", false),
        Browsable(false), DefaultValue(BarButtonImages.DefaultImgBBNextNS4),
        NotifyParentProperty(true), Bindable(true), Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)) ]
        public string ImgBBNextNS4 {
            get { return GetStringProperty("ImgBBNextNS4", BarButtonImages.DefaultImgBBNextNS4); }
            set {
                SetStringProperty("ImgBBNextNS4", BarButtonImages.DefaultImgBBNextNS4, value);
                Changed();
            }
        }
        /// <summary>
        /// NS4 image for the next-page button: key "ImgBBNextPageNS4", fallback
        /// "bbNextpageNS4.gif".
        /// </summary>
        [ Obsolete("Don't use the ImgBBNextPageNS4 property as Netscape Navigator 4 is not supported by the current version of this control.", false),
        Browsable(false), DefaultValue(BarButtonImages.DefaultImgBBNextPageNS4),
        NotifyParentProperty(true), Bindable(true), Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)) ]
        public string ImgBBNextPageNS4 {
            get { return GetStringProperty("ImgBBNextPageNS4", BarButtonImages.DefaultImgBBNextPageNS4); }
            set {
                SetStringProperty("ImgBBNextPageNS4", BarButtonImages.DefaultImgBBNextPageNS4, value);
                Changed();
            }
        }
        /// <summary>
        /// NS4 image for the move-last button: key "ImgBBLastNS4", fallback "bbLastNS4.gif".
        /// </summary>
        [ Obsolete("Don't use the ImgBBLastNS4 property as Netscape Navigator 4 is not supported by the current version of this control.", false),
        Browsable(false), DefaultValue(BarButtonImages.DefaultImgBBLastNS4),
        NotifyParentProperty(true), Bindable(true), Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)) ]
        public string ImgBBLastNS4 {
            get { return GetStringProperty("ImgBBLastNS4", BarButtonImages.DefaultImgBBLastNS4); }
            set {
                SetStringProperty("ImgBBLastNS4", BarButtonImages.DefaultImgBBLastNS4, value);
                Changed();
            }
        }
        /// <summary>
        /// Built on the short insert key: "ImgBBInsNS4", with fallback "bbInsNS4.gif".
        /// </summary>
        [ Obsolete("Don't use the ImgBBInsertNS4 property as Netscape Navigator 4 is not supported by the current version of this control.", false),
        Browsable(false), DefaultValue(BarButtonImages.DefaultImgBBInsertNS4),
        NotifyParentProperty(true), Bindable(true), Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)) ]
        public string ImgBBInsertNS4 {
            get { return GetStringProperty("ImgBBInsNS4", BarButtonImages.DefaultImgBBInsertNS4); }
            set {
                SetStringProperty("ImgBBInsNS4", BarButtonImages.DefaultImgBBInsertNS4, value);
                Changed();
            }
        }
        /// <summary>
        /// Key "ImgBBAppNS4" for the append button, distinct from "ImgBBAppPSNS4", the
        /// apply-page-size NS4 key.
        /// </summary>
        [ Obsolete("Don't use the ImgBBAppendNS4 property as Netscape Navigator 4 is not supported by the current version of this control.", false),
        Browsable(false), DefaultValue(BarButtonImages.DefaultImgBBAppendNS4),
        NotifyParentProperty(true), Bindable(true), Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)) ]
        public string ImgBBAppendNS4 {
            get { return GetStringProperty("ImgBBAppNS4", BarButtonImages.DefaultImgBBAppendNS4); }
            set {
                SetStringProperty("ImgBBAppNS4", BarButtonImages.DefaultImgBBAppendNS4, value);
                Changed();
            }
        }
        /// <summary>
        /// NS4 image for the edit-row button: key "ImgBBEditNS4", fallback "bbEditNS4.gif".
        /// </summary>
        [ Obsolete("Don't use the ImgBBEditNS4 property as Netscape Navigator 4 is not supported by the current version of this control.", false),
        Browsable(false), DefaultValue(BarButtonImages.DefaultImgBBEditNS4),
        NotifyParentProperty(true), Bindable(true), Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)) ]
        public string ImgBBEditNS4 {
            get { return GetStringProperty("ImgBBEditNS4", BarButtonImages.DefaultImgBBEditNS4); }
            set {
                SetStringProperty("ImgBBEditNS4", BarButtonImages.DefaultImgBBEditNS4, value);
                Changed();
            }
        }
        /// <summary>
        /// NS4 image for the delete button: key "ImgBBDelNS4", fallback "bbDelNS4.gif".
        /// </summary>
        [ Obsolete("Don't use the ImgBBDeleteNS4 property as Netscape Navigator 4 is not supported by the current version of this control.", false),
        Browsable(false), DefaultValue(BarButtonImages.DefaultImgBBDeleteNS4),
        NotifyParentProperty(true), Bindable(true), Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)) ]
        public string ImgBBDeleteNS4 {
            get { return GetStringProperty("ImgBBDelNS4", BarButtonImages.DefaultImgBBDeleteNS4); }
            set {
                SetStringProperty("ImgBBDelNS4", BarButtonImages.DefaultImgBBDeleteNS4, value);
                Changed();
            }
        }
        /// <summary>
        /// NS4 image for the refresh button: key "ImgBBRefreshNS4", fallback "bbRefreshNS4.gif".
        /// </summary>
        [ Obsolete("Don't use the ImgBBRefreshNS4 property as Netscape Navigator 4 is not supported by the current version of this control.", false),
        Browsable(false), DefaultValue(BarButtonImages.DefaultImgBBRefreshNS4),
        NotifyParentProperty(true), Bindable(true), Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)) ]
        public string ImgBBRefreshNS4 {
            get { return GetStringProperty("ImgBBRefreshNS4", BarButtonImages.DefaultImgBBRefreshNS4); }
            set {
                SetStringProperty("ImgBBRefreshNS4", BarButtonImages.DefaultImgBBRefreshNS4, value);
                Changed();
            }
        }
        /// <summary>
        /// NS4 image for the post button: key "ImgBBPostNS4", fallback "bbPostNS4.gif".
        /// </summary>
        [ Obsolete("Don't use the ImgBBPostNS4 property as Netscape Navigator 4 is not supported by the current version of this control.", false),
        Browsable(false), DefaultValue(BarButtonImages.DefaultImgBBPostNS4),
        NotifyParentProperty(true), Bindable(true), Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)) ]
        public string ImgBBPostNS4 {
            get { return GetStringProperty("ImgBBPostNS4", BarButtonImages.DefaultImgBBPostNS4); }
            set {
                SetStringProperty("ImgBBPostNS4", BarButtonImages.DefaultImgBBPostNS4, value);
                Changed();
            }
        }
        /// <summary>
        /// NS4 image for the cancel button: key "ImgBBCancelNS4", fallback "bbCancelNS4.gif".
        /// </summary>
        [ Obsolete("Don't use the ImgBBCancelNS4 property as Netscape Navigator 4 is not supported by the current version of this control.", false),
        Browsable(false), DefaultValue(BarButtonImages.DefaultImgBBCancelNS4),
        NotifyParentProperty(true), Bindable(true), Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)) ]
        public string ImgBBCancelNS4 {
            get { return GetStringProperty("ImgBBCancelNS4", BarButtonImages.DefaultImgBBCancelNS4); }
            set { 
                SetStringProperty("ImgBBCancelNS4", BarButtonImages.DefaultImgBBCancelNS4, value);
                Changed();
            }
        }
        /// <summary>
        /// NS4 image for the go-to-page element: key "ImgBBGoToPgNS4", fallback
        /// "bbGotopageNS4.gif".
        /// </summary>
        [ Obsolete("Don't use the ImgBBGoToPageNS4 property as Netscape Navigator 4 is not supported by the current version of this control.", false),
        Browsable(false), DefaultValue(BarButtonImages.DefaultImgBBGoToPageNS4),
        NotifyParentProperty(true), Bindable(true), Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)) ]
        public string ImgBBGoToPageNS4 {
            get { return GetStringProperty("ImgBBGoToPgNS4", BarButtonImages.DefaultImgBBGoToPageNS4); }
            set {
                SetStringProperty("ImgBBGoToPgNS4", BarButtonImages.DefaultImgBBGoToPageNS4, value);
                Changed();
            }
        }
        /// <summary>
        /// Last NS4 property: key "ImgBBSearchNS4", fallback "bbSearchNS4.gif". It completes 17 NS4
        /// properties, one for each normal-state property.
        /// </summary>
        [ Obsolete("Don't use the ImgBBSearchNS4 property as Netscape Navigator 4 is not supported by the current version of this control.", false),
        Browsable(false), DefaultValue(BarButtonImages.DefaultImgBBSearchNS4),
        NotifyParentProperty(true), Bindable(true), Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)) ]
        public string ImgBBSearchNS4 {
            get { return GetStringProperty("ImgBBSearchNS4", BarButtonImages.DefaultImgBBSearchNS4); }
            set {
                SetStringProperty("ImgBBSearchNS4", BarButtonImages.DefaultImgBBSearchNS4, value);
                Changed();
            }
        }

        /// <summary>
        /// Hands the owner straight to the base constructor and sets no property itself.
        /// </summary>
        public BarButtonImages(ISerialPropertiesOwner owner)
            : base(owner) {
        }

        /// <summary>
        /// Copies values only when source is a BarButtonImages. For null or any other
        /// SerialPropertyHolder type, the as cast yields null and the method returns without
        /// changing anything. Each copy goes through the public setter, so Changed() fires once per
        /// copied property: 17 buttons times 3 states gives 51 calls for one Assign.
        /// </summary>
        public override void Assign(SerialPropertyHolder source) {
            BarButtonImages src = source as BarButtonImages;
            if(src != null) {
                // Normal-state images first, in declaration order. The source getters return
                // either the stored value or the constant fallback, and that returned string is
                // what gets written here.
                ImgBBFirst = src.ImgBBFirst;
                ImgBBPrevPage = src.ImgBBPrevPage;
                ImgBBPrev = src.ImgBBPrev;
                ImgBBChangePageSize = src.ImgBBChangePageSize;
                ImgBBApplyPageSize = src.ImgBBApplyPageSize;
                ImgBBNext = src.ImgBBNext;
                ImgBBNextPage = src.ImgBBNextPage;
                ImgBBLast = src.ImgBBLast;
                ImgBBInsert = src.ImgBBInsert;
                ImgBBAppend = src.ImgBBAppend;
                ImgBBEdit = src.ImgBBEdit;
                ImgBBDelete = src.ImgBBDelete;
                ImgBBRefresh = src.ImgBBRefresh;
                ImgBBPost = src.ImgBBPost;
                ImgBBCancel = src.ImgBBCancel;
                ImgBBGoToPage = src.ImgBBGoToPage;
                ImgBBSearch = src.ImgBBSearch;
                // Hot-track group: an empty source value is copied as an empty string, just as a
                // non-empty one is copied unchanged.
                ImgBBFirstHotTrack = src.ImgBBFirstHotTrack;
                ImgBBPrevPageHotTrack = src.ImgBBPrevPageHotTrack;
                ImgBBPrevHotTrack = src.ImgBBPrevHotTrack;
                ImgBBChangePageSizeHotTrack = src.ImgBBChangePageSizeHotTrack;
                ImgBBApplyPageSizeHotTrack = src.ImgBBApplyPageSizeHotTrack;
                ImgBBNextHotTrack = src.ImgBBNextHotTrack;
                ImgBBNextPageHotTrack = src.ImgBBNextPageHotTrack;
                ImgBBLastHotTrack = src.ImgBBLastHotTrack;
                ImgBBInsertHotTrack = src.ImgBBInsertHotTrack;
                ImgBBAppendHotTrack = src.ImgBBAppendHotTrack;
                ImgBBEditHotTrack = src.ImgBBEditHotTrack;
                ImgBBDeleteHotTrack = src.ImgBBDeleteHotTrack;
                ImgBBRefreshHotTrack = src.ImgBBRefreshHotTrack;
                ImgBBPostHotTrack = src.ImgBBPostHotTrack;
                ImgBBCancelHotTrack = src.ImgBBCancelHotTrack;
                ImgBBGoToPageHotTrack = src.ImgBBGoToPageHotTrack;
                ImgBBSearchHotTrack = src.ImgBBSearchHotTrack;
                // Pressed group. Each of the 51 assignments writes one key, so the order of these
                // lines does not change the result.
                ImgBBFirstPressed = src.ImgBBFirstPressed;
                ImgBBPrevPagePressed = src.ImgBBPrevPagePressed;
                ImgBBPrevPressed = src.ImgBBPrevPressed;
                ImgBBChangePageSizePressed = src.ImgBBChangePageSizePressed;
                ImgBBApplyPageSizePressed = src.ImgBBApplyPageSizePressed;
                ImgBBNextPressed = src.ImgBBNextPressed;
                ImgBBNextPagePressed = src.ImgBBNextPagePressed;
                ImgBBLastPressed = src.ImgBBLastPressed;
                ImgBBInsertPressed = src.ImgBBInsertPressed;
                ImgBBAppendPressed = src.ImgBBAppendPressed;
                ImgBBEditPressed = src.ImgBBEditPressed;
                ImgBBDeletePressed = src.ImgBBDeletePressed;
                ImgBBRefreshPressed = src.ImgBBRefreshPressed;
                ImgBBPostPressed = src.ImgBBPostPressed;
                ImgBBCancelPressed = src.ImgBBCancelPressed;
                ImgBBGoToPagePressed = src.ImgBBGoToPagePressed;
                ImgBBSearchPressed = src.ImgBBSearchPressed;
            }
        }
    }
}
