/*
 * Holds the client-side script for one event, which can be set from a constructor, from inner
 * markup text, or by copying another handler.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls.Internal;
using DevExpress.Web.ASPxDataControls.Design;

namespace DevExpress.Web.ASPxDataControls {
	#region ClientSideEventHandler
	[Editor(typeof(ASPxTypeEditor), typeof(UITypeEditor))]
	[ControlBuilder(typeof(ClientSideEventHandlerBuilder))]
	[ParseChildren(false)]
	[TypeConverter(typeof(ClientSideEventHandlerConverter))]
	public class ClientSideEventHandler: StateManager, IParserAccessor {
		public ClientSideEventHandler() : base() {}
		public ClientSideEventHandler(string clientFunction) {
			this.ClientFunction = clientFunction;
		}
		[Description("Gets or sets the name of the JavaScript function or the entire code which will handle a particular client-side event."),
		DefaultValue(""), PersistenceMode(PersistenceMode.InnerDefaultProperty), NotifyParentProperty(true)]
		public string ClientFunction {
			// The stored text is untouched; only the returned copy loses leading and trailing
			// newlines, carriage returns, tabs and spaces, so "\r\n  onClick();\r\n" reads back as
			// "onClick();".
			get { 
				string val = GetStringProperty("ClientFunction", "");
				if(val!="") {
					char[] charsToTrim = { '\n', '\r', '\t', ' ' };
					val = val.TrimStart(charsToTrim).TrimEnd(charsToTrim);
				}
				return val; 
			}
			set { SetStringProperty("ClientFunction",  "", value); }
		}

		/// <summary>
		/// A null source clears the script rather than leaving it as it was.
		/// </summary>
		public void Assign(ClientSideEventHandler source) {
			if (source != null) {
				this.ClientFunction = source.ClientFunction;
			} else {
				this.ClientFunction = "";
			}
		}
		/// <summary>
		/// Only literal text is kept, and each literal replaces the one before it; other parsed
		/// child objects are ignored.
		/// </summary>
		public void AddParsedSubObject(object obj) {
			if (obj is LiteralControl)
				ClientFunction = (obj as LiteralControl).Text;
		}
	}
	#endregion #ClientSideEventHandler
}
