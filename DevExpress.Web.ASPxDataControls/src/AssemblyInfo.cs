using System.Reflection;

[assembly: AssemblyVersion("6.2.3.0")]
[assembly: System.Web.UI.TagPrefix("DevExpress.Web.ASPxDataControls", DevExpress.Web.ASPxDataControls.Internal.Utils.TagPrefix)]
