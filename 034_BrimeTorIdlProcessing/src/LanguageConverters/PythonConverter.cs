/*
 * Turns IDL names into Python spellings. IDL primitives map to Python builtins, other types are
 * capitalized by the helper, and member, namespace and file names become underscore forms without
 * carets. Interface and event naming are not supported, and documentation text is returned
 * unchanged.
 */
using System;
using GroupNodeC = BrimeTor.IdlProcessing.Nodes.GroupNode;
using PythonHelpers = BrimeTor.IdlProcessing.Utilities.LanguageConvertersHelper;

namespace BrimeTor.IdlProcessing.LanguageConverters {
    public class PythonConverter : ILanguageConverter {
        public Language GetLanguage() {
            return Language.Python;
        }

        /// <summary>
        /// "" and "void" both give an empty type; otherwise the name is first mapped, so "int64"
        /// gives "int" and "byte-array" gives "bytes". The builtins and "list" pass through, and
        /// any other name is capitalized, with "Handle" added for dynamic objects.
        /// </summary>
        public string GetTypeName(string name, bool isDynamicObject = false, TypeDecorator decorator = TypeDecorator.None) {
            if (name == "" || name == "void")
                return "";

            name = ConvertIdlNameToPythonName(name);

            if (name == "int" || name == "str" || name == "float" || name == "bool" || name == "bytes" || name == "list")
                return name;

            string result = PythonHelpers.GetCapitalizedWords(name);
            if (isDynamicObject)
                result = MakeHandle(result);

            return result;
        }

        /// <summary>
        /// Python lists are untyped here, so any item type yields plain "list"; only an exact empty
        /// item type takes the plain path.
        /// </summary>
        public string GetTypeName(string name, string listItemType, bool isDynamicObject = false, TypeDecorator decorator = TypeDecorator.None) {
            if (listItemType == "")
                return GetTypeName(name, isDynamicObject, decorator);

            if (name != "list")
                throw new Exception("Class '" + name + "' is not a list.");

            return "list";
        }

        /// <summary>
        /// Enumeration items become upper-case constants, so "some-value^" gives "SOME_VALUE".
        /// </summary>
        public string GetDataTypeName(string name) {
            name = ConvertDashesToUnderscoresAndRemoveCarets(name);
            return name.ToUpper();
        }

        /// <summary>
        /// Callers must not ask for interface names when generating Python.
        /// </summary>
        public string GetInterfaceName(string name) {
            throw new NotSupportedException();
        }

        public string GetMethodName(string name) {
            return ConvertDashesToUnderscoresAndRemoveCarets(name);
        }

        /// <summary>
        /// Callers must not ask for event names when generating Python.
        /// </summary>
        public string GetEventName(string name) {
            throw new NotSupportedException();
        }

        public string GetNamespaceName(string name) {
            return ConvertDashesToUnderscoresAndRemoveCarets(name);
        }

        public string GetPropertyName(string name) {
            return ConvertDashesToUnderscoresAndRemoveCarets(name);
        }

        public string GetVariableName(string name) {
            return ConvertDashesToUnderscoresAndRemoveCarets(name);
        }

        private string ConvertIdlNameToPythonName(string name) {
            switch (name) {
                case "string":
                    return "str";
                case "int32":
                    return "int";
                case "int64":
                    return "int";
                case "byte-array":
                    return "bytes";
                case "double":
                    return "float";
                default:
                    return name;
            }
        }

        private string ConvertDashesToUnderscoresAndRemoveCarets(string name) {
            name = name.Replace("^", "");
            return name.Replace("-", "_");
        }

        public string GetClassDefinitionName(string name) {
            return PythonHelpers.GetCapitalizedWords(name);
        }

        /// <summary>
        /// For "my-module.py" with ".py" the steps give "my_module.py", then "my_module", then
        /// unchanged after dot removal, then "my_module.py". With ProtectedMember the result is
        /// "_my_module.py". Stripping the extension first keeps its own dot from being removed.
        /// </summary>
        public string GetFileName(string name, string extension=null, TypeDecorator decorator=TypeDecorator.None) {
            string result = ConvertDashesToUnderscoresAndRemoveCarets(name);
            if (extension != null && result.EndsWith(extension))
                result = result.Substring(0, result.Length - extension.Length);
            result = result.Replace(".", ""); // Python module names cannot contain dots.
            if (extension != null)
                result += extension;

            if (decorator.HasFlag(TypeDecorator.ProtectedMember))
                result = '_' + result;

            return result;
        }

        public string GetStructureAttributeAccessOperator() {
            return ".";
        }

        /// <summary>
        /// Unlike GetTypeName's plain "list", this produces a subscripted "List[...]" annotation
        /// around an already converted item type.
        /// </summary>
        public string GetListTypeName(string listItemType, TypeDecorator decorator=TypeDecorator.None) {
            return "List[" + listItemType + "]";
        }

        public string ConvertCustomDocumentationPart(string customPart) {
            return customPart;
        }

        private string MakeHandle(string typeName) {
            return typeName + "Handle";
        }
    }
}
