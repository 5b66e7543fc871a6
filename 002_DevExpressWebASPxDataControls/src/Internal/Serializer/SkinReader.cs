/*
 * Reads a skin stream made of leading "<%@ Register ... %>" lines followed by a series of XML
 * elements. The constructor consumes the register lines to learn the tag prefixes and the byte
 * offset where the XML starts. Each FindNextElement call then reads one top-level element, loads
 * it into an XmlDocument as the current element, and moves the saved offset past it. Stepping into
 * child elements keeps a stack of parents so the caller can step back out.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Text;
using System.Xml;
using System.Reflection;
using System.Collections;
namespace DevExpress.Web.ASPxDataControls.Internal.Serializer
{
	public class SkinReader
	{
		XmlDocument doc;
		XmlNode objectElement;
		XmlTextReader reader;
		Stream stream;
		StreamReader tagPrefixReader;
		Stack elements = new Stack();
		TagPrefixRegistrator prefixRegistrator;
		long streamPosition = 0;
		public SkinReader(Stream stream)
		{
			this.stream = stream;
			this.stream.Position = 0;
			tagPrefixReader = new StreamReader(stream, Encoding.UTF8);
			prefixRegistrator = new TagPrefixRegistrator();
			InitTagPrefixRegistrator();			
			// Element fragment mode lets the stream hold several top-level elements instead of a
			// single document root.
			reader = new XmlTextReader(stream, XmlNodeType.Element, null);
			doc = new XmlDocument();
		}
		public string ObjectElementName
		{
			get {return objectElement.LocalName; }
		}
		public static bool LineIsTagPrefixRegister(string line)
		{
			Regex reg = new Regex("< *% *@ +Register");
			return reg.IsMatch(line);
		}
		public bool FindElement(string elementName, string elementIdName, string elementIdValue)
		{ 
			string currentElementName;
			string idValue = "";
			while ((currentElementName = FindNextElement(ref idValue, elementIdName)) !="")
			{
				if (currentElementName == elementName)
				{
					// An empty id name matches the first element with that name. The names
					// compared are local names, without tag prefix.
					if (elementIdName == "") return true;
					if (idValue == elementIdValue) return true;
				}
			}
			return false;
		}
		public string FindNextElement(ref string idValue, string idName)
		{
			string elementXmlString = GetElementXml();
			if (elementXmlString == "") return "";

			LoadXmlDocument( elementXmlString );
			XmlAttribute attr = GetAttribute(idName);
			if (attr != null)
			{
				idValue = attr.Value;
			}
			// The XmlTextReader reads ahead, so its stream position does not show where this
			// element ended. Instead the reader is rebuilt at the saved offset, advanced by the
			// length of the element text.
			ResetReader( elementXmlString.Length );
			return ObjectElementName;
		}

		public bool IsAttributePropertyFound(string propertyName)
		{
			if (objectElement.Attributes[propertyName] != null)
			{
				return true;
			}
			return false;
		}
		public string GetAttributePropertyValue(string propertyName)
		{
			XmlAttribute attr = objectElement.Attributes [ propertyName ];
			return attr.Value;
		}
		public bool BeginElementPropertyRestore(string propertyName)
		{
			XmlNodeList list = GetChildNodes();
			foreach (XmlNode node in list)
			{
				if (node.Name == propertyName)
				{
					// Pushes only on a match, so EndElementPropertyRestore belongs only after a
					// true result. Here node.Name includes any prefix.
					elements.Push(objectElement);
					objectElement = node;
					return true;
				}
			}
			return false;
		}
		public void EndElementPropertyRestore()
		{
			if (elements.Count > 0) objectElement = elements.Pop() as XmlNode;
		}
		public string GetElementValue()
		{
			return objectElement.InnerText;
		}
		public XmlNodeList GetChildNodes()
		{
			return objectElement.ChildNodes;
		}
		public void SelectChildNode(int index)
		{
			elements.Push(objectElement);
			// The index counts every child node, including text and comment nodes.
			objectElement = objectElement.ChildNodes[index];
		}
		public void UnSelectChildNode()
		{
			// Must pair with SelectChildNode; popping an empty stack throws.
			objectElement = elements.Pop() as XmlNode;
		}
		public Type GetTypeByElementName(string elementName)
		{
			// Example: "dx:ASPxButton" looks up the assembly registered for "dx" and asks it for
			// that prefix's namespace plus ".ASPxButton". An unknown prefix yields null.
			string[] prefixAndTypeName = elementName.Split(':');
			Assembly assembly = prefixRegistrator.GetAssemblyByTagPrefix(prefixAndTypeName[0]);
			if (assembly == null) return null;
			return assembly.GetType(GetFullTypeNameByElementName(elementName));
		}
		public string GetFullTypeNameByElementName(string elementName)
		{
			string[] prefixAndTypeName = elementName.Split(':');
			if (prefixAndTypeName.Length == 1)
			{
				return elementName;
			}
			string namespaceName = GetNameSpaceByElementName(prefixAndTypeName[0]);
			return namespaceName + "." + prefixAndTypeName[1]; 
		}
		public string GetNameSpaceByElementName(string elementName)
		{
			string[] prefixAndTypeName = elementName.Split(':');
			return prefixRegistrator.GetNamespaceByTagPrefix(prefixAndTypeName[0]);
		}

		protected XmlTextReader Reader
		{
			get { return reader; }
		}
		
		void ResetReader(long offset)
		{
			RestoreStreamPosition();
			streamPosition += offset;
			SetStreamPosition(streamPosition);
			reader = new XmlTextReader(stream, XmlNodeType.Element, null);
		}
		string GetElementXml()
		{
			while (reader.Read())
			{
				if (reader.NodeType == XmlNodeType.Element)
				{
					return reader.ReadOuterXml();
				}
			}
			return "";
		}
		void LoadXmlDocument(string xml)
		{
			doc.LoadXml(xml);
			objectElement = doc.DocumentElement;
		}
		XmlAttribute GetAttribute(string attributeName)
		{
			return objectElement.Attributes[attributeName];
		}
		void InitTagPrefixRegistrator()
		{
			tagPrefixReader.BaseStream.Position = 0;
			// Reading to the end empties the StreamReader's buffer, so the ReadLine calls after
			// the rewind read from the stream's start rather than from stale buffered text.
			tagPrefixReader.ReadToEnd();
			tagPrefixReader.BaseStream.Position = 0;
			string line = tagPrefixReader.ReadLine();
			// Only the unbroken run of register lines at the top is read; the first line of any
			// other kind ends the header.
			while(line != null && LineIsTagPrefixRegister(line))
			{
				prefixRegistrator.AddAssemblyFromString(line);
				streamPosition += Encoding.UTF8.GetByteCount(line);
				// Example: a 60-byte register line ending in CR LF moves the offset to 62, while a
				// line ending in LF alone adds 1.
				streamPosition += LineTerminatorLength(streamPosition);
				line = tagPrefixReader.ReadLine();
			}
			RestoreStreamPosition();
		}
		void RestoreStreamPosition()
		{
			SetStreamPosition(streamPosition);
		}
		private long LineTerminatorLength(long position)
		{
			long saved = stream.Position;
			stream.Position = position;
			int first = stream.ReadByte();
			int second = stream.ReadByte();
			stream.Position = saved;
			if (first == '\r' && second == '\n') return 2;
			return 1;
		}
		void SetStreamPosition(long streamPosition)
		{
			tagPrefixReader.BaseStream.Position = streamPosition;			
		}
	}
}
