/*
 * Wraps another type-descriptor context and forwards every member to it, except Container, which
 * returns the container given at construction when one was supplied.
 */
using System;
using System.ComponentModel;

namespace DevExpress.Web.ASPxDataControls.Internal {
	public class EditorPropertiesTypeDescriptorContext : ITypeDescriptorContext, IServiceProvider {
		private ITypeDescriptorContext innerContext;
		private IContainer container; 
		public IContainer Container {
			// A null supplied container falls back to the inner context's container.
			get { return container == null? innerContext.Container: container; }
		}

		public object Instance {
			get { return innerContext.Instance; }
		}

		public PropertyDescriptor PropertyDescriptor {
			get { return innerContext.PropertyDescriptor; }
		}
		internal EditorPropertiesTypeDescriptorContext(ITypeDescriptorContext innerContext, IContainer container) {
			this.innerContext = innerContext;
			this.container = container;
		}
		public void OnComponentChanged() {
			innerContext.OnComponentChanged();
		}

		public bool OnComponentChanging() {
			return innerContext.OnComponentChanging();
		}

		public object GetService(Type serviceType) {
			return innerContext.GetService(serviceType);
		}
	}
}
