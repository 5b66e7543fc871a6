/*
 * Pairs an object with the name of one of its properties, so that a template can be read or
 * written through TypeDescriptor by that name. Both accessors do nothing when the object is null
 * or has no property of that name.
 */
using System.ComponentModel;
using System.Resources;
using System.Reflection;
using System.Web.UI;

namespace DevExpress.Web.ASPxDataControls.Design {
    public class ASPxTemplateFrameItem {
        private object fObj = null;
        private string fPropertyName = "";

        public ASPxTemplateFrameItem(object obj, string propertyName) {
            fObj = obj;
            fPropertyName = propertyName;
        }

        public object Obj { get { return fObj; } }
        public string PropertyName { get { return fPropertyName; } }

        public ITemplate GetTemplate() {
            if (Obj != null) {
                PropertyDescriptorCollection descrs = TypeDescriptor.GetProperties(Obj);
                PropertyDescriptor descr = descrs[PropertyName];
                if (descr != null)
                    return descr.GetValue(Obj) as ITemplate;
            }
            return null;
        }

        public void SetTemplate(ITemplate template) {
            if (Obj != null) {
                PropertyDescriptorCollection descrs = TypeDescriptor.GetProperties(Obj);
                PropertyDescriptor descr = descrs[PropertyName];
                if (descr != null)
                    descr.SetValue(Obj, template);
            }
        }
    }
}
