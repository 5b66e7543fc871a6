/*
 * Gives control types tag prefixes for ASP.NET Register directives and parses such directives back
 * into prefix, assembly and namespace. Prefixes are assigned per assembly and namespace pair and
 * come from the assembly's TagPrefixAttribute, with a number added when a prefix is already taken.
 * MarkAsRegistered records which types have already been emitted, so later GetRegisterStrings
 * calls return only directives added since then. The directive-parsing maps are filled separately
 * by AddAssemblyFromString.
 */
using System.Collections;
using System.Reflection;
using System.Web.UI;
using System.Text.RegularExpressions;

namespace DevExpress.Web.ASPxDataControls.Internal.Serializer {
	public class TagPrefixRegistrator {
		Hashtable typeToTagPrefix;
		/// <summary>
		/// Keyed by tag prefix and holds the assembly loaded for it.
		/// </summary>
		Hashtable assemblyToTagPrefix = new Hashtable();
		Hashtable tagPrefixToNamespace = new Hashtable();
		/// <summary>
		/// Types whose directives have already been emitted.
		/// </summary>
		ArrayList registredTypes = new ArrayList();

		public TagPrefixRegistrator() {
			typeToTagPrefix = new Hashtable();
		}

		public static string GetValueFormStringLine(string line, string valueName) {
			// Captures the quoted text after valueName=. Example: TagPrefix="dx" in a directive
			// gives "dx". With no match the group value is an empty string.
			Regex regex = new Regex(valueName + "=\"(?<value>[^\"]*)\"");
			Match match = regex.Match(line);
			return match.Groups["value"].Value;
		}

		public static string GetTagPrefixFromLine(string tagPrefixLine) {
			return GetValueFormStringLine(tagPrefixLine, "TagPrefix");
		}

		public static string GetNameSpaceFromLine(string tagPrefixLine) {
			return GetValueFormStringLine(tagPrefixLine, "Namespace");
		}
		
		public void AddType(System.Type type) {
			// Types sharing an assembly and namespace with a type already added reuse its prefix,
			// so nothing new is stored.
			if (GetTagPrefixByType(type) != null)
				return;
			string tagPrefix = GetTagPrefix(type.Assembly);
			string resultTagPrefix = tagPrefix;
			int index = 1;
			// Adds 1, 2, ... until the prefix is free. Example: with "dx" taken, "dx1" is tried
			// next; if that is taken too, "dx2". An assembly without the attribute starts from "".
			while (IsTagPrefixRegistered(resultTagPrefix)) {
				resultTagPrefix = tagPrefix + index;
				++index;
			}
			typeToTagPrefix.Add(type, resultTagPrefix);
		}

		public string GetRegisterStrings() {
			ArrayList arrayList = new ArrayList();
			foreach (object o in typeToTagPrefix.Keys) {
				if (!registredTypes.Contains(o))
					arrayList.Add(GetRegisterString(o));
			}
			// Lines are joined with "\n", in the order the Hashtable gives its keys.
			return string.Join("\n", arrayList.ToArray(typeof(string)) as string[]);
		}

		public string GetTagPrefixByType(System.Type type) {
			foreach (object o in typeToTagPrefix.Keys) {
				System.Type type1 = o as System.Type;
				// Matches by assembly and namespace, not by exact type.
				if (type1.Assembly.Equals(type.Assembly) && type1.Namespace.Equals(type.Namespace))
					return typeToTagPrefix[o] as string;
			}
			return null;
		}

		public System.Reflection.Assembly GetAssemblyByTagPrefix(string tagPrefix) {
			return assemblyToTagPrefix[tagPrefix] as Assembly;
		}

		public string GetNamespaceByTagPrefix(string tagPrefix) {
			return tagPrefixToNamespace[tagPrefix] as string;
		}

		public void AddAssemblyFromString(string tagPrefixLine) {
			string tagPrefix = GetTagPrefixFromLine(tagPrefixLine);
			string assemblyName = GetValueFormStringLine(tagPrefixLine, "Assembly");
			string namespaceName = GetNameSpaceFromLine(tagPrefixLine);
			System.Reflection.Assembly assembly = Assembly.LoadWithPartialName(assemblyName);
			// Hashtable.Add throws ArgumentException when this tag prefix was already added.
			assemblyToTagPrefix.Add(tagPrefix, assembly);
			tagPrefixToNamespace.Add(tagPrefix, namespaceName);
		}

		public void MarkAsRegistered() {
			registredTypes.AddRange(typeToTagPrefix.Keys);
		}

		bool IsTagPrefixRegistered(string tagPrefix) {
			foreach (object o in typeToTagPrefix.Keys) {
				if (typeToTagPrefix[o].Equals(tagPrefix))
					return true;
			}
			return false;
		}

		string GetRegisterString(object key) {
			System.Type type = key as System.Type;
			string tagPrefix = typeToTagPrefix[key] as string;
			// Uses the assembly's simple name, without version or culture.
			return string.Format(@"<%@ Register TagPrefix=""{0}"" Namespace=""{1}"" Assembly=""{2}"" %>",
				tagPrefix, type.Namespace, GetAssemblyName(type.Assembly));
		}

		string GetTagPrefix(Assembly assembly) {
			TagPrefixAttribute tagPrefix = GetCustomAttrs(assembly);
			if (tagPrefix == null) return "";
			return tagPrefix.TagPrefix;
		}
		string GetNamespace(Assembly assembly) {
			TagPrefixAttribute tagPrefix = GetCustomAttrs(assembly);
			if (tagPrefix == null) return "";
			return tagPrefix.NamespaceName;
		}
		string GetAssemblyName(Assembly assembly) {
			return assembly.GetName().Name;
		}

		TagPrefixAttribute GetCustomAttrs(Assembly assembly) {
			object[] attrs = assembly.GetCustomAttributes(typeof(TagPrefixAttribute), true);
			if (attrs.Length == 0) return null;
			// Only the first TagPrefixAttribute on the assembly is used.
			return attrs[0] as TagPrefixAttribute;
		}
	}
}
