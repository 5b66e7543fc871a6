/*
 * Modal property-grid editor that opens a designer form for the value being edited. EditValue
 * picks a TypeEditorSelectorBase for the value's runtime type and keeps it, together with its
 * startup info, in fields. The private helpers then read those fields to choose the frame type and
 * caption, so they are valid only within that call. The value is edited in place, and the same
 * object is returned after the dialog closes.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;

using DevExpress.Web.ASPxDataControls.Design.Helpers;

namespace DevExpress.Web.ASPxDataControls.Design {
	public class ASPxTypeEditor : UITypeEditor {
		private TypeEditorSelectorBase selector = null;
		private StartUpInfoBase startUpInfo = null;

		public ASPxTypeEditor() { }

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object objValue) {
			IWindowsFormsEditorService edSvc = null;
			ISelectionService selSvc = null;
			if (provider != null) {
				edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				selSvc = (ISelectionService)provider.GetService(typeof(ISelectionService));
			}
			// Editing is refused when more than one component is selected, and a null value is
			// left untouched.
			if (selSvc.SelectionCount > 1) return null;
			if (objValue == null) return null;
			selector = CreateEditorSelector(objValue);
			startUpInfo = selector.CreateStartUpInfo(context, objValue);
			// The primary selection is passed as the component that owns the edited value.
			return EditObject(edSvc, objValue, selSvc.PrimarySelection);
		}

		/// <summary>
		/// The modal dialog style applies only when the grid has an instance to edit. Otherwise the
		/// base style is used.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
			if (context != null && context.Instance != null) {
				return UITypeEditorEditStyle.Modal;
			}
			return base.GetEditStyle(context);
		}

		protected virtual TypeEditorSelectorBase CreateEditorSelector(object objValue) {
			return TypeEditorSelectorBase.CreateTypeEditorSelector(objValue);
		}

		private object EditObject(IWindowsFormsEditorService edSvc, object objValue, object objComponent) {
			Form editorForm;
			Type frameType = GetFrameTypeByEditingValueType(objValue);
			// A popup form built around the selector's frame type is used when a designer form is
			// already running, and always for style filter collections. Otherwise the full
			// designer form is opened.
			if (WebControlDesignerForm.IsRuning || objValue is LookAndFeelStyleFilterCollection) {
				editorForm = new WebControlPopupDesignerForm(frameType);
				CustomizePopupEditorForm(editorForm as WebControlPopupDesignerForm, objComponent, objValue);
			}
			else {
				editorForm = new WebControlDesignerForm();
				CustomizeEditorForm(editorForm as WebControlDesignerForm, objComponent, objValue);
			}
			// Without a Windows Forms editor service the form is shown as a plain dialog. The form
			// is disposed right after it closes.
			if(edSvc == null)
				editorForm.ShowDialog();
			else
				edSvc.ShowDialog(editorForm);
			editorForm.Dispose();
			return objValue;
		}

		private void CustomizePopupEditorForm(WebControlPopupDesignerForm editorForm, object instance, object objValue) {
			editorForm.EditingComponent = instance;
			editorForm.EditingValue = objValue;
			editorForm.Frame.StartUpInfo = startUpInfo;
			editorForm.CaptionForm = GetNavBarCaptionNameByEditingValueType(objValue);
			editorForm.InitFrame();
		}

		private void CustomizeEditorForm(WebControlDesignerForm editorForm, object instance, object objValue) {
			string navBarCaptionName = GetNavBarCaptionNameByEditingValueType(objValue);
			editorForm.StartUpInfo = startUpInfo;
			editorForm.InitEditingObject(instance, navBarCaptionName);
		}

		/// <summary>
		/// The caption comes from the selector stored by EditValue; the argument plays no part.
		/// </summary>
		private string GetNavBarCaptionNameByEditingValueType(object objValue) {
			return selector.GetFrameCaption();
		}

		private Type GetFrameTypeByEditingValueType(object objValue) {
			return selector.GetFrameType();
		}
	}
}
