/*
 * Opens the Web Forms URL builder, relative to the current document's URL, to pick an image URL
 * from the property grid.
 */
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.About;

namespace DevExpress.Web.ASPxDataControls.Design {
	public class ImageUrlEditor :  System.Web.UI.Design.ImageUrlEditor {

		public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object objValue) {
			try {
				IWebFormsDocumentService webFormsDocService = (IWebFormsDocumentService)provider.GetService(typeof(IWebFormsDocumentService));
				string url = webFormsDocService.DocumentUrl;
				IWebFormsBuilderUIService buildService = (IWebFormsBuilderUIService)provider.GetService(typeof(IWebFormsBuilderUIService));
				if (buildService != null) {
					string str = buildService.BuildUrl(null, (string) objValue, url, Caption, Filter, UrlBuilderOptions.None);
					// A null or unchanged result keeps the old value; any exception, such as a
					// missing document service or a non-string value, also ends in returning
					// objValue.
					if (str != null && !str.Equals((string) objValue)) {
						 return str;
					}
				}
			}
			catch {
			}
			return objValue;
		}

	}

}
