using System.Web.UI;

[assembly: TagPrefix("DevExpress.Web.ASPxGrid", "dxwg")]
