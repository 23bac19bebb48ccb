/*
 * Turns IDL names into C# spellings for the generators that use ILanguageConverter. A few built-in
 * IDL types map straight to C# keywords. Every other name, and every interface, method, property,
 * namespace and file name, goes through the shared capitalizing helper. Python-style dotted
 * expressions inside documentation links are rewritten with the same capitalization, so the links
 * match the generated member names.
 */
using System;

using CSharpHelpers = BrimeTor.IdlProcessing.Utilities.LanguageConvertersHelper;

namespace BrimeTor.IdlProcessing.LanguageConverters {
    public class CSharpConverter : ILanguageConverter {
        public Language GetLanguage() {
            return Language.CSharp;
        }

        /// <summary>
        /// Only the fixed IDL primitives map to C# keywords; any other name is capitalized by the
        /// helper and, for a dynamic object, gets the "Handle" suffix, so "int64" gives "long"
        /// while a dynamic object type becomes the helper output plus "Handle".
        /// </summary>
        public string GetTypeName(string name, bool isDynamicObject = false, TypeDecorator decorator = TypeDecorator.None) {
            if (name == "")
                return "";

            if (name == "int32")
                return "int";

            if (name == "int64")
                return "long";

            if (name == "byte-array")
                return "byte[]";
           
            if (name == "string" || name == "double" || name == "bool" || name == "void")
                return name;

            string result = CSharpHelpers.GetCapitalizedWords(name);
			if (isDynamicObject)
                result = MakeHandle(result);

			return result;
		}

        /// <summary>
        /// A null, empty or whitespace-only item type falls back to the plain overload, so only a
        /// real item type makes a generic list.
        /// </summary>
        public string GetTypeName(string name, string listItemType, bool isDynamicObject = false, TypeDecorator decorator = TypeDecorator.None) {
            if (string.IsNullOrWhiteSpace(listItemType))
                return GetTypeName(name, isDynamicObject, decorator);

            // An item type is accepted only on the IDL "list" type; any other name with an item
            // type is treated as a definition error.
            if (name != "list")
                throw new Exception("Class '" + name + "' cannot have listItemType.");

            // The outer "list" is converted with isDynamicObject false so it never gets "Handle";
            // only the item does, giving the helper's form of "list" followed by "<int>" for an
            // int32 item.
            return GetTypeName(name, false, decorator) + "<" + GetTypeName(listItemType, isDynamicObject, TypeDecorator.None) + ">";
        }

        public string GetDataTypeName(string name) {
            return CSharpHelpers.GetCapitalizedWords(name);
        }

        public string GetInterfaceName(string name) {
            return "I" + CSharpHelpers.GetCapitalizedWords(name);
        }

        public string GetMethodName(string name) {
            return CSharpHelpers.GetCapitalizedWords(name);
        }

        public string GetEventName(string name) {
            return CSharpHelpers.GetCapitalizedWords(name);
        }

        public string GetNamespaceName(string name) {
            return CSharpHelpers.GetCapitalizedWords(name);
        }

        public string GetPropertyName(string name) {
            return CSharpHelpers.GetCapitalizedWords(name);
        }

        public string GetClassDefinitionName(string name) {
            return CSharpHelpers.GetCapitalizedWords(name);
        }

        public string GetVariableName(string name) {
            return CSharpHelpers.GetMixedCase(name);
        }

        public string GetFileName(string name, string extension=null, TypeDecorator decorator=TypeDecorator.None) {
            string result = CSharpHelpers.GetCapitalizedWords(name);
            // The check stops the extension from being doubled when the converted name already
            // ends with it, e.g. ".cs" is not appended again.
            if (extension != null && !result.EndsWith(extension))
                result += extension;

            return result;
        }

        public string GetStructureAttributeAccessOperator() {
            return ".";
        }

        public string GetListTypeName(string listItemType, TypeDecorator decorator=TypeDecorator.None) {
            return "List<" + listItemType + ">";
        }

        public string ConvertFromPython(string pythonExpr) {
            // Each dot followed by a word character becomes "." plus that character uppercased, so
            // "obj.name" becomes "obj.Name" before the Pascal-case helper runs on the whole
            // string.
            string convertedPython = System.Text.RegularExpressions.Regex.Replace(pythonExpr, @"\.(\w)", match => {
                return GetStructureAttributeAccessOperator() + match.Groups[1].Value.ToUpper();
            });
            return CSharpHelpers.ConvertToPascalCase(convertedPython);
        }

        public string ConvertCustomDocumentationPart(string customPart) {
            // Group 1 is the opening anchor with any href, group 2 the link text with no quotes or
            // spaces, and group 3 the closing tag; link text containing a space does not match and
            // is left unchanged.
            string localLinkRegexPattern = @"(<a href=""[^""]*"">)([^"" ]*)(</a>)";
            // Only the link text is converted; the href and the tags are copied back unchanged, so
            // `<a href="x">obj.name</a>` keeps its href and its text becomes the converted
            // "obj.Name" form.
            string convertedPart = System.Text.RegularExpressions.Regex.Replace(customPart, localLinkRegexPattern, match => {
                return match.Groups[1].Value + ConvertFromPython(match.Groups[2].Value) + match.Groups[3].Value;
            });
            return convertedPart;
        }

        private string MakeHandle(string typeName) {
            return typeName + "Handle";
        }
    }
}
