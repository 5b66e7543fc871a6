/*
 * Declares a handler delegate for kind-change notifications, plus enums for a product's release
 * stage and for which product components a product covers.
 */
namespace DevExpress.Web.ASPxDataControls.Design {
    using System;

    public delegate void KindChangedHandler(object sender, KindChangedEventArgs e);

    public enum ProductInfoStage : int {
        Beta = 0,
        Trial = 1,
        Registered = 2,
    }

    /// <summary>
    /// Bit flags that combine with OR. WinSubscription 4095 is bits 1 through 2048 all set, and
    /// Subscription 233471 is 4095 + 32768 + 65536 + 131072.
    /// </summary>
    [Flags]
    public enum ProductKind : long {
        Default = 0L,
        XtraGrid = 1L,
        XtraEditors = 2L,
        XtraBars = 4L,
        XtraPrintingSystem = 8L,
        XtraReports = 16L,
        XtraTreeList = 32L,
        XtraVGrid = 64L,
        XtraNavBar = 128L,
        XtraPivotGrid = 256L,
        XtraScheduler = 512L,
        XtraCharts = 1024L,
        XtraLayout = 2048L,
        XPO = 32768L,
        ASPxGrid = 65536L,
        ASPxNavSuite = 131072L,
        WinSubscription = 4095L,
        Subscription = 233471L,
    }
}
