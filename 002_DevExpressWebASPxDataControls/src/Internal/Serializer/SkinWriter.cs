/*
 * Writes objects in the skin format that SkinReader reads. Each top-level object is built as an
 * in-memory XmlDocument through a stack of open elements. When its last element closes, the
 * register lines it needs are inserted into the header at the top of the stream, and its XML is
 * appended after everything already written. Types go through a TagPrefixRegistrator, so each
 * namespace gets one prefix and one register line.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Collections;
namespace DevExpress.Web.ASPxDataControls.Internal.Serializer
{	
	public class SkinWriter : IDisposable
	{
		XmlTextWriter writer = null;
		XmlDocument xmlDoc = new XmlDocument();
		XmlNode xmlNode;
		Stack elements = new Stack();
		StreamWriter tagPrefixWriter;
		TagPrefixRegistrator prefixRegistrator;
		long tagPrefixesEnd;

		public SkinWriter(Stream stream)
		{
			writer = new XmlTextWriter(stream, Encoding.UTF8);
			tagPrefixWriter = new StreamWriter(stream, Encoding.UTF8);
			// tagPrefixesEnd marks the byte offset just past the register lines. It starts
			// wherever the stream is when the writer is created.
			tagPrefixesEnd = stream.Position;
			writer.Formatting = Formatting.Indented;
			xmlNode = xmlDoc;
			prefixRegistrator = new TagPrefixRegistrator();
		}
		public void WriteStartObjectRoot(string typeName, string tagPrefix, string idAttrName, string idAttrValue)
		{
			if (tagPrefix == "")
			{
				WritePropertyAsElement(typeName);
			}
			else
			{
				WritePropertyAsElement(typeName, tagPrefix);
			}
			if (idAttrName != "")
			{
				WritePropertyAsAttribute(idAttrName, idAttrValue);
			}
		}
		public void WriteEndElement()
		{
			xmlNode = elements.Pop() as XmlNode;
			// Reaching the document itself means a top-level object has just closed. The document
			// is then replaced so the next root starts empty.
			if (xmlDoc.Equals(xmlNode))
			{
				WriteTagPrefixes();
				xmlDoc.WriteTo(Writer);
				Writer.Flush();
				xmlDoc = new XmlDocument();
				xmlNode = xmlDoc;
			}
		}
		public void WritePropertyAsAttribute(string propertyName, string propertyValue)
		{
			XmlAttribute attr = xmlDoc.CreateAttribute(propertyName);
			attr.Value = propertyValue;
			xmlNode.Attributes.Append(attr);
		}
		public void WritePropertyAsElement(string propertyName)
		{
			elements.Push(xmlNode);
			XmlElement elem = xmlDoc.CreateElement(propertyName);
			xmlNode.AppendChild(elem);
			xmlNode = elem;
		}
		public void WritePropertyAsElement(string propertyName, string tagPrefix)
		{
			elements.Push(xmlNode);
			XmlElement elem = xmlDoc.CreateElement(tagPrefix, propertyName, "http://www.devexpress.com");
			xmlNode.AppendChild(elem);
			xmlNode = elem;
		}
		public void WriteString(string str)
		{
			// Replaces any children of the open element with text.
			xmlNode.InnerText = str;
		}
		public void RegisterType(Type type)
		{
			prefixRegistrator.AddType(type);
		}
		public string GetTagPrefix(Type type)
		{
			return prefixRegistrator.GetTagPrefixByType(type);
		}
		protected XmlTextWriter Writer
		{
			get { return writer; }
		}
		#region IDisposable Members
		void IDisposable.Dispose()
		{
			Writer.Flush();
		}
		#endregion
		
		void WriteTagPrefixes()
		{
			string text = prefixRegistrator.GetRegisterStrings();
			StreamWriter writer = tagPrefixWriter;
			long position = writer.BaseStream.Position;
			if (text != "")
			{
				// The reader takes the register lines from the top of the stream alone, so a later root's
				// lines go in after those already there, ahead of the roots written.
				byte[] written = new byte[position - tagPrefixesEnd];
				// Flushing the XML after each root keeps the stream position at the real end, so
				// this slice holds every root written so far.
				if (written.Length > 0)
				{
					writer.BaseStream.Position = tagPrefixesEnd;
					writer.BaseStream.Read(written, 0, written.Length);
					writer.BaseStream.Position = tagPrefixesEnd;
				}
				writer.WriteLine(text);
				writer.Flush();
				tagPrefixesEnd = writer.BaseStream.Position;
				// After the first header block a blank line follows. It lies past tagPrefixesEnd,
				// so later blocks go in before it, and it keeps separating the header from the
				// XML.
				if (written.Length == 0) writer.WriteLine();
				writer.BaseStream.Write(written, 0, written.Length);
			}
			writer.Flush();
			prefixRegistrator.MarkAsRegistered();
		}
	}
}
