namespace DevExpress.Web.ASPxDataControls {
}
