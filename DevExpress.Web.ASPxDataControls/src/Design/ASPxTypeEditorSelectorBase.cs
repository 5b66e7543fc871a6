/*
 * Maps an edited value to the designer frame type and caption used to edit it, plus optional
 * startup info. CreateTypeEditorSelector tests the value's type in a fixed order and returns the
 * selector for the first match, or null when nothing matches. The client-event selectors also work
 * out which property of the grid's instance holds the value, so the frame can open at that event.
 * Both button and list item collections share CollectionEditorFrame and differ only by caption.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;

using DevExpress.Web.ASPxDataControls.Design.Frames;
using DevExpress.Web.ASPxDataControls.Design.Helpers;

namespace DevExpress.Web.ASPxDataControls.Design {
	public abstract class TypeEditorSelectorBase {
		public static TypeEditorSelectorBase CreateTypeEditorSelector(object obj) {
			// Order matters. ClientSideEventHandler is tested before ClientSideEvents, so a value
			// matching both gets the handler selector.
			if (obj is ClientSideEventHandler)
				return new ClientSideEventHandlerTypeEditorSelector();
			if (obj is ClientSideEvents)
				return new ClientSideEventsTypeEditorSelector();
			if (obj is LookAndFeel)
				return new LookAndFeelTypeEditorSelector();
			if (obj is LookAndFeelStyleFilterCollection)
				return new LookAndFeelStyleFilterCollectionTypeEditorSelector();
			if (obj is BarItemCollection)
				return new BarItemCollectionTypeEditorSelector();
			if (obj is EditorButtonCollection)
				return new EditorButtonCollectionTypeEditorSelector();
			if (obj is EditorListItemCollection)
				return new EditorListItemCollectionTypeEditorSelector();
			return null;
		}
		public abstract Type GetFrameType();
		public abstract string GetFrameCaption();
		/// <summary>
		/// The default is no startup info; only the client-event selectors override this.
		/// </summary>
		public virtual StartUpInfoBase CreateStartUpInfo(ITypeDescriptorContext context, object objValue) {
			return null;
		}
	}
	
	public class ClientSideEventsTypeEditorSelector : TypeEditorSelectorBase {
		public override Type GetFrameType() {
			return typeof(ClientEventsEditorFrame);
		}
		public override string GetFrameCaption() {
			return DesignerItemsManager.ClientSideEventsItemNavBarCaption;
		}
		/// <summary>
		/// Returns null when no property of the instance holds the value. Otherwise the property's
		/// name becomes the event name to open.
		/// </summary>
		public override StartUpInfoBase CreateStartUpInfo(ITypeDescriptorContext context, object objValue) {
			ClientEventsFrameStartUpInfo info = new ClientEventsFrameStartUpInfo();
			System.Reflection.PropertyInfo pi = FindPropertyInfo(context, objValue);
			if (pi == null) return null;
			info.ClientEventName = pi.Name;
			info.ClientEventsObject = GetClientEventsObject(context, objValue);
			return info;
		}
		protected virtual object GetClientEventsObject(ITypeDescriptorContext context, object objValue) {
			return objValue;
		}
		/// <summary>
		/// Picks the first public property, in GetProperties order, whose declared type equals the
		/// value's exact runtime type and whose current value Equals the edited value. A property
		/// declared as a base type never matches.
		/// </summary>
		private System.Reflection.PropertyInfo FindPropertyInfo(ITypeDescriptorContext context, object objValue) {
			object instance = context.Instance;
			foreach (System.Reflection.PropertyInfo pi in instance.GetType().GetProperties())
				if (pi.PropertyType == objValue.GetType())
					if (objValue.Equals(pi.GetValue(instance, null)))
						return pi;
			return null;
		}
	}
	
	/// <summary>
	/// Here the value is a single handler, so the object that owns the client events is the grid's
	/// instance rather than the value itself.
	/// </summary>
	public class ClientSideEventHandlerTypeEditorSelector : ClientSideEventsTypeEditorSelector {
		protected override object GetClientEventsObject(ITypeDescriptorContext context, object objValue) {
			return context.Instance;
		}
	}
	
	public class LookAndFeelTypeEditorSelector : TypeEditorSelectorBase {
		public override Type GetFrameType() {
			return typeof(LookAndFeelDesignerFrame);
		}
		public override string GetFrameCaption() {
			return DesignerItemsManager.LookAndFeelItemNavBarCaption;
		}
	}
	
	public class LookAndFeelStyleFilterCollectionTypeEditorSelector : TypeEditorSelectorBase {
		public override Type GetFrameType() {
			return typeof(LookAndFeelStyleFilterEditorFrame);
		}
		public override string GetFrameCaption() {
			return DesignerItemsManager.LookAndFeelStyleFiltersItemNavBarCaption;
		}
	}
	
	public class BarItemCollectionTypeEditorSelector : TypeEditorSelectorBase {
		public override Type GetFrameType() {
			return typeof(BarItemsCollectionEditorFrame);
		}
		public override string GetFrameCaption() {
			return DesignerItemsManager.BarItemsItemNavBarCaption;
		}
	}
	
	public class EditorButtonCollectionTypeEditorSelector : TypeEditorSelectorBase {
		public override Type GetFrameType() {
			return typeof(CollectionEditorFrame);
		}
		public override string GetFrameCaption() {
			return DesignerItemsManager.ButtonsItemNavBarCaption;
		}
	}
	
	public class EditorListItemCollectionTypeEditorSelector : TypeEditorSelectorBase {
		public override Type GetFrameType() {
			return typeof(CollectionEditorFrame);
		}
		public override string GetFrameCaption() {
			return DesignerItemsManager.ListItemsItemNavBarCaption;
		}
	}
}
