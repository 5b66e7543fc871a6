/*
 * Base styles holder whose Styles table and SetStyle do nothing until a subclass overrides them;
 * the attribute routes grid editing through BaseStylesInfoConverter.
 */
using System.ComponentModel;

using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Design;

namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Design {
    [TypeConverter(typeof(BaseStylesInfoConverter))]
    public class BaseStylesInfo {            
        public virtual void SetStyle(string name, ViewStyle style) {}

        [Browsable(false)]
        public virtual ViewStyleHashtable Styles { get { return null; } }
    }
}
