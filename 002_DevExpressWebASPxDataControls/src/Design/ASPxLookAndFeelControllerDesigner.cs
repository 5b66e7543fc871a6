/*
 * Keeps a look-and-feel controller in step with the design surface by forwarding host events to
 * it. Changes to the controller, other than changes to AutoFormatName, set the changed flag.
 * PrepareGetDesignTimeHtml then calls OnChange once and clears the flag. Adding a control notifies
 * the controller, and so does toggling Visible on a control for which IsChildOf is true. The
 * designer also builds auto-preview control sets by creating every concrete AutoPreviewControlSet
 * subclass found in the assemblies that AssembliesLoadChecker returns.
 */
namespace DevExpress.Web.ASPxDataControls.Design {
	using System;
	using System.Collections;
	using System.Xml.Xsl;
	using System.Xml.XPath;
	using System.Reflection;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using DevExpress.Web.ASPxDataControls.Design.Helpers;
	using DevExpress.Web.ASPxDataControls.Internal.AutoFormat;

	public class ASPxLookAndFeelControllerDesigner : ASPxComponentDesigner, ISupportLookAndFeelFrame, IAutoPreviewSupport {
		private ASPxLookAndFeelController lookAndFeelController = null;
		/// <summary>
		/// Set by OnComponentChanged and consumed by PrepareGetDesignTimeHtml, so a burst of
		/// changes leads to a single OnChange call.
		/// </summary>
		private bool changed = false;

		public override void Initialize(IComponent component) {
			// The as cast leaves the field null for any other component type; OnComponentAdded and
			// OnComponentChangedEx test for null before using it.
			lookAndFeelController = component as ASPxLookAndFeelController;
			base.Initialize(component);
		}

		protected override void PrepareGetDesignTimeHtml() {
			// The existence check runs before every design-time render, while OnChange runs only
			// after a recorded change.
			lookAndFeelController.CheckLookAndFeelControllerExists();
			if (changed) {
				lookAndFeelController.OnChange();
				changed = false;
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing)
				lookAndFeelController.OnDispose();
			base.Dispose(disposing);
		}

		public override void OnComponentAdded(object sender, System.ComponentModel.Design.ComponentEventArgs e) {
			// The add is skipped when the controller is not sited, when the added component is the
			// controller itself, when the host is still loading, or when the component is not a
			// Control.
			if (lookAndFeelController != null && lookAndFeelController.Site != null && lookAndFeelController != e.Component
				&& !this.DesignerHost.Loading && e.Component is Control)
				lookAndFeelController.OnComponentAdded(e.Component as Control);
		}

		public override void OnComponentChangedEx(object sender, ComponentChangedEventArgs e) {
			if (Component != null && lookAndFeelController != null && 
				e.Component is Control && lookAndFeelController.IsChildOf(e.Component as Control) 
				&& e.Member != null && e.Member.Name == "Visible") {
				// The new value of Visible is cast to bool. True recreates the controller's effect
				// through OnCreate, and false releases it through OnDispose.
				if ((bool)e.NewValue)
					lookAndFeelController.OnCreate();
				else
					lookAndFeelController.OnDispose();
			}
		}
		
		public override void OnComponentChanged(object sender, ComponentChangedEventArgs e) {
			// A change with no member named counts as a change, but a change to AutoFormatName
			// alone does not set the flag.
			if (e.Component == lookAndFeelController)
				if (e.Member == null || e.Member.Name != "AutoFormatName")
					changed = true;
			base.OnComponentChanged(sender, e);
		}

#region ISupportLookAndFeelFrame Members
		public LookAndFeel GetLookAndFeel() {
			return lookAndFeelController.LookAndFeel;
		}
#endregion

		protected override string GetStartDesignerItemCaption() {
			return DevExpress.Web.ASPxDataControls.Design.Helpers.DesignerItemsManager.LookAndFeelItemNavBarCaption;
		}

		/// <summary>
		/// The controller has no client-events page in its designer.
		/// </summary>
		protected internal override bool HasClientEvents() {
			return false;
		}

		protected override void InitDesignerItems() {
			AddDesignerItem(DevExpress.Web.ASPxDataControls.Design.Helpers.DesignerItemsManager.CreateLookAndFeelDesignerItem());
			AddDesignerItem(DevExpress.Web.ASPxDataControls.Design.Helpers.DesignerItemsManager.CreateLookAndFeelElementsSettingsDesignerItem());
			AddDesignerItem(DevExpress.Web.ASPxDataControls.Design.Helpers.DesignerItemsManager.CreateLookAndFeelThemeItem());
			AddDesignerItem(DevExpress.Web.ASPxDataControls.Design.Helpers.DesignerItemsManager.CreateLookAndFeelControllerPathsDesignerItem());
		}

#region IAutoPreviewSupport Members

		/// <summary>
		/// The control sets are collected into an ArrayList and then copied into a typed array.
		/// </summary>
		public AutoPreviewControlSet[] GetControlSets() {
			ArrayList controlsSet = new ArrayList();
			CreateDesignerControlSets(controlsSet);
			return (AutoPreviewControlSet[])controlsSet.ToArray(typeof(AutoPreviewControlSet));
		}

		private void CreateDesignerControlSets(ArrayList al) {
			AssembliesLoadChecker assemblieChecker = new AssembliesLoadChecker();
			Assembly[] asmArr = assemblieChecker.GetUncheckedAssemblies();
			for (int i = 0; i < asmArr.Length; i++)
				CreateDesignerControlSets(al, asmArr[i]);
		}

		/// <summary>
		/// Activator.CreateInstance(Type) requires each concrete subclass to have a public
		/// parameterless constructor. Assembly.GetTypes throws ReflectionTypeLoadException if any
		/// type in the assembly cannot be loaded.
		/// </summary>
		private void CreateDesignerControlSets(ArrayList al, Assembly assembly) {
			Type[] types = assembly.GetTypes();
			Type parentType = typeof(AutoPreviewControlSet);
			for (int i = 0; i < types.Length; i++) {
				Type type = types[i];
				if (!type.IsAbstract && type.IsSubclassOf(parentType))
					al.Add(Activator.CreateInstance(type));
			}
		}

#endregion
	}
}
