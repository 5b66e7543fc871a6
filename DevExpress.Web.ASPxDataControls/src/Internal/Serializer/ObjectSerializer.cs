/*
 * Turns a whole object into a skin element and back by handing each of its serializable properties
 * to a property serializer made for that descriptor. Saving writes a root element named after the
 * object's type, adds a "skinid" attribute when an id is given, and writes the properties only if
 * at least one of them is non-default. Restoring can first look up the element by type name and
 * skin id. Collection items skip that lookup and read their properties at the reader's current
 * node. String-convertible values use a variant that keeps the value as element text instead of
 * properties.
 */
using System;
using System.ComponentModel;

namespace DevExpress.Web.ASPxDataControls.Internal.Serializer {
    public abstract class ObjectSerializerBase: SerializerBase {
        public ObjectSerializerBase(object obj): base(obj) { }
        public override void RestoreCore(SkinReader reader) {
            Restore(reader, "");
        }
        /// <summary>
        /// Returns Obj after restoring it. Callers must use the returned value, because an override
        /// such as StringObjectSerializer.Restore replaces Obj with a new value.
        /// </summary>
        public virtual object RestoreObject(SkinReader reader) {
            RestoreCore(reader);
            return Obj;
        }
        public abstract void Restore(SkinReader reader, string id);
        public void Save(SkinWriter writer, string id) {
            SaveCore(writer, id);
        }
        protected override void SaveCore(SkinWriter writer) {
            SaveCore(writer, "");
        }
        protected abstract void SaveCore(SkinWriter writer, string id);
        /// <summary>
        /// String-convertible types are stored as text and everything else as a property tree. This
        /// path uses the one-argument StringObjectSerializer constructor, so objectType stays
        /// unset.
        /// </summary>
        protected static ObjectSerializerBase CreateObjectSerializer(object obj) {
            if(SerializerHelper.IsStringConvertable(obj.GetType()))
                return new StringObjectSerializer(obj);
            return new ObjectSerializer(obj);
        }
        protected string GetTypeName() {
            return Obj.GetType().Name;
        }
    }

    public class ObjectSerializer: ObjectSerializerBase {
        public ObjectSerializer(object obj): base(obj) {            
        }
        /// <summary>
        /// Unlike CreateObjectSerializer, this passes the declared type on, so
        /// StringObjectSerializer can convert the element text back to that type. Collection
        /// restoring calls it with the type resolved from the element name.
        /// </summary>
        public static ObjectSerializer CreateObjectSaver(object obj, Type objectType) {
            if(SerializerHelper.IsStringConvertable(objectType))
                return new StringObjectSerializer(obj, objectType);
            return new ObjectSerializer(obj);
        }

        /// <summary>
        /// Each property serializer goes through SerializerBase.Save, which skips default values,
        /// so only changed properties reach the writer.
        /// </summary>
        public void SaveProperties(SkinWriter writer) {
            PropertyDescriptorCollection pds = GetProperties(Obj);            
            foreach(PropertyDescriptor pd in pds) {
                PropertySerializerBase saver = PropertySerializerBase.CreatePropertySerializer(Obj, pd);
                saver.ParentPropertyName = ParentPropertyName;
                saver.SerializerType = SerializerType;
                saver.Save(writer);
            }
        }      
        /// <summary>
        /// The object counts as default only when every serializable property reports default. The
        /// first non-default property ends the scan.
        /// </summary>
        public override bool IsDefaultValue() {
            PropertyDescriptorCollection pds = GetProperties(Obj);            
            foreach(PropertyDescriptor pd in pds) {
                PropertySerializerBase saver = PropertySerializerBase.CreatePropertySerializer(Obj, pd);
                saver.SerializerType = SerializerType;
                if(!saver.IsDefaultValue())
                    return false;
            }
            return true;
        }
        /// <summary>
        /// When no element with this type name and skin id exists, nothing is restored and the
        /// object keeps its current values.
        /// </summary>
        public override void Restore(SkinReader reader, string id) {
            if(reader.FindElement(GetTypeName(), "skinid", id)) 
                RestoreProperties(reader);
        }
        public override void RestoreDefaultCore() {
            PropertyDescriptorCollection pds = GetProperties(Obj);            
            foreach(PropertyDescriptor pd in pds) {
                PropertySerializerBase restorer = PropertySerializerBase.CreatePropertySerializer(Obj, pd);
                restorer.RestoreDefault();
            }
        }
        /// <summary>
        /// Reads the properties at the reader's current position without searching for an element.
        /// This suits a collection item whose child node the caller has already selected.
        /// </summary>
        public override object RestoreObject(SkinReader reader) {
            RestoreProperties(reader);
            return Obj;
        }
        public void RestoreProperties(SkinReader reader) {
            PropertyDescriptorCollection pds = GetProperties(Obj);            
            foreach(PropertyDescriptor pd in pds) {
                RestoreProperty(reader, pd);
            }
        }
        /// <summary>
        /// The prefix, serializer type and default-reset flag are copied over, so nested restores
        /// filter and name properties the same way this serializer does.
        /// </summary>
        public void RestoreProperty(SkinReader reader, PropertyDescriptor pd) {
            PropertySerializerBase restorer = PropertySerializerBase.CreatePropertySerializer(Obj, pd);
            restorer.ParentPropertyName = ParentPropertyName;
            restorer.SerializerType = SerializerType;
            restorer.IsNeedRestoreDefaultValue = IsNeedRestoreDefaultValue;
            restorer.Restore(reader);
        }
        /// <summary>
        /// Advances the reader to its next element, resolves the dotted path to a descriptor and
        /// restores only that property. If the path does not resolve, a null descriptor is passed
        /// on.
        /// </summary>
        public void RestoreProperty(SkinReader reader, string propertyName) {
            string name = string.Empty;
            reader.FindNextElement(ref name, "");
            PropertyDescriptor property = FindPropertyObject(reader, propertyName);
            RestoreProperty(reader, property);
        }

        protected virtual string ObjectName {
            get { return Obj.GetType().Name; }
        }
        /// <summary>
        /// With an empty id, no attribute name is passed and the root gets no skinid. The type is
        /// registered before its tag prefix is looked up. The end tag is always written, so an
        /// all-default object still produces an empty element.
        /// </summary>
        protected override void SaveCore(SkinWriter writer, string id) {
            string idPropertyName = id != "" ? "skinid" : "";
            writer.RegisterType(Obj.GetType());
            string prefix = writer.GetTagPrefix(Obj.GetType());
            writer.WriteStartObjectRoot(ObjectName, prefix, idPropertyName, id);

            if(!IsDefaultValue()) {
                SaveProperties(writer);
            }
            writer.WriteEndElement();
        }
        /// <summary>
        /// Walks a path such as "A.B": A is looked up on Obj, the reader enters element A and Obj
        /// becomes A's value, then B is looked up on that value and returned. Obj stays on that
        /// last parent afterwards. An unknown segment returns null. The lookup uses TypeDescriptor
        /// directly, so properties that CanSerializeProperty excludes can still be found.
        /// </summary>
        protected PropertyDescriptor FindPropertyObject(SkinReader reader, string propertyName) {            
            string[] names = propertyName.Split(".".ToCharArray());
            PropertyDescriptor property = null;
            for(int i = 0; i < names.Length; i++) {
                property = TypeDescriptor.GetProperties(Obj)[names[i]];
                if(property == null) {
                    return null;
                }
                if(i < names.Length - 1) {
                    reader.BeginElementPropertyRestore(names[i]);
                    Obj = SerializerHelper.GetPropertyValue(property, Obj);
                }
            }
            return property;
        }       
    }
    /// <summary>
    /// Always reports non-default, so an item is written even when all of its properties are
    /// default. Without this, the item would be dropped and the restored collection would have
    /// fewer items.
    /// </summary>
    public class CollectionItemSerializer: ObjectSerializer {
        public CollectionItemSerializer(object obj): base(obj) { }

        protected override string ObjectName {
            get { return Obj.GetType().Name; }
        }
        public override bool IsDefaultValue() {
            return false;
        }
    }
    /// <summary>
    /// Stores one string-convertible value as the text of an element named by the value type's full
    /// name, with no prefix or skin id. It is always written and has no defaults to reset.
    /// </summary>
    public class StringObjectSerializer: ObjectSerializer {
        private Type objectType;
        public StringObjectSerializer(object obj): base(obj) { }
        public StringObjectSerializer(object obj, Type objectType):this(obj){
            this.objectType = objectType;
        }
        public override void RestoreDefaultCore() {
        }
        public override bool IsDefaultValue() {
            return false;
        }
        /// <summary>
        /// The id is ignored. The current element's text is converted to objectType.
        /// </summary>
        public override void Restore(SkinReader reader, string id) {
            string value = reader.GetElementValue();
            Obj = SerializerHelper.GetValueByString(value, objectType);
        }
        public override object RestoreObject(SkinReader reader) {
            Restore(reader); 
            return Obj;
        }
        protected override void SaveCore(SkinWriter writer, string id) {
            SaveCore(writer);
        }
        protected override void SaveCore(SkinWriter writer) {            
            writer.WriteStartObjectRoot(Obj.GetType().FullName, "", "", "");
            writer.WriteString(SerializerHelper.GetStringByValue(Obj));
            writer.WriteEndElement();
        }
    }
}
