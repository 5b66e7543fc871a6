/*
 * Carries start-up values handed to the client-events editor page: the name of a client event and
 * the object holding the client events. The base type adds nothing and only groups such start-up
 * value classes.
 */
namespace DevExpress.Web.ASPxDataControls.Design.Helpers {
	/// <summary>
	/// base class for StartUpInfo classes - these contain start up values used by
	/// Tools decendents and viewable by other clients
	/// </summary>
	public class StartUpInfoBase {
		//Only constructors, properties and fields.
		public StartUpInfoBase() {
		}
	}
	/// <summary>
	/// start up values Class - contains the values needed to
	/// initialize the <see cref="ClientEventsFrameStartUpInfo"/> object.
	/// </summary>
	public class ClientEventsFrameStartUpInfo : StartUpInfoBase {
		//Only constructors, properties and fields.


		private string clientEventName;
		private object clientEventsObject;

		public string ClientEventName {
			get { return clientEventName; }
			set {
				// For strings, == compares contents. The object setter below uses reference
				// equality instead. Either way the early return only skips assigning a value that
				// is already stored.
				if(this.clientEventName == value)
					return;
				this.clientEventName = value;
			}
		}
		public object ClientEventsObject {
			get { return clientEventsObject; }
			set {
				if(this.clientEventsObject == value)
					return;
				this.clientEventsObject = value;
			}
		}

	}
}
