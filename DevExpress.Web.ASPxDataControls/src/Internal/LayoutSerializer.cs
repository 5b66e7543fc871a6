/*
 * Saves and restores an object's properties to or from a stream by wrapping it in a
 * Serializer.ObjectSerializer, writing through a SkinWriter and reading through a SkinReader. Save
 * calls share state: only a call that receives a stream creates the writer. Later Save calls
 * without a stream reuse that writer, so several objects end up in one output. Restores build a
 * fresh reader on every call and pass IsNeedRestoreDefault to the serializer.
 */
namespace DevExpress.Web.ASPxDataControls.Internal
{
	using System.Collections;
	using System.IO;
	using System.Reflection;
	using System.Web.UI;

	#region Serializer
	public class LayoutSerializer
	{
		public LayoutSerializer() : this(SerializerType.Layouts)
		{
		}

		/// <summary>
		/// Copied onto the serializer before every Restore and RestoreProperty; Save does not use
		/// it.
		/// </summary>
		private bool isNeedRestoreDefault = true;

		public LayoutSerializer(SerializerType serializerType)
		{
			this.serializerType = serializerType;
		}

		public bool IsNeedRestoreDefault 
		{
			get { return isNeedRestoreDefault; }
			set { isNeedRestoreDefault = value; }
		}

		public void Save(object obj, Stream stream, string id)
		{
			if (obj == null) 
				return;
			if (stream != null)
			{
				// A stream starts a new output. With a null stream, the serializer and writer left
				// by an earlier call are reused, so a Save that receives a stream must come first.
				serializer = CreateObjectSerializer(obj);
				writer = new Serializer.SkinWriter(stream);
			}
			serializer.SerializerType = serializerType;
			serializer.Save(writer, id);
		}

		public void Save(object obj, Stream stream)
		{
			Save(obj, stream, "");
		}
		
		public void Save(object obj)
		{
			Save(obj, "");
		}
		
		public void Save(object obj, string id)
		{
			// Replaces the serializer before delegating with a null stream, so this object is
			// written through the writer from the previous Save that received a stream.
			serializer = CreateObjectSerializer(obj);
			Save(obj, null, id);
		}

		public void SaveObjects(Hashtable objects, Stream stream)
		{
			// The first entry opens the stream and every later entry is appended through the same
			// writer. Entries follow Hashtable enumeration order, not insertion order, and an
			// empty table writes nothing.
			bool isFirst = true;
			foreach (DictionaryEntry entry in objects)
			{
				if (isFirst)
				{
					Save(entry.Key, stream, entry.Value as string);
					isFirst = false;
				}
				else
					Save(entry.Key, entry.Value as string);
			}
		}

		public void SaveObjects(Stream stream, params object[] objects)
		{
			Hashtable ht = new Hashtable();
			// Each object becomes a key with an empty id; Hashtable.Add throws for a repeated or
			// null object.
			for (int i = 0; i < objects.Length; i++)
				ht.Add(objects[i], "");
			SaveObjects(ht, stream);
		}

		public void Restore(object obj, Stream stream, string id)
		{
			if (obj == null) 
				return;
			// This local serializer is separate from the field used by Save, so a restore does not
			// replace the serializer an ongoing Save sequence relies on.
			Serializer.ObjectSerializer serializer = CreateObjectSerializer(obj);
			reader = new Serializer.SkinReader(stream);
			serializer.SerializerType = serializerType;
			serializer.IsNeedRestoreDefaultValue = IsNeedRestoreDefault;
			serializer.Restore(reader, id);
		}

		public void Restore(object obj, Stream stream)
		{
			Restore(obj, stream, "");
		}

		public void RestoreProperty(object obj, string propertyName, Stream stream)
		{
			if (obj == null) return;
			Serializer.ObjectSerializer serializer = CreateObjectSerializer(obj);
			serializer.IsNeedRestoreDefaultValue = IsNeedRestoreDefault;
			reader = new Serializer.SkinReader(stream);
			serializer.SerializerType = serializerType;
			serializer.RestoreProperty(reader, propertyName);
		}

		private Serializer.ObjectSerializer CreateObjectSerializer(object obj)
		{
			return new Serializer.ObjectSerializer(obj);
		}

		private bool IsLayoutProperty(PropertyInfo propertyInfo)
		{
			return true;
		}
				
		private bool IsThemesProperty(PropertyInfo propertyInfo)
		{
			return true;
		}
		
		private SerializerType serializerType;
		private Serializer.ObjectSerializer serializer;
		private Serializer.SkinWriter writer;
		private Serializer.SkinReader reader;
	}
	#endregion
}
