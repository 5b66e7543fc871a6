/*
 * Holds the client-side script, either a function name or inline code, for one client event,
 * storing it in view state so it survives postbacks. Markup text between the element's tags is
 * taken as the script through AddParsedSubObject, and Assign copies another handler's script.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System;
	using System.ComponentModel; 
	using System.ComponentModel.Design.Serialization; 
	using System.Web.UI; 
	using System.Web.UI.WebControls; 
	using System.Drawing.Design;
	using DevExpress.Web.ASPxGrid.Internal;

	[
	TypeConverter(typeof(DevExpress.Web.ASPxDataControls.Design.ClientSideEventHandlerConverter)),
	ParseChildren(false),
	ControlBuilder(typeof(ClientSideEventHandlerBuilder)),
	Editor(typeof(Design.ASPxTypeEditor), typeof(UITypeEditor))
	]
	public class ClientSideEventHandler : StateManager, IParserAccessor {
		[
		NotifyParentProperty(true),
		DefaultValue(""),
		PersistenceMode(PersistenceMode.InnerDefaultProperty),
		DescriptionAttribute("Gets or sets the name of the JavaScript function or the entire code which will handle a particular client-side event.")]
		public string ClientFunction {
			get {
				// Leading and trailing newlines, carriage returns, tabs and spaces are stripped on
				// every read, so the stored text keeps its markup layout while callers see trimmed
				// script.
				object obj = ViewState["ClientFunction"];
				if(obj != null)
					return ((string)obj).TrimStart(new Char[] { '\n', '\r', '\t', ' ' }).TrimEnd(new Char[] { '\n', '\r', '\t', ' ' });
				return "";
			}
			set {
				// An empty string is stored as null, which removes the entry; the getter then
				// returns "" again. Null is stored as null too.
				ViewState["ClientFunction"] = value != "" ? value : null;
			}
		}

		public ClientSideEventHandler() {
		}

		public ClientSideEventHandler(string clientFunction) {
			ClientFunction = clientFunction;
		}

		public void Assign(ClientSideEventHandler source) {
			if(source != null)
				ClientFunction = source.ClientFunction;
			else ClientFunction = "";
		}

		/// <summary>
		/// Only literal text is taken; any other parsed child is ignored, and a later literal
		/// replaces an earlier one.
		/// </summary>
		public void AddParsedSubObject(object obj) {
			if(obj is LiteralControl)
				ClientFunction = (obj as LiteralControl).Text;
		}

	}
}
