/*
 * Design-time designer for ASPxLookAndFeelController that keeps the controller in step with the
 * design surface. Property edits on the controller set a pending flag, which is acted on the next
 * time design-time HTML is prepared. Additions of other controls and changes to the Visible
 * property of its ancestors are forwarded to the controller. The designer also supplies the editor
 * pages shown for the controller. It builds auto-preview control sets by instantiating, through
 * reflection, every concrete AutoPreviewControlSet subclass in the assemblies reported by an
 * AssembliesLoadChecker.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI;

using DevExpress.Web.ASPxDataControls.Design.Frames;
using DevExpress.Web.ASPxDataControls.Design.Helpers;
using DevExpress.Web.ASPxDataControls.Internal.AutoFormat;

namespace DevExpress.Web.ASPxDataControls.Design {
	public class ASPxLookAndFeelControllerDesigner : ASPxComponentDesigner, ISupportLookAndFeelFrame, IAutoPreviewSupport {
		/// <summary>
		/// Set in Initialize by a soft cast, so it stays null if the component is not an
		/// ASPxLookAndFeelController.
		/// </summary>
		private ASPxLookAndFeelController lookAndFeelController = null;
		/// <summary>
		/// Pending-change flag. OnComponentChanged raises it and PrepareGetDesignTimeHtml clears it
		/// after calling OnChange, so several edits between renders produce one OnChange call.
		/// </summary>
		private bool changed = false;

		public override void Initialize(IComponent component) {
			lookAndFeelController = component as ASPxLookAndFeelController;
			base.Initialize(component);
		}

		/// <summary>
		/// Runs before each design-time render. It checks that the controller exists, then applies
		/// any pending change exactly once.
		/// </summary>
		protected override void PrepareGetDesignTimeHtml() {
			lookAndFeelController.CheckLookAndFeelControllerExists();
			if (changed) {
				lookAndFeelController.OnChange();
				changed = false;
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing) lookAndFeelController.OnDispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Ignores the controller's own addition, controls added while the designer host is still
		/// loading the page, and any component that is not a Control.
		/// </summary>
		public override void OnComponentAdded(Object sender, ComponentEventArgs e) {
			if (lookAndFeelController != null && ((Control)lookAndFeelController).Site != null) {
				if (lookAndFeelController != e.Component) {
					IDesignerHost host = (IDesignerHost)((Control)lookAndFeelController).Site.GetService(typeof(IDesignerHost));
					if (!host.Loading && e.Component is Control) lookAndFeelController.OnComponentAdded(e.Component as Control);
				}
			}
		}

		/// <summary>
		/// Reacts only to the Visible member of a control the controller is a child of. Showing
		/// that ancestor calls OnCreate and hiding it calls OnDispose.
		/// </summary>
		public override void OnComponentChangedEx(Object sender, ComponentChangedEventArgs e) {
			if (Component != null && lookAndFeelController != null && e.Component is Control) {
				if (lookAndFeelController.IsChildOf(e.Component as Control)) {
					if (e.Member != null && e.Member.Name == "Visible") {
						if ((bool)e.NewValue) lookAndFeelController.OnCreate();
						else lookAndFeelController.OnDispose();
					}
				}
			}
		}

		/// <summary>
		/// Edits to AutoFormatName do not mark the controller as changed. Every other member change
		/// does, including a change event with no member.
		/// </summary>
		public override void OnComponentChanged(Object sender, ComponentChangedEventArgs e) {
			if (e.Component == lookAndFeelController) {
				if (e.Member == null || e.Member.Name != "AutoFormatName")
					changed = true;
			}
			base.OnComponentChanged(sender, e);
		}

		public LookAndFeel GetLookAndFeel() {
			return lookAndFeelController.LookAndFeel;
		}

		protected override string GetStartDesignerItemCaption() {
			return DesignerItemsManager.LookAndFeelItemNavBarCaption;
		}

		protected override bool HasClientEvents() { return false; }

		protected override void InitDesignerItems() {
			AddDesignerItem(DesignerItemsManager.CreateLookAndFeelDesignerItem());
			AddDesignerItem(DesignerItemsManager.CreateLookAndFeelElementsSettingsDesignerItem());
			AddDesignerItem(DesignerItemsManager.CreateLookAndFeelThemeItem());
			AddDesignerItem(DesignerItemsManager.CreateLookAndFeelControllerPathsDesignerItem());
		}

		#region IAutoPreviewSupport

		[CLSCompliant(false)]
		public AutoPreviewControlSet[] GetControlSets() {
			ArrayList controlSets = new ArrayList();
			CreateDesignerControlSets(controlSets);
			return controlSets.ToArray(typeof(AutoPreviewControlSet)) as AutoPreviewControlSet[];
		}

		private void CreateDesignerControlSets(ArrayList al) {
			AssembliesLoadChecker checker = new AssembliesLoadChecker();
			System.Reflection.Assembly[] uncheckedAssemblies = checker.GetUncheckedAssemblies();
			for (int i = 0; i < uncheckedAssemblies.Length; i++)
				CreateDesignerControlSets(al, uncheckedAssemblies[i]);
		}

		/// <summary>
		/// Each matching type is created through its public parameterless constructor. Abstract
		/// types are skipped, and so is AutoPreviewControlSet itself, since IsSubclassOf excludes
		/// the type itself.
		/// </summary>
		private void CreateDesignerControlSets(ArrayList al, System.Reflection.Assembly assembly) {
			Type[] types = assembly.GetTypes();
			Type baseType = typeof(AutoPreviewControlSet);
			for (int i = 0; i < types.Length; i++) {
				Type type = types[i];
				if (!type.IsAbstract && type.IsSubclassOf(baseType))
					al.Add(Activator.CreateInstance(type));
			}
		}

		#endregion
	}
}
