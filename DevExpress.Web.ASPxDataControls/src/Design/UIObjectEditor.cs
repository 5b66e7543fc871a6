/*
 * Edits a property value in a modal ObjectEditor dialog shown through the Windows Forms editor
 * service. GetEditStyle and EditValue make the same context check, so the ellipsis button appears
 * only when an instance is being edited. In every other case the value comes back unchanged.
 */
using System;
using System.Web.UI.Design;
using System.Security.Cryptography;
using System.Web.UI;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.Web.ASPxDataControls.Design {
    public class UIObjectEditor : UITypeEditor {
        /// <summary>
        /// This field is reassigned on every EditValue call and is read only within that call.
        /// </summary>
        IWindowsFormsEditorService edSvc = null;

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object objValue) {
            if ((context != null) && (context.Instance != null) && (provider != null)) {
                edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                if (edSvc != null) {
                    try {
                        ObjectEditor objEditor = new ObjectEditor(objValue);
                        // Only an OK result takes the dialog's value. Cancelling, or any exception
                        // from the dialog, returns the original value.
                        if (edSvc.ShowDialog(objEditor) == DialogResult.OK) {
                            objValue = objEditor.EditValue;
                        }
                    }
                    catch {
                    }
                }
            }
            return objValue;
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
            if ((context != null) && (context.Instance != null)) {
                return UITypeEditorEditStyle.Modal;
            }
            return base.GetEditStyle(context);
        }
    }
}
