/*
 * Supplies design-time behavior for the web controls. ASPxControlDesigner answers the
 * look-and-feel, styles, client-events and auto-preview queries by handing back the designed
 * control, and it fills the designer form's item list, which ASPxButtonDesigner extends. The type
 * converters drive property-grid drop-downs. Data source names are gathered from the design
 * container, data field names are asked of the control's designer, and each list is sorted before
 * it is returned.
 */
namespace DevExpress.Web.ASPxDataControls.Design {
	using System;
	using System.Data;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Runtime.InteropServices;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.Design;
	using System.Design;
	using System.Reflection;
	using System.Collections;

	using DevExpress.Web;
	using DevExpress.Web.ASPxDataControls;

	using DevExpress.Web.ASPxDataControls.Design.Helpers;
	using DevExpress.Web.ASPxDataControls.Design.WinControls;

	public class ASPxControlDesigner : ASPxControlDesignerBase, 
		ISupportLookAndFeelFrame, ISupportStylesFrame, ISupportClientEventsEditorFrame, IAutoPreviewSupport {
		
		#region ILookAndFeelFrameFrame Members

		/// <summary>
		/// Casts the designed control to ILookAndFeelOwner and returns that owner's look and feel.
		/// </summary>
		public virtual LookAndFeel GetLookAndFeel() { 
			ILookAndFeelOwner lfo = baseControl as ILookAndFeelOwner;
			return lfo.GetLookAndFeel();
		}
		#endregion

		#region IAutoPreviewSupport
		/// <summary>
		/// Wraps the designed control alone in one custom-control set, so auto preview shows just
		/// this control.
		/// </summary>
		public virtual AutoPreviewControlSet[] GetControlSets() { 
			AutoPreviewCustomWebControls cSet;
			cSet = new AutoPreviewCustomWebControls();
			cSet.AddControl(baseControl);
			return new AutoPreviewControlSet[]{ cSet };
		}
		#endregion

		#region IStyleFrame
		/// <summary>
		/// No named styles by default; the style editor works on the object from
		/// GetStyleOwnerObject instead.
		/// </summary>
		public virtual string[] GetStyles() { 
			string[] styles = new string[0];
			return styles;
		}
		
		public virtual object GetStyleOwnerObject() { 
			return baseControl;
		}
		#endregion

		#region IClientSideEventsEditorFrame
		/// <summary>
		/// Null means there is no client-events owner here; ASPxButtonDesigner overrides it to
		/// return the button's ClientSideEvents.
		/// </summary>
		public virtual ClientSideEvents GetClientEventsOwnerObject() { 
			return null;
		}
		#endregion

		#region init
		protected override string GetStartDesignerItemCaption() { 
			return DesignerItemsManager.LookAndFeelItemNavBarCaption;
		}

		/// <summary>
		/// Called from the DesignerItems getter when the list is first built, and the order of the
		/// adds is the order of the items. The client-side events item comes first, and only when
		/// HasClientEvents is true. Adding an item whose caption is already present replaces the
		/// older item and moves it to the end.
		/// </summary>
		protected override void InitDesignerItems() { 
			if(HasClientEvents()) 
				AddDesignerItem(DesignerItemsManager.CreateClientSideEventsDesignerItem()); 
			AddDesignerItem(DesignerItemsManager.CreateLookAndFeelDesignerItem());
			AddDesignerItem(DesignerItemsManager.CreateLookAndFeelElementsSettingsDesignerItem());
			AddDesignerItem(DesignerItemsManager.CreateStylesDesignerItem());
			AddDesignerItem(DesignerItemsManager.CreateAutoFormatDesignerItem());
		}
		#endregion
	}


	public class ASPxButtonDesigner : ASPxControlDesigner {
		private ASPxButton button = null;

		/// <summary>
		/// The typed reference is stored before base initialization so GetClientEventsOwnerObject
		/// has a button to read from.
		/// </summary>
		public override void Initialize(IComponent component) { 
			button = (ASPxButton)component;
			base.Initialize(component);
		}

		/// <summary>
		/// The button designer opens on the client-side events page rather than on look and feel.
		/// </summary>
		protected override string GetStartDesignerItemCaption() { 
			return DesignerItemsManager.ClientSideEventsItemNavBarCaption;
		}

		public override ClientSideEvents GetClientEventsOwnerObject() { 
			return button.ClientSideEvents;
		}

		/// <summary>
		/// Keeps the base items and appends the button's general settings item last.
		/// </summary>
		protected override void InitDesignerItems() { 
			base.InitDesignerItems();
			AddDesignerItem(DesignerItemsManager.CreateASPxButtonGeneralSettingsDesignerItem());
		}
	}

	public class ASPxDataSourceConverter : TypeConverter {
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
			if(sourceType == typeof(string))
				return true;
			return false;
		}

		/// <summary>
		/// The trimmed text is only compared with "(None)". Any other text, when a context is
		/// present, is returned as the original untrimmed string. "(None)" or a missing context
		/// gives null, so " (None) " becomes null.
		/// </summary>
		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value) {
			if(value is string) {
				string s = ((string)value).Trim();
				if(!string.Equals(s, "(None)") && context != null)
					return value;
				return null;
			}
			return base.ConvertFrom(context, culture, value);
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, 
			object value, Type destinationType) {
			// Null is shown as "(None)", the inverse of ConvertFrom; any other value is returned
			// as is.
			if(destinationType == typeof(string)) {
				if(value != null) 
					return value;
				return "(None)";
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context) {
			return true;
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) {
			return false;
		}

		/// <summary>
		/// Builds the drop-down with a null entry first, then the site name of each container
		/// component that passes IsValidDataSourceType and is not a COM object. A component is also
		/// skipped when its Modifiers value, masked with 0xf000, equals 0x5000; one with no
		/// Modifiers property passes that test. Components without a site or site name are left
		/// out. Sorting keeps null at the front, because the default comparer orders null below any
		/// string. A null context yields a collection over null.
		/// </summary>
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
			object[] dataSourceNames = null;

			if(context != null) {
				ArrayList list = new ArrayList();
				list.Add(null);
				if(context.Container != null) {
					foreach(object obj in context.Container.Components) {
						IComponent component = obj as IComponent;
						if(IsValidDataSourceType(context, component) && !Marshal.IsComObject(component)) {
							PropertyDescriptor descriptor = TypeDescriptor.GetProperties(component)["Modifiers"];
							if((descriptor == null) || ((((int)descriptor.GetValue(component)) & 0xf000) != 0x5000)) {
								ISite site = component.Site;
								if((site != null) && (site.Name != null))
									list.Add(site.Name);
							}
						}			
					}
				}
				dataSourceNames = list.ToArray();
				Array.Sort(dataSourceNames);
			}

			return new StandardValuesCollection(dataSourceNames);
		}

		/// <summary>
		/// Rejects everything, so this base list holds only the null entry; subclasses supply the
		/// real test.
		/// </summary>
		protected virtual bool IsValidDataSourceType(ITypeDescriptorContext context, object value) { 
			return false;
		}
	}
	
	public class ASPxDataMemberConverter : DataMemberConverter {
	}

	public class ASPxDataFieldConverter : TypeConverter {
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
			if(sourceType == typeof(string))
				return true;
			return false;
		}

		/// <summary>
		/// Null becomes an empty string, a string passes through, and any other type raises the
		/// standard conversion exception.
		/// </summary>
		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value) {
			if(value == null) 
				return string.Empty;
			if (value is string)
				return value;
			throw base.GetConvertFromException(value);
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context) {
			return true;
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) {
			return false;
		}

		/// <summary>
		/// Returns the control being edited by default; subclasses can point to another control
		/// whose designer knows the fields.
		/// </summary>
		protected virtual Control GetFieldNameProvider(ITypeDescriptorContext context) { 
			return context.Instance as Control;
		}

		/// <summary>
		/// Asks the provider control's designer for its field names if it implements
		/// IFieldNameProvider; otherwise the list is empty. The names are sorted. Without a context
		/// the collection is built over null.
		/// </summary>
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
			object[] fieldNames = null;

			if(context != null) { 
				Control control = GetFieldNameProvider(context);
				if(control != null) { 
					IFieldNameProvider fieldNameProvider = DesignUtils.GetControlDesigner(control) as IFieldNameProvider;
					if(fieldNameProvider != null)
						fieldNames = fieldNameProvider.GetFieldNameArray();
				}
				if(fieldNames == null)
					fieldNames = new object[0]; ;
				Array.Sort(fieldNames);
			}

			return new StandardValuesCollection(fieldNames);
		}
	}


	public class ASPxDataControllerDataSourceConverter : ASPxDataSourceConverter {
		/// <summary>
		/// Defers the check to ASPxDataController, so only components it accepts appear as data
		/// source choices.
		/// </summary>
		protected override bool IsValidDataSourceType(ITypeDescriptorContext context, object value) { 
			return ASPxDataController.IsValidDataSourceType(value);
		}
	}

	public class ASPxDataControllerDataMemberConverter : ASPxDataMemberConverter {
	}
}
