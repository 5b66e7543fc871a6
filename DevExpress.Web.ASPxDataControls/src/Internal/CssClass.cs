/*
 * Pairs a CSS class name with a Hashtable of attributes. As a struct it is copied on assignment,
 * but the Hashtable reference in the copy is shared.
 */
using System.Data.SqlClient;
using System.Security.Permissions;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace DevExpress.Web.ASPxDataControls.Internal {
    public struct CssClass {
        public string Name;
        public Hashtable Attributes;
        public CssClass(string name, Hashtable attributes) {
            Name = name;
            Attributes = attributes;
        }
    }
}
