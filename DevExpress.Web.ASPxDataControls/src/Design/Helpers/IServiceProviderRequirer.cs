/*
 * Contract for objects that need a service provider assigned to them by their host.
 */
namespace DevExpress.Web.ASPxDataControls.Design.Helpers {
	#region Using directives

	using System;

	#endregion

	public interface IServiceProviderRequirer {
		IServiceProvider ServiceProvider { get; set; }
	}
}
