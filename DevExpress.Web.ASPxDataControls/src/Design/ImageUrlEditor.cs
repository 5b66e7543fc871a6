/*
 * Lets the designer pick an image address through the host's URL builder dialog, resolving
 * relative paths against the current page's address. Any failure leaves the property value
 * unchanged.
 */
using System.Security.Cryptography;
using System;
using System.ComponentModel.Design;
using System.Web.UI.Design;
using System.Web.UI;
using System.ComponentModel;

namespace DevExpress.Web.ASPxDataControls.Design {
    public class ImageUrlEditor : System.Web.UI.Design.ImageUrlEditor {
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object objValue) {
            try {
                // If the document service is absent, reading DocumentUrl throws, and the empty
                // catch turns that into returning the old value.
                IWebFormsDocumentService wfsSVC = (IWebFormsDocumentService)provider.GetService(typeof(IWebFormsDocumentService));
                string baseUrl = wfsSVC.DocumentUrl;
                IWebFormsBuilderUIService uiSVC = (IWebFormsBuilderUIService)provider.GetService(typeof(IWebFormsBuilderUIService));
                if (uiSVC != null) {
                    string newUrl = uiSVC.BuildUrl(null, (string)objValue, baseUrl, base.Caption, base.Filter, UrlBuilderOptions.None);
                    // A null result or an unchanged address falls through, so the caller gets the
                    // original value back.
                    if ((newUrl != null) && !string.Equals(newUrl, (string)objValue)) {
                        return newUrl;
                    }
                }
            }
            catch {
            }
            return objValue;
        }
    }
}
