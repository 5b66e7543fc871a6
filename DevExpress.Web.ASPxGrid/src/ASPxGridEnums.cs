/*
 * Declares the public enumerations of the grid namespace. No member has an explicit value, so each
 * takes its position from zero, and reordering or inserting members changes the numbers behind any
 * stored or cast value.
 */
using System;

namespace DevExpress.Web.ASPxGrid {
    /// <summary>
    /// Sixteen members numbered 0 to 15, so Title is 15.
    /// </summary>
    public enum ItemType {
        GroupPanel,
        Header,
        Item,
        AlternatingItem,
        GroupItem,
        EditItem,
        Space,
        Footer,
        Status,
        ButtonBar,
        Scroller,
        Search,
        Preview,
        VertScroller,
        SynchSpace,
        Title
    }
    public enum ClientSideInitialization { 
        Startup, 
        Automatic, 
        Manual 
    }
    /// <summary>
    /// Undefined is 0, so an unassigned EvenOdd field holds Undefined.
    /// </summary>
    public enum EvenOdd {
        Undefined,
        Even,
        Odd
    }
    public enum SummaryItemType {
        None,
        Sum,
        Count,
        Min,
        Max,
        Average,
        Custom
    }
    public enum ScrollBars {
        None,
        Horizontal,
        Vertical,
        Both,
        Auto
    }
    public enum BorderCollapse {
        Default,
        Collapse,
        Separate
    }
    public enum VerticalPosition {
        Top,
        Bottom,
        ColumnHeader
    }
    public enum GridLinesBetweenButtons { 
        Default,
        Visible,
        Hidden
    }
    /// <summary>
    /// Empty is 0 and is therefore the default value.
    /// </summary>
    public enum RowButton { 
        Empty,
        Insert,
        Append, 
        Edit,
        Delete,
        Post,
        Cancel,
        Indicator
    }
    /// <summary>
    /// The false argument makes any use a compiler warning rather than an error.
    /// </summary>
    [Obsolete("Don't use the DevExpress.Web.ASPxGrid.ProcessExistingColumns enumerator; use the DevExpress.Web.ASPxDataControls.ProcessExistingColumns instead", false)]
    public enum ProcessExistingColumns {
        Remove,
        Skip,
        Cancel
    }
    public enum StatusBarType { 
        Regular,
        Custom
    }
    /// <summary>
    /// The replacement type is named BarStatusSectionType, not StatusBarSectionType.
    /// </summary>
    [Obsolete("Don't use the DevExpress.Web.ASPxGrid.StatusBarSectionType enumerator; use the DevExpress.Web.ASPxDataControls.BarStatusSectionType instead", false)]
    public enum StatusBarSectionType {
        Status,
        PageIndex,
        PageCount,
        VisibleInterval,
        TotalVisible,
        TotalRows,
        RecordCount,
        Custom
    }
    public enum FooterMode {
        Auto,
        All,
        ClientOnly
    }
    public enum FixedColumPosition {
        Left,
        Right
    }
    /// <summary>
    /// This is not a flags enum, so Both is 2, not BeforeDefaultRender combined with
    /// AfterDefaultRender (0 | 1 = 1).
    /// </summary>
    public enum FireCustomRenderEvents {
        BeforeDefaultRender,
        AfterDefaultRender,
        Both,
        None
    }
    public enum ButtonBarType {
        Navigator,
        Pager,
        Custom
    }
    public enum BarType {
        ButtonBar,
        StatusBar
    }
}
