/*
 * Maps the runtime type of an edited value to the designer frame and navigation caption that edit
 * it. CreateTypeEditorSelector tests the value against a fixed list of types in order and returns
 * a selector for the first match, or null for any other type. Only the client-events selectors
 * produce start-up info, which holds the name of the event property and the object that holds it.
 * The other selectors keep the base default of null start-up info.
 */
namespace DevExpress.Web.ASPxDataControls.Design {
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;
	using System.Reflection;
	using System.ComponentModel.Design.Serialization;
	using DevExpress.Web.ASPxDataControls.Design.Helpers;
	using DevExpress.Web.ASPxDataControls.Design.Frames;

	public abstract class TypeEditorSelectorBase {
		public abstract System.Type GetFrameType();
		public abstract string GetFrameCaption();

		public static TypeEditorSelectorBase CreateTypeEditorSelector(object obj) {
			// ClientSideEventHandler is tested before ClientSideEvents, so a handler value always
			// gets the handler selector.
			if (obj is ClientSideEventHandler)
				return new ClientSideEventHandlerTypeEditorSelector();
			else if (obj is ClientSideEvents)
				return new ClientSideEventsTypeEditorSelector();
			else if(obj is LookAndFeel)
				return new LookAndFeelTypeEditorSelector();
			else if (obj is LookAndFeelStyleFilterCollection)
				return new LookAndFeelStyleFilterCollectionTypeEditorSelector();
			else if (obj is BarItemCollection)
				return new BarItemCollectionTypeEditorSelector();
			else if( obj is EditorButtonCollection)
				return new EditorButtonCollectionTypeEditorSelector();
			else if (obj is EditorListItemCollection)
				return new EditorListItemCollectionTypeEditorSelector();
			return null;
		}

		/// <summary>
		/// Selectors that need no start-up info keep this null result.
		/// </summary>
		public virtual StartUpInfoBase CreateStartUpInfo(ITypeDescriptorContext context, object objValue) {
			return null;
		}
	}

	public class ClientSideEventsTypeEditorSelector : TypeEditorSelectorBase {
		public override System.Type GetFrameType() {
			return typeof(Frames.ClientEventsEditorFrame);
		}

		public override string GetFrameCaption() {
			return DevExpress.Web.ASPxDataControls.Design.Helpers.DesignerItemsManager.ClientSideEventsItemNavBarCaption;
		}

		/// <summary>
		/// Finds the property of context.Instance whose value is objValue, and uses its name as
		/// ClientEventName. If no such property is found, null is returned instead of partially
		/// filled info.
		/// </summary>
		public override StartUpInfoBase CreateStartUpInfo(ITypeDescriptorContext context, object objValue) {
			ClientEventsFrameStartUpInfo startUpInfo = new ClientEventsFrameStartUpInfo();
			PropertyInfo pi = FindPropertyInfo(context, objValue);
			if (pi == null)
				return null;
			startUpInfo.ClientEventName = pi.Name;
			startUpInfo.ClientEventsObject = GetClientEventsObject(context, objValue);
			return startUpInfo;
		}

		protected virtual object GetClientEventsObject(ITypeDescriptorContext context, object objValue) {
			return objValue;
		}

		/// <summary>
		/// A property matches only if its declared type equals the value's runtime type exactly and
		/// its current value is Equal to objValue. The first match in GetProperties order wins. For
		/// example, if the instance has a ClientSideEvents property currently holding objValue,
		/// that property is returned.
		/// </summary>
		private PropertyInfo FindPropertyInfo(ITypeDescriptorContext context, object objValue) {
			// Requires a non-null context and instance; there is no null check here.
			object instance = context.Instance;
			foreach (PropertyInfo pi in instance.GetType().GetProperties())
				if (pi.PropertyType == objValue.GetType() && objValue.Equals(pi.GetValue(instance, null)))
					return pi;
			return null;
		}
	}

	/// <summary>
	/// For a single handler, the object holding the events is the context instance that owns the
	/// handler property, not the handler value itself.
	/// </summary>
	public class ClientSideEventHandlerTypeEditorSelector : ClientSideEventsTypeEditorSelector {
		protected override object GetClientEventsObject(ITypeDescriptorContext context, object objValue) {
			return context.Instance;
		}
	}

	public class LookAndFeelTypeEditorSelector : TypeEditorSelectorBase {
		public override System.Type GetFrameType() {
			return typeof(Frames.LookAndFeelDesignerFrame);
		}

		public override string GetFrameCaption() {
			return DevExpress.Web.ASPxDataControls.Design.Helpers.DesignerItemsManager.LookAndFeelItemNavBarCaption;
		}
	}

	public class LookAndFeelStyleFilterCollectionTypeEditorSelector : TypeEditorSelectorBase {
		public override System.Type GetFrameType() {
			return typeof(Frames.LookAndFeelStyleFilterEditorFrame);
		}

		public override string GetFrameCaption() {
			return DevExpress.Web.ASPxDataControls.Design.Helpers.DesignerItemsManager.LookAndFeelStyleFiltersItemNavBarCaption;
		}
	}

	public class BarItemCollectionTypeEditorSelector : TypeEditorSelectorBase {
		public override System.Type GetFrameType() {
			return typeof(Frames.BarItemsCollectionEditorFrame);
		}

		public override string GetFrameCaption() {
			return DevExpress.Web.ASPxDataControls.Design.Helpers.DesignerItemsManager.BarItemsItemNavBarCaption;
		}
	}

	/// <summary>
	/// Both collection selectors below use the same CollectionEditorFrame and differ only in their
	/// navigation caption.
	/// </summary>
	public class EditorButtonCollectionTypeEditorSelector : TypeEditorSelectorBase {
		public override System.Type GetFrameType() {
			return typeof(Frames.CollectionEditorFrame);
		}

		public override string GetFrameCaption() {
			return DevExpress.Web.ASPxDataControls.Design.Helpers.DesignerItemsManager.ButtonsItemNavBarCaption;
		}
	}

	public class EditorListItemCollectionTypeEditorSelector : TypeEditorSelectorBase {
		public override System.Type GetFrameType() {
			return typeof(Frames.CollectionEditorFrame);
		}

		public override string GetFrameCaption() {
			return DevExpress.Web.ASPxDataControls.Design.Helpers.DesignerItemsManager.ListItemsItemNavBarCaption;
		}
	}
}
