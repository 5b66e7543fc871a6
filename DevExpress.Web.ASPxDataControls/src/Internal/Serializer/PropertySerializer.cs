/*
 * Serializes the individual properties of an object into a skin, choosing a strategy for each
 * property descriptor. A factory picks collection, array, flattened nested, string-convertible,
 * nested-element or null handling. String values go to attributes, or to child elements for inner
 * properties. Nested objects get their own element or are flattened into the parent under a name
 * prefix, and collections become one child element per item. Restore mirrors save: a property
 * missing from the skin is reset through RestoreDefault.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;
using System.Xml;

namespace DevExpress.Web.ASPxDataControls.Internal.Serializer {
    #region Base
    public abstract class PropertySerializerBase : SerializerBase {
        private PropertyDescriptor propertyDescriptor;

        public PropertySerializerBase(object obj, PropertyDescriptor propertyDescriptor) : base(obj) {
            this.propertyDescriptor = propertyDescriptor;
        }

        #region Factory
        /// <summary>
        /// The checks run in a fixed order, so a descriptor that matches several of them gets the
        /// first match. A property that is not string-convertible and is hidden in the designer
        /// gets NullPropertySerializer.
        /// </summary>
        public static PropertySerializerBase CreatePropertySerializer(object obj, PropertyDescriptor propertyDescriptor) {
            if(SerializerHelper.IsCollection(propertyDescriptor))
                return new CollectionPropertySerializer(obj, propertyDescriptor);
            if(SerializerHelper.IsArray(propertyDescriptor))
                return new ArrayStringConvertablePropertySerializer(obj, propertyDescriptor);
            if(SerializerHelper.IsContentDesignerVisible(propertyDescriptor))
                return new LazyPropertySerializer(obj, propertyDescriptor);
            if(SerializerHelper.IsStringConvertable(propertyDescriptor)) {
                return new StringConvertablePropertySerializer(obj, propertyDescriptor);
            }
            else {
                if(!SerializerHelper.IsHiddenDesignerVisible(propertyDescriptor))
                    return new InnerObjectPropertySerializer(obj, propertyDescriptor);
                return new NullPropertySerializer(obj, propertyDescriptor);
            }
        }
        #endregion Factory

        /// <summary>
        /// Uses the descriptor's ShouldSerializeValue, so a property counts as default whenever the
        /// component model would not persist it.
        /// </summary>
        public override bool IsDefaultValue() {
            return !PropertyDescriptor.ShouldSerializeValue(Obj);
        }
        public override void RestoreDefaultCore() {
        }

        protected PropertyDescriptor PropertyDescriptor {
            get { return propertyDescriptor; }
        }
    }
    public class StringConvertablePropertySerializer : PropertySerializerBase {
        public StringConvertablePropertySerializer(object obj, PropertyDescriptor propertyDescriptor)
            : base(obj, propertyDescriptor) {
        }

        #region methods
        public override bool IsDefaultValue() {
            object val = SerializerHelper.GetPropertyValue(PropertyDescriptor, Obj);
            return IsDefaultValue(val);
        }

        /// <summary>
        /// A property without DefaultValueAttribute is never default and is always written. A null
        /// default matches only a null value. Otherwise the string forms are compared:
        /// DefaultValue((byte)2) and a current value of 2 both become "2", so the value counts as
        /// default.
        /// </summary>
        public bool IsDefaultValue(object val) {
            object propertyValue = SerializerHelper.GetPropertyValue(PropertyDescriptor, Obj);
            DefaultValueAttribute attr = PropertyDescriptor.Attributes[typeof(DefaultValueAttribute)] as DefaultValueAttribute;
            if(attr == null)
                return false;
            if(attr.Value == null) {
                if(val != null)
                    return false;
                return true;
            }
            return GetStringByValue(attr.Value) == GetStringByValue(val);
        }
        /// <summary>
        /// The name includes the parent prefix, so property "Q" of a flattened "P" is read as
        /// "P-Q". Inner properties are read from a child element and all others from an attribute.
        /// </summary>
        public override void RestoreCore(SkinReader reader) {
            string name = ParentPropertyName + PropertyDescriptor.Name;
            if(SerializerHelper.IsInner(PropertyDescriptor)) {
                RestorePropertyFromElement(reader, name);
            } else {
                RestorePropertyFromAttribute(reader, name);
            }
        }
        public override void RestoreDefaultCore() {
            object defaultValue = null;
            if(GetPropertyDefaultValue(ref defaultValue)) {
                SerializerHelper.SetPropertyValue(PropertyDescriptor, Obj, defaultValue);
            }
        }

        /// <summary>
        /// Returns true only when a non-null default exists and its string form differs from the
        /// current value. RestoreDefaultCore therefore skips the setter when the property already
        /// holds its default.
        /// </summary>
        protected virtual bool GetPropertyDefaultValue(ref object defaultValue) {
            if(!SerializerHelper.IsPropertyHasDefaultValue(PropertyDescriptor))
                return false;
            defaultValue = SerializerHelper.GetPropertyDefaultValue(PropertyDescriptor);
            if(defaultValue == null)
                return false;
            object propertyValue = SerializerHelper.GetPropertyValue(PropertyDescriptor, Obj);
            return !SerializerHelper.GetStringByValue(defaultValue).Equals(SerializerHelper.GetStringByValue(propertyValue));
        }

        /// <summary>
        /// Writes under the same prefixed name that RestoreCore reads, so saved and restored names
        /// match.
        /// </summary>
        protected override void SaveCore(SkinWriter writer) {
            string name = ParentPropertyName + PropertyDescriptor.Name;
            if(SerializerHelper.IsInner(PropertyDescriptor)) {
                writer.WritePropertyAsElement(name);
                writer.WriteString(GetPropertyStringValue());
                writer.WriteEndElement();
            } else {
                writer.WritePropertyAsAttribute(name, GetPropertyStringValue());
            }
        }
        /// <summary>
        /// A null value is written as an empty string.
        /// </summary>
        protected virtual string GetPropertyStringValue() {
            object value = SerializerHelper.GetPropertyValue(PropertyDescriptor, Obj);
            if(value == null)
                return "";
            return GetStringByValue(value);
        }
        protected virtual string GetStringByValue(object value) {
            return SerializerHelper.GetStringByValue(PropertyDescriptor, value);
        }
        protected string GetAttributeValue(SkinReader reader, string propertyName) {
            return reader.GetAttributePropertyValue(propertyName);
        }
        protected virtual object GetPropertyValue(SkinReader reader, string propertyName) {
            return GetValueByString(GetAttributeValue(reader, propertyName), PropertyDescriptor.PropertyType);
        }
        protected virtual object GetValueByString(string value, Type destType) {
            return SerializerHelper.GetValueByString(PropertyDescriptor, value, destType);
        }

        /// <summary>
        /// If the attribute is present and its value equals the default, the assignment is skipped
        /// unless IsNeedRestoreDefaultValue is set. If the attribute is absent, RestoreDefault
        /// runs, and that also does nothing when the flag is false.
        /// </summary>
        private void RestorePropertyFromAttribute(SkinReader reader, string elementName) {
            if(reader.IsAttributePropertyFound(elementName)) {
                string attrName = elementName;
                object value = GetPropertyValue(reader, attrName);
                if(IsDefaultValue(value) && !IsNeedRestoreDefaultValue)
                    return;
                SerializerHelper.SetPropertyValue(PropertyDescriptor, Obj, value);
            }
            else
                RestoreDefault();
        }
        /// <summary>
        /// The element is closed before the value is set, which returns the reader to the parent.
        /// Unlike the attribute path, this path assigns the value even when it equals the default.
        /// </summary>
        private void RestorePropertyFromElement(SkinReader reader, string elementName) {
            if(reader.BeginElementPropertyRestore(elementName)) {
                string propertyValue = reader.GetElementValue();
                object value = GetValueByString(propertyValue, PropertyDescriptor.PropertyType);
                reader.EndElementPropertyRestore();
                SerializerHelper.SetPropertyValue(PropertyDescriptor, Obj, value);
            } else
                RestoreDefault();
        }
        #endregion methods
    }
    /// <summary>
    /// Stores an array property as one comma-separated attribute: items 1, 2 and 3 become "1,2,3"
    /// and are split on commas back into an array of the element type. An empty array counts as
    /// default and is not written, and a missing attribute then restores an empty array.
    /// </summary>
    public class ArrayStringConvertablePropertySerializer: StringConvertablePropertySerializer {
        public ArrayStringConvertablePropertySerializer(object obj, PropertyDescriptor propertyDescriptor) : base(obj, propertyDescriptor) {
        }
        protected override object GetPropertyValue(SkinReader reader, string propertyName) {
            string strValues = GetAttributeValue(reader, propertyName);
            return GetArrayByStr(strValues);
        }
        public override bool IsDefaultValue() {
            return GetPropertyArray().Length == 0;
        }
        public override void RestoreDefaultCore() {
            Array defaultValue = Array.CreateInstance(GetElementType(), 0);
            SerializerHelper.SetPropertyValue(PropertyDescriptor, Obj, defaultValue);
        }

        protected override string GetPropertyStringValue() {
            Array propertyArray = GetPropertyArray();
            string sep = "";
            string value = "";
            foreach(object item in propertyArray) {
                value += sep + GetStringByValue(item);
                sep = ",";
            }
            return value;
        }
        /// <summary>
        /// Items are converted without the property descriptor, because that descriptor describes
        /// the whole array rather than a single item.
        /// </summary>
        protected override string GetStringByValue(object value) {
            return SerializerHelper.GetStringByValue(value);
        }

        /// <summary>
        /// Items are collected in an ArrayList because the count is known only after splitting.
        /// They are then copied into an array of the element type.
        /// </summary>
        private Array GetArrayByStr(string strValues) {
            string[] strItems = strValues.Split(',');
            ArrayList items = new ArrayList();
            foreach(string strItem in strItems) {
                object item = GetValueByString(strItem, PropertyDescriptor.PropertyType.GetElementType());
                items.Add(item);
            }
            Array res = Array.CreateInstance(GetElementType(), items.Count);
            items.ToArray(GetElementType()).CopyTo(res, 0);
            return res;
        }
        protected override object GetValueByString(string value, Type destType) {
            return SerializerHelper.GetValueByString(value, destType);
        }
        private Type GetElementType() {
            return PropertyDescriptor.PropertyType.GetElementType();
        }
        private Array GetPropertyArray() {
            return PropertyDescriptor.GetValue(Obj) as Array;
        }

    }
    /// <summary>
    /// Handles a property whose value has properties of its own. It counts as default when that
    /// value is null or all of its serializable properties are default. Resetting defaults resets
    /// those nested properties rather than replacing the object.
    /// </summary>
    public abstract class ObjectPropertySerializer : PropertySerializerBase {
        public ObjectPropertySerializer(object obj, PropertyDescriptor propertyDescriptor)
            : base(obj, propertyDescriptor) {
        }

        #region methods
        public override bool IsDefaultValue() {
            object propertyValue = GetInnerObject();
            if(propertyValue != null) {
                ObjectSerializer saver = new ObjectSerializer(propertyValue);
                saver.SerializerType = SerializerType;
                return saver.IsDefaultValue();
            }
            return true;
        }
        public override void RestoreDefaultCore() {
            object propertyValue = GetInnerObject();
            if(propertyValue != null) {
                ObjectSerializer restorer = new ObjectSerializer(propertyValue);
                restorer.RestoreDefault();
            }
        }

        protected object GetInnerObject() {
            return SerializerHelper.GetPropertyValue(PropertyDescriptor, Obj);
        }
        #endregion methods
    }
    /// <summary>
    /// Writes the nested object as a child element named after the property (no parent prefix),
    /// with its properties inside. Restore reuses the existing instance: a null value is left
    /// alone, a present element restores its properties, and a missing element resets them to their
    /// defaults.
    /// </summary>
    public class InnerObjectPropertySerializer : ObjectPropertySerializer {
        public InnerObjectPropertySerializer(object obj, PropertyDescriptor propertyDescriptor) : base(obj, propertyDescriptor) {
        }

        public override void RestoreCore(SkinReader reader) {
            string name = PropertyDescriptor.Name;
            object propertyValue = SerializerHelper.GetPropertyValue(PropertyDescriptor, Obj);
            if(propertyValue == null)
                return;
            ObjectSerializer restorer = new ObjectSerializer(propertyValue);
            restorer.SerializerType = SerializerType;
            restorer.IsNeedRestoreDefaultValue = IsNeedRestoreDefaultValue;
            if(reader.BeginElementPropertyRestore(name)) {
                restorer.RestoreProperties(reader);
                reader.EndElementPropertyRestore();
            } else
                restorer.RestoreDefault();
        }
        protected override void SaveCore(SkinWriter writer) {
            writer.WritePropertyAsElement(PropertyDescriptor.Name);
            object propertyValue = GetInnerObject();
            if(propertyValue != null) {
                ObjectSerializer saver = new ObjectSerializer(propertyValue);
                saver.SaveProperties(writer);
            }
            writer.WriteEndElement();
        }
    }
    /// <summary>
    /// Stores a list property as a child element that holds one element per item, each named after
    /// the item's type.
    /// </summary>
    public class CollectionPropertySerializer : PropertySerializerBase {
        public CollectionPropertySerializer(object obj, PropertyDescriptor propertyDescriptor) : base(obj, propertyDescriptor) {
        }
        /// <summary>
        /// An empty collection is default and is not written. Restore then finds no element and
        /// leaves the cleared list empty.
        /// </summary>
        public override bool IsDefaultValue() {
            ICollection collection = SerializerHelper.GetPropertyValue(PropertyDescriptor, Obj) as ICollection;
            return collection.Count == 0;
        }

        /// <summary>
        /// The list is cleared first, so restored items replace existing ones instead of being
        /// appended. Each child node is selected before its item is read and unselected afterwards,
        /// which returns the reader to the collection element for the next item.
        /// </summary>
        public override void RestoreCore(SkinReader reader) {
            object collection = SerializerHelper.GetPropertyValue(PropertyDescriptor, Obj);
            (collection as IList).Clear();
            if(reader.BeginElementPropertyRestore(PropertyDescriptor.Name)) {
                XmlNodeList itemNodes = reader.GetChildNodes();
                for(int i = 0; i < itemNodes.Count; i++) {
                    reader.SelectChildNode(i);
                    object obj = RestoreObject(reader, itemNodes[i].Name);
                    reader.UnSelectChildNode();
                    AddToCollection(collection, obj);
                }
                reader.EndElementPropertyRestore();
            }
        }
        public override void RestoreDefaultCore() {
            IList collection = SerializerHelper.GetPropertyValue(PropertyDescriptor, Obj) as IList;
            collection.Clear();
        }

        /// <summary>
        /// The element name is mapped to a full type name and resolved. If that fails, the reader's
        /// own element-to-type mapping is tried. A new instance is then read by a string or object
        /// serializer, and for string-convertible types the converted value replaces that instance.
        /// </summary>
        protected object RestoreObject(SkinReader reader, string elementName) {
            Type objectType = null;
            string name = reader.GetFullTypeNameByElementName(elementName);
            objectType = SerializerHelper.GetType(name);
            if(objectType == null)
                objectType = reader.GetTypeByElementName(elementName);
            object res = SerializerHelper.CreateObject(objectType);
            ObjectSerializerBase restorer = ObjectSerializer.CreateObjectSaver(res, objectType);
            restorer.SerializerType = SerializerType;
            restorer.IsNeedRestoreDefaultValue = IsNeedRestoreDefaultValue;
            res = restorer.RestoreObject(reader);
            return res;
        }
        protected void AddToCollection(object collection, object item) {
            (collection as IList).Add(item);
        }

        /// <summary>
        /// Both item serializers always report non-default, so every item is written and the item
        /// count is preserved.
        /// </summary>
        protected override void SaveCore(SkinWriter writer) {
            ICollection collection = SerializerHelper.GetPropertyValue(PropertyDescriptor, Obj) as ICollection;
            writer.WritePropertyAsElement(PropertyDescriptor.Name);
            foreach(object item in collection) {
                SaveCollectionItem(writer, item);
            }
            writer.WriteEndElement();
        }
        private void SaveCollectionItem(SkinWriter writer, object item) {
            if(SerializerHelper.IsStringConvertable(item.GetType())) {
                ObjectSerializerBase saver = new StringObjectSerializer(item);
                saver.Save(writer);
            } else
                new CollectionItemSerializer(item).Save(writer);
        }
    }
    /// <summary>
    /// Flattens a nested object into the parent element instead of a child element. The value's
    /// properties are written under the property name plus a dash, so property "Q" of "P" becomes
    /// "P-Q". Nothing is written when the value is null, and restore reads the prefixed names from
    /// the current element.
    /// </summary>
    public class LazyPropertySerializer: ObjectPropertySerializer {
        public LazyPropertySerializer(object obj, PropertyDescriptor propertyDescriptor): base(obj, propertyDescriptor) {}

        public override void RestoreCore(SkinReader reader) {
            string name = PropertyDescriptor.Name;
            object propertyValue = SerializerHelper.GetPropertyValue(PropertyDescriptor, Obj);
            ObjectSerializer restorer = new ObjectSerializer(propertyValue);
            restorer.ParentPropertyName = name + "-";
            restorer.RestoreProperties(reader);
        }
        public override void RestoreDefaultCore() {
            object propertyValue = SerializerHelper.GetPropertyValue(PropertyDescriptor, Obj);
            ObjectSerializer restorer = new ObjectSerializer(propertyValue);
            restorer.RestoreDefault();
        }        
        protected override void SaveCore(SkinWriter writer) {
            object propertyValue = SerializerHelper.GetPropertyValue(PropertyDescriptor, Obj);
            if(propertyValue != null) {
                ObjectSerializer saver = new ObjectSerializer(propertyValue);
                saver.ParentPropertyName = PropertyDescriptor.Name + "-";
                saver.SaveProperties(writer);
            }
        }
    }
    #endregion Base
}
