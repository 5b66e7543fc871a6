/*
 * ActiveLookAndFeelStyle repeats LookAndFeelStyle's values 0 to 3 and adds WindowsXP as 4, so a
 * cast between the two agrees except for 4.
 */
namespace DevExpress.Web.ASPxDataControls.Design.WinControls.LookAndFeel {
    public enum ActiveLookAndFeelStyle : int {
        Flat = 0,
        UltraFlat = 1,
        Style3D = 2,
        Office2003 = 3,
        WindowsXP = 4,
    }

    public enum LookAndFeelStyle : int {
        Flat = 0,
        UltraFlat = 1,
        Style3D = 2,
        Office2003 = 3,
    }
}
