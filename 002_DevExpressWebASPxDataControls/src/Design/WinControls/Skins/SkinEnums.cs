/*
 * Enumerates how skin images are laid out, stretched and offset, and which product a skin belongs
 * to.
 */
namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Skins {
    public enum SkinImageLayout : int {
        Horizontal = 0,
        Vertical = 1,
    }

    public enum SkinImageStretch : int {
        Tile = 0,
        NoResize = 1,
        Stretch = 2,
    }

    /// <summary>
    /// Default is 0, so an offset kind left unset reads as Default rather than as one of the
    /// explicit positions.
    /// </summary>
    public enum SkinOffsetKind : int {
        Default = 0,
        Center = 1,
        Near = 2,
        Far = 3,
    }

    public enum SkinProductId : int {
        NavBar = 0,
        Editors = 1,
    }
}
