/*
 * Serves image bytes bound from a data row by storing them in application state and pointing the
 * img tag back at the same page. BindValues records the row key. PreRenderInternal stores Content
 * under a key built from the page type, RenderID and that row key. GetImageURL puts that key in
 * the query string. When the browser later requests that URL, ProcessRequest finds the key, writes
 * the bytes with a matching content type and ends the response.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Security.Permissions;
	using DevExpress.Web.ASPxDataControls;
	using DevExpress.Web.ASPxDataControls.Design;
	using DevExpress.Web.ASPxDataControls.Internal;

	[ LicenseProvider(typeof(ASPxControlLicenseProvider)), ToolboxBitmap(typeof(ASPxBinaryImage), "Bitmaps.ASPxBinaryImage.bmp"),
	Designer(typeof(DevExpress.Web.ASPxDataControls.Design.ASPxBinaryImageDesigner))]
	public class ASPxBinaryImage : ASPxImageBase {
		/// <summary>
		/// Indexed by the integer value of EditorProperties.ContentType, so the entry order must
		/// line up with that enum's values; an out-of-range value throws IndexOutOfRangeException.
		/// </summary>
		private static string[] contentTypeString = new string[] { 
			"image/jpeg", "image/bmp", "image/gif", "image/png" };

		[ Description("Gets or sets properties specific to the ASPxBinaryImage editor. "), Category("Properties"), PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true) ]
		public new BinaryImageProperties EditorProperties {
			get { return base.EditorProperties as BinaryImageProperties; }
			set { base.EditorProperties = value; }
		}

		[ ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Bindable(true), Browsable(false), DefaultValue("") ]
		public byte[] Content {
			// Any non-byte[] Value, including null or a string, reads as null.
			get { 
				if(!(Value is byte[]))
					return null;
				return (byte[])Value; }
			set { Value = value; }
		}

		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		protected object KeyValue {
			get { return GetObjectProperty("KeyVal", null); }
			set { SetObjectProperty("KeyVal", null, value); }
		}

		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		protected string KeyValueString {
			get { return Utils.ToString(KeyValue); }
		}

		public ASPxBinaryImage() : base() { }
		/// <summary>
		/// The editMode argument is not forwarded; the base always receives false, in line with
		/// SupportEditMode returning false in ASPxImageBase.
		/// </summary>
		internal ASPxBinaryImage(EditorProperties editorProperties, bool editMode) : base(editorProperties, false) { }

		protected override EditorProperties CreateEditorProperties() {
			return new BinaryImageProperties(this);
		}

		public override void BindValues(DataControllerRow row, object value, bool renderValueDirectly) {
			base.BindValues(row, value, renderValueDirectly);
			// Outside design time a row without a key throws, because every such row would get the
			// same cache key.
			KeyValue = row.KeyValue;
			if(KeyValue == null && !DesignTime) {
				throw new HttpException("The DataKeyField property has to be specified for the ASPxBinaryImage " +
					"control to display images.");
			}
		}
		protected override void ProcessRequest() {
			if(!DesignTime) {
				Page page = GetPage();
				if(page != null) {
					// The query-string parameter name is this control's RenderID. Only values
					// starting with this page type and RenderID prefix are served, so entries of
					// other controls or pages are not read.
					string key = page.Request.QueryString[RenderID];
					if(key != null && key.StartsWith(GetCachedValueKeyPrefix(page), StringComparison.Ordinal)) {
						page.Response.ContentType = contentTypeString[(int)EditorProperties.ContentType];
						byte[] data = page.Application[key] as byte[];
						// A missing entry still sends the content type, but with an empty body.
						if(data != null)
							page.Response.BinaryWrite(data);
						// The entry is removed only when it equals the key this control computes
						// now; otherwise it stays in application state.
						if(key == GetCachedValueKey())
							page.Application.Remove(key);
						// Ends the response, so the rest of the page does not render into the
						// image response.
						page.Response.End();
					}
				}
			}
		}

		protected override void PreRenderInternal(bool editMode, bool isPattern) {
			base.PreRenderInternal(editMode, isPattern);
			Page page = GetPage();
			if(page != null) {
				// Runs on every render. A null Content is stored as null, and a later fetch then
				// writes no bytes.
				page.Application[GetCachedValueKey()] = Content;
			}
		}

		public override string GetDisplayTextByValue(object value) {
			return "(IMAGE)";
		}
		protected override string GetImageURL() {
			Page page = GetPage();
			if(!DesignTime && page != null && Parent != null) {
				string path = page.Request.Url.AbsoluteUri;
				// If the current URL already has a query string, "&" joins the parameter;
				// otherwise "?" starts one. The key is URL-encoded so its separators survive the
				// round trip.
				string separator = path.IndexOf("?") > -1 ? "&" : "?";
				return path + separator + RenderID + "=" + System.Web.HttpUtility.UrlEncode(GetCachedValueKey());
			}
			// At design time or without a Parent, this falls back to the base implementation,
			// which returns an empty string.
			return base.GetImageURL();
		}

		internal static readonly string BinaryImageClientScriptObjectClass = "ASPxClientBinaryImage";
		protected internal override string GetClientObjectClass() {
			return BinaryImageClientScriptObjectClass;
		}
		private string GetCachedValueKey() {
			Page page = GetPage();
			if(!DesignTime && page != null) {
				return GetCachedValueKeyPrefix(page) + KeyValueString;
			}
			// The empty key is returned at design time or without a page.
			return "";
		}
		private string GetCachedValueKeyPrefix(Page page) {
			// For page type "ASP.default_aspx" and RenderID "img1", this gives
			// "ASP.default_aspx_img1_"; a row key of 5 then makes "ASP.default_aspx_img1_5".
			return page.GetType().FullName + "_" + RenderID + "_";
		}
	}
}
