/*
 * Registers the client script files that an ASPxGrid needs on a page, with the shared helper
 * scripts first and the grid's own scripts last. Each grid script is registered under its own key
 * with the same path, and clientSideMode decides which extra sets are added.
 */
using System.Web.UI;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxGrid.Internal {
    public class ASPxGridScriptsRegistrator : ScriptsRegistrator {
        static readonly string ASPxGridScriptKey = "ASPxGridScript";

        static readonly string ASPxGridCoreScriptKey = "ASPxGridCore";
        static readonly string ASPxGridRenderCoreScriptKey = "ASPxGridRenderCore";
        static readonly string ASPxGridEventArgsCoreScriptKey = "ASPxGridEventArgsCore";

        static readonly string ASPxGridObjectScriptKey = "ASPxGrid";
        static readonly string ASPxGridRenderScriptKey = "ASPxGridRender";
        static readonly string ASPxGridEventArgsScriptKey = "ASPxGridEventArgs";

        static void RegisterASPxGridScript(Page page, string path) {
            RegisterScriptFile(page, ASPxGridScriptKey, path);
        }
        /// <summary>
        /// The three Core keys are always registered; clientSideMode adds the three matching
        /// non-Core keys, for six in total.
        /// </summary>
        static void RegisterASPxGridObjectScript(Page page, string path, bool clientSideMode) {
            RegisterScriptFile(page, ASPxGridCoreScriptKey, path);
            RegisterScriptFile(page, ASPxGridRenderCoreScriptKey, path);
            RegisterScriptFile(page, ASPxGridEventArgsCoreScriptKey, path);
            if(clientSideMode) {
                RegisterScriptFile(page, ASPxGridObjectScriptKey, path);
                RegisterScriptFile(page, ASPxGridRenderScriptKey, path);
                RegisterScriptFile(page, ASPxGridEventArgsScriptKey, path);
            }
        }

        public static void RegisterASPxGridScripts(ASPxGrid grid, Page page, string path, bool clientSideMode) {
            RegisterArrayScripts(page, path);
            RegisterCollectionScripts(page, path);
            RegisterEventScripts(page, path);
            RegisterFocusScripts(page, path);
            RegisterUtilsScripts(page, path);
            RegisterPageInfoScripts(page, path);
            RegisterLookAndFeelButtonScripts(page, path);
            RegisterLookAndFeelLabelScripts(page, path);
            // Editor scripts are added only when the grid shows its search item.
            if(grid.AppearanceOptions.ShowSearchItem) RegisterLookAndFeelEditorScripts(page, path);
            // With clientSideMode true, the style and unit scripts are skipped and the extra grid
            // object scripts are added; with false it is the reverse, giving the style and unit
            // scripts plus only the three Core grid scripts.
            if(!clientSideMode) {
                RegisterLookAndFeelStyleScripts(page, path);
                RegisterUnitScripts(page, path);
            }
            RegisterStyleScripts(page, path);

            RegisterASPxGridScript(page, path);
            RegisterASPxGridObjectScript(page, path, clientSideMode);
        }
    }
}
