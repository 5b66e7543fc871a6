/*
 * Holds the state and flow shared by object and property serializers: the target object, a name
 * prefix for flattened properties, the kind of serialization, and whether missing values are reset
 * to defaults. Save writes only non-default values, and RestoreDefault runs only when resetting is
 * enabled. It also decides which properties of an object take part and in what order they are
 * restored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;

namespace DevExpress.Web.ASPxDataControls.Internal.Serializer {
    public abstract class SerializerBase {
        private object obj;
        private string parentPropertyName;
        private SerializerType serializerType;
        /// <summary>
        /// Defaults to true, so missing or default-valued properties are reset on restore unless a
        /// caller turns this off.
        /// </summary>
        private bool isNeedRestoreDefaultValue = true;

        public SerializerBase(object obj) {
            this.obj = obj;
        }

        #region Properties
        public string ParentPropertyName {
            get { return parentPropertyName; }
            set { parentPropertyName = value; }
        }
        public SerializerType SerializerType {
            get { return serializerType; }
            set { serializerType = value; }
        }
        public bool IsNeedRestoreDefaultValue {
            get { return isNeedRestoreDefaultValue; }
            set { isNeedRestoreDefaultValue = value; }
        }
        #endregion Properties

        #region methods
        public void Restore(SkinReader reader) {
            RestoreCore(reader);
        }
        /// <summary>
        /// Every reset passes through here, so with IsNeedRestoreDefaultValue off, missing values
        /// keep whatever the object already holds.
        /// </summary>
        public void RestoreDefault() {
            if(IsNeedRestoreDefaultValue)
                RestoreDefaultCore();
        }
        /// <summary>
        /// For a default value nothing is written, not even a start tag.
        /// </summary>
        public void Save(SkinWriter writer) {
            bool isDefault = IsDefaultValue();
            if(isDefault)
                return;

            SaveCore(writer);
        }
        public abstract void RestoreCore(SkinReader reader);
        public abstract void RestoreDefaultCore();
        public abstract bool IsDefaultValue();
        protected abstract void SaveCore(SkinWriter writer);
        #endregion methods

        #region protected
        protected object Obj {
            get { return obj; }
            set { obj = value; }
        }
        protected PropertyDescriptorCollection GetProperties() {
            return GetProperties(Obj);
        }
        /// <summary>
        /// Keeps only the descriptors that pass CanSerializeProperty, then sorts them with
        /// RestoreOrderComparer so that properties with a restore index come first, in index order.
        /// </summary>
        protected PropertyDescriptorCollection GetProperties(object obj) {
            PropertyDescriptorCollection pds = TypeDescriptor.GetProperties(obj);
            PropertyDescriptorCollection pds2 = new PropertyDescriptorCollection(null);
            for(int i = pds.Count - 1; i >= 0; i--) {
                if(CanSerializeProperty(pds[i])) {
                    pds2.Add(pds[i]);
                }
            }
            pds2 = pds2.Sort(new RestoreOrderComparer());
            return pds2;
        }
        /// <summary>
        /// A property-level visibility attribute overrides one on the property's type. Hidden
        /// always excludes. LayoutVisible is included for Regular and Layouts but not for Themes,
        /// and any other visibility is included. Without the attribute, Appearance properties are
        /// included for Themes, and otherwise only Layouts includes the property. So an
        /// unattributed Appearance property is kept for Themes and Layouts but dropped for Regular.
        /// The "ID" check is case-sensitive.
        /// </summary>
        protected bool CanSerializeProperty(PropertyDescriptor propertyDescriptor) {
            if(propertyDescriptor.DesignTimeOnly)
                return false;
            if(propertyDescriptor.SerializationVisibility == DesignerSerializationVisibility.Hidden) {
                return false;
            }
            if(String.Compare(propertyDescriptor.Name, "ID", false) == 0) {
                return false;
            }
            ASPxSerializationVisiblityAttribute classLevelAttr = TypeDescriptor.GetAttributes(propertyDescriptor.PropertyType)[typeof(ASPxSerializationVisiblityAttribute)] as ASPxSerializationVisiblityAttribute;
            ASPxSerializationVisiblityAttribute propertyLevelAttr = propertyDescriptor.Attributes[typeof(ASPxSerializationVisiblityAttribute)] as ASPxSerializationVisiblityAttribute;
            if(propertyLevelAttr != null) {
                classLevelAttr = propertyLevelAttr;
            }
            if(classLevelAttr != null) {
                ASPxSerializationVisiblity attributeVisibility = classLevelAttr.Visibility;
                if(attributeVisibility == ASPxSerializationVisiblity.Hidden)
                    return false; 
                if(attributeVisibility == ASPxSerializationVisiblity.LayoutVisible && SerializerType == SerializerType.Regular)
                    return true;
                if(attributeVisibility == ASPxSerializationVisiblity.LayoutVisible && SerializerType == SerializerType.Themes)
                    return false;
                return true;
            } else if(propertyDescriptor.Category == CategoryAttribute.Appearance.Category && SerializerType == SerializerType.Themes) {
                return true;
            }
            return SerializerType == SerializerType.Layouts;
        }            
        #endregion protected

        /// <summary>
        /// Attributed properties sort before unattributed ones, and among themselves by
        /// RestoreIndex: indexes 1 and 3 give -2, so index 1 is restored first. Two unattributed
        /// properties compare as equal.
        /// </summary>
        protected class RestoreOrderComparer : IComparer {
            #region IComparer Members
            public int Compare(object obj1, object obj2) {
                PropertyDescriptor pd1 = obj1 as PropertyDescriptor;
                PropertyDescriptor pd2 = obj2 as PropertyDescriptor;
                ASPxPropertyRestoreOrderAttribute attr1 = pd1.Attributes[typeof(ASPxPropertyRestoreOrderAttribute)] as ASPxPropertyRestoreOrderAttribute;
                ASPxPropertyRestoreOrderAttribute attr2 = pd2.Attributes[typeof(ASPxPropertyRestoreOrderAttribute)] as ASPxPropertyRestoreOrderAttribute;
                if(attr1 == null && attr2 == null)
                    return 0;
                if(attr1 != null && attr2 != null)
                    return attr1.RestoreIndex - attr2.RestoreIndex;
                if(attr1 == null)
                    return 1;
                return -1;
            }
            #endregion
        }        
    }
}
