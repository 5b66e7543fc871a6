/*
 * Wraps frame init info so it can act as a type descriptor context and service provider for the
 * component being edited. Each property is worked out on demand along the chain edited object,
 * site, container or designer host, then designer. A property gives null as soon as one link in
 * that chain is missing. Service requests go to the designer host. The context reports no property
 * descriptor and ignores change notifications.
 */
namespace DevExpress.Web.ASPxDataControls.Design {
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
	using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Frames;

	public class ASPxFrameInit : ITypeDescriptorContext, IServiceProvider {
		#region Members
		XtraFrameBaseInit initInfo = null;
		#endregion
		#region props
		public IComponent EditingObject {
			// Null when there is no init info or when the edited object is not an IComponent.
			get { return initInfo == null ? null : initInfo.EditingObject as IComponent; }
		}
		public ISite EditingObjectSite {
			get { return EditingObject == null ? null : EditingObject.Site; }
		}
		public ComponentCollection EditingObjectSiteComponents {
			get { return EditingObjectSite == null ? null : EditingObjectSite.Container.Components; }
		}
		public IDesigner EditingObjectDesigner {
			get { return DesignerHost == null ? null : DesignerHost.GetDesigner(EditingObject); }
		}
		public IDesignerHost DesignerHost {
			get {
				return EditingObjectSite == null ? null : (IDesignerHost)EditingObjectSite.GetService(typeof(IDesignerHost));
			}
		}
		#endregion

		public ASPxFrameInit(XtraFrameBaseInit initInfo) {
			this.initInfo = initInfo;
		}

		#region IServiceProvider Members

		/// <summary>
		/// Passes every service request to the designer host found through the edited object's
		/// site.
		/// </summary>
		object IServiceProvider.GetService(Type serviceType) {
			IDesignerHost host = DesignerHost;
			return host == null ? null : host.GetService(serviceType);
		}

		#endregion

		#region ITypeDescriptorContext Members

		IContainer ITypeDescriptorContext.Container {
			get { return EditingObjectSite == null ? null : EditingObjectSite.Container; }
		}

		object ITypeDescriptorContext.Instance {
			get { return EditingObject; }
		}

		PropertyDescriptor ITypeDescriptorContext.PropertyDescriptor {
			get { return null; }
		}

		void ITypeDescriptorContext.OnComponentChanged() {
		}

		/// <summary>
		/// Returning false tells callers the object cannot be changed through this context.
		/// </summary>
		bool ITypeDescriptorContext.OnComponentChanging() {
			return false;
		}

		#endregion
	}
}
