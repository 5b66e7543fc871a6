/*
 * Maps types to tag prefixes for writing, and tag prefixes to assemblies and namespaces for
 * reading. A writer adds types, one prefix per assembly and namespace pair, and asks for register
 * lines for those not yet emitted. A reader feeds it register lines and resolves prefixes back to
 * assemblies and namespaces.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Web.UI;
using System.Text.RegularExpressions;
namespace DevExpress.Web.ASPxDataControls.Internal.Serializer
{
	public class TagPrefixRegistrator
	{
		Hashtable typeToTagPrefix;
		Hashtable assemblyToTagPrefix = new Hashtable();
		Hashtable tagPrefixToNamespace = new Hashtable();
		ArrayList registredTypes = new ArrayList();
		public TagPrefixRegistrator()
		{
			typeToTagPrefix = new Hashtable();
		}
		public static string GetValueFormStringLine(string line, string valueName)
		{
			// Example: on a line with TagPrefix="dx" the value "dx" is returned; a name missing
			// from the line gives an empty string.
			Regex reg = new Regex(valueName + "=\"(?<value>[^\"]*)\"");
			Match m = reg.Match(line);
			return m.Groups["value"].Value;
		}
		public static string GetTagPrefixFromLine(string tagPrefixLine)
		{
			return GetValueFormStringLine(tagPrefixLine, "TagPrefix"); 
		}
		public static string GetNameSpaceFromLine(string tagPrefixLine)
		{
			return GetValueFormStringLine(tagPrefixLine, "Namespace");
		}
		public void AddType(Type type)
		{
			// Any type from an assembly and namespace already present reuses that prefix.
			if (GetTagPrefixByType(type) != null) return;	
			string firstTagPrefix = GetTagPrefix(type.Assembly);
			string tagPrefix = firstTagPrefix;
			int i = 1;
			// The base prefix comes from the assembly's first TagPrefixAttribute, or is empty.
			// When another namespace already holds it, a number is appended: "dx", then "dx1",
			// then "dx2".
			while (IsTagPrefixRegistered(tagPrefix))
			{
				tagPrefix = firstTagPrefix + i;
				i++;
			}
			typeToTagPrefix.Add(type, tagPrefix);
		}
		public string GetRegisterStrings()
		{
			ArrayList registerStrings = new ArrayList();
			foreach (object key in typeToTagPrefix.Keys)
			{				
				// Hashtable order is not defined, so the lines come in no fixed order.
				if (!registredTypes.Contains(key)) registerStrings.Add(GetRegisterString(key));
			}
			// Lines are joined with LF alone.
			return string.Join("\n", registerStrings.ToArray(typeof(string)) as string[]);
		}
		public string GetTagPrefixByType(Type type)
		{
			Type keyType;
			foreach (object key in typeToTagPrefix.Keys)
			{				
				keyType = key as Type;
				if (keyType.Assembly.Equals(type.Assembly) && keyType.Namespace.Equals(type.Namespace))
				{
					return typeToTagPrefix[key] as string;
				}
			}
			return null;
		}
		public Assembly GetAssemblyByTagPrefix(string tagPrefix)
		{
			return assemblyToTagPrefix[tagPrefix] as  Assembly;
		}
		public string GetNamespaceByTagPrefix(string tagPrefix)
		{
			return tagPrefixToNamespace[tagPrefix] as string;
		}
		public void AddAssemblyFromString(string tagPrefixLine)
		{
			string tagPrefix = GetTagPrefixFromLine(tagPrefixLine);
			string assemblyName = GetValueFormStringLine(tagPrefixLine, "Assembly");
			string nameSpace = GetNameSpaceFromLine(tagPrefixLine);			
			Assembly assembly = DevExpress.Web.ASPxDataControls.Internal.Utils.LoadAssembly(assemblyName);
			// Hashtable.Add throws if the same tag prefix appears in two register lines.
			assemblyToTagPrefix.Add(tagPrefix, assembly);		
			tagPrefixToNamespace.Add(tagPrefix, nameSpace);
		}
		public void MarkAsRegistered()
		{
			// Everything added so far counts as emitted, so the next GetRegisterStrings call
			// returns only types added later.
			registredTypes.AddRange(typeToTagPrefix.Keys);
		}
		bool IsTagPrefixRegistered(string tagPrefix)
		{
			foreach (object key in typeToTagPrefix.Keys)
			{
				if (typeToTagPrefix[key].Equals(tagPrefix)) return true;
			}
			return false;
		}
		string GetRegisterString(object key)
		{
			Type type = key as Type;
			string tagPrefix = typeToTagPrefix[key] as string;
			return string.Format("<%@ Register TagPrefix=\"{0}\" Namespace=\"{1}\" Assembly=\"{2}\" %>", tagPrefix, type.Namespace, GetAssemblyName(type.Assembly));
		}
		string GetTagPrefix(Assembly assembly)
		{
			TagPrefixAttribute tagPrefix = GetCustomAttrs(assembly);
			if (tagPrefix == null) return "";
			return tagPrefix.TagPrefix;
		}
		string GetNamespace(Assembly assembly)
		{
			TagPrefixAttribute tagPrefix = GetCustomAttrs(assembly);
			if (tagPrefix == null) return "";
			return tagPrefix.NamespaceName;
		}
		string GetAssemblyName(Assembly assembly)
		{
			// Only the simple assembly name is written, without version or public key.
			return assembly.GetName().Name;
		}
		TagPrefixAttribute GetCustomAttrs(Assembly assembly)
		{
			object[] attributes = assembly.GetCustomAttributes(typeof(TagPrefixAttribute), true);
			if (attributes.Length == 0) return null;
			return attributes[0] as TagPrefixAttribute;
		}
	}
}
