/*
 * Turns IDL names into C++ spellings, using TypeDecorator flags to wrap a type in std::optional,
 * std::shared_ptr, references or rvalue references. The product namespace given at construction is
 * used only for naming namespaces, where a clash with the product name gets a leading underscore.
 * GetTypeName is virtual, and the list overload calls it for the item type, so a subclass override
 * also changes how list items are spelled. The protected Make* helpers are shared with that
 * subclass so the wrappers stay spelled the same way.
 */
using System;

using CppHelpers = BrimeTor.IdlProcessing.Utilities.LanguageConvertersHelper;

namespace BrimeTor.IdlProcessing.LanguageConverters {
    public class CppConverter : ILanguageConverter {
        /// <summary>
        /// Read-only after construction; GetNamespaceName compares against it.
        /// </summary>
        private readonly string productNamespace;

        public string ProductNamespace {
            get { return productNamespace; }
        }

        /// <summary>
        /// Without an argument the product namespace is "BrimeTor".
        /// </summary>
        public CppConverter(string @namespace="BrimeTor") {
            productNamespace = @namespace;
        }

        public Language GetLanguage() {
            return Language.Cpp;
        }

        /// <summary>
        /// Decorators act differently by kind: "" and "void", "byte-array" and "numpy.ndarray"
        /// return at once and ignore them. The numeric and bool primitives honour only Optional,
        /// and string honours Optional and FunctionParameter. All other names honour only Pointer,
        /// after the Handle suffix. For example, "int64" with Optional gives "std::optional&lt;long
        /// long&gt;".
        /// </summary>
        public virtual string GetTypeName(string name, bool isDynamicObject=false, TypeDecorator decorator=TypeDecorator.None) {
            // A null result after the switch marks a name that is not one of the numeric or bool
            // primitives, which selects the capitalizing branch below.
            string result = null;

            switch(name) {
                case "":                return "";
                case "void":            return "void";
                case "int64":           result = "long long"; break;
                case "int":
                case "int32":           result = "int"; break;
                case "double":          result = "double"; break;
                case "bool":            result = "bool"; break;
                case "string":
                    result = "std::string";

                    if (decorator.HasFlag(TypeDecorator.Optional))
                        result = MakeOptional(result);

                    if (decorator.HasFlag(TypeDecorator.FunctionParameter))
                        result = MakeReference(result, true);
                    // String returns here so it is not wrapped in optional a second time below;
                    // with Optional and FunctionParameter it becomes "const
                    // std::optional<std::string>&".
                    return result;
                case "byte-array":      return "ByteArrayPtr";
                case "numpy.ndarray":   return name;
            }
            if(result != null) {
                if (decorator.HasFlag(TypeDecorator.Optional))
                    result = MakeOptional(result);
            }
            else {
                result = CppHelpers.GetCapitalizedWords(name);
                if(isDynamicObject)
                    result = MakeHandle(result);
                if (decorator.HasFlag(TypeDecorator.Pointer))
                    result = MakeSharedPointer(result);
            }


            return result;
        }

        /// <summary>
        /// Only an exact empty string selects the non-list path; null or whitespace continues to
        /// the list check.
        /// </summary>
        public string GetTypeName(string name, string listItemType, bool isDynamicObject=false, TypeDecorator decorator=TypeDecorator.None) {
            if (listItemType == "")
                return GetTypeName(name, isDynamicObject, decorator);

            if(name != "list") 
                throw new Exception("Class '" + name + "' is not a list.");

            // Since & binds tighter than |, the item keeps only the caller's NamespaceModifier
            // bits and always gains Pointer. A non-primitive item therefore becomes
            // std::shared_ptr<...>, while primitives ignore Pointer.
            string itemTypeName = GetTypeName(listItemType, isDynamicObject, decorator & TypeDecorator.NamespaceModifier | TypeDecorator.Pointer);

            string tempName = "std::vector<" + itemTypeName + ">";
            // Pointer takes precedence over RValueReference, which takes precedence over the
            // reference forms, so only one outer wrapper is applied; a "point" list with
            // FunctionParameter gives "const std::vector<std::shared_ptr<...>>&".
            if (decorator.HasFlag(TypeDecorator.Pointer))
                tempName = MakeSharedPointer(tempName);
            else if (decorator.HasFlag(TypeDecorator.RValueReference))
                tempName = MakeRValueReference(tempName);
            else if (decorator.HasFlag(TypeDecorator.FunctionParameter) || decorator.HasFlag(TypeDecorator.Reference)) {
                // A function parameter is always passed as a const reference; the Reference flag
                // alone gives a mutable "&" unless Const is also set.
                bool constParam = decorator.HasFlag(TypeDecorator.FunctionParameter) || decorator.HasFlag(TypeDecorator.Const);
                tempName = MakeReference(tempName, constParam);
            }
            return tempName;
        }

        /// <summary>
        /// Unlike GetTypeName, this applies no decorators or handle suffix, and "byte-array" yields
        /// "ByteArray" rather than the pointer alias "ByteArrayPtr".
        /// </summary>
        public string GetClassDefinitionName(string name) {
            switch(name) {
                case "":                   return "";
                case "int32":              return "int";
                case "int64":              return "long long";
                case "byte-array":         return "ByteArray";
                case "string":             return "std::string";
                case "double":
                case "bool":               return name;
                default:                   return CppHelpers.GetCapitalizedWords(name);
            }
        }

        public string GetDataTypeName(string name) {
            return CppHelpers.GetCapitalizedWords(name);
        }

        public string GetInterfaceName(string name) {
            return "I" + CppHelpers.GetCapitalizedWords(name);
        }

        public string GetMethodName(string name) {
            return CppHelpers.GetCapitalizedWords(name);
        }

        public string GetEventName(string name) {
            return CppHelpers.GetCapitalizedWords(name);
        }

        /// <summary>
        /// For example, "brimetor" gives "_BrimeTor" when the product is "BrimeTor",
        /// assuming the helper produces that capitalization.
        /// </summary>
        public string GetNamespaceName(string name) {
            var result = CppHelpers.GetCapitalizedWords(name);
            // A name that differs from the product namespace is returned unchanged; only an exact
            // match gets the underscore prefix.
            if (result != productNamespace)
                return result;
            // Namespace cannot have the same name as a product if it's classes are defined in nested namespace, e.g.:
            //   namespace Brimetor {
            //     namespace Brimetor {
            return "_" + result;
        }

        public string GetPropertyName(string name) {
            return CppHelpers.GetCapitalizedWords(name);
        }

        public string GetVariableName(string name) {
            return CppHelpers.GetMixedCase(name);
        }

        private string ConvertDashesToUnderscoresAndRemoveCarets(string name) {
            name = name.Replace("^", "");
            return name.Replace("-", "_");
        }

        public string GetFileName(string name, string extension=null, TypeDecorator decorator=TypeDecorator.None) {
            string result = CppHelpers.GetCapitalizedWords(name);
            // The extension is appended only when it is not already at the end, so it is never
            // doubled.
            if (extension != null && !result.EndsWith(extension))
                result += extension;

            return result;
        }

        public string GetStructureAttributeAccessOperator() {
            return "->";
        }

        /// <summary>
        /// The item type is taken as already converted; only FunctionParameter changes the result,
        /// turning it into a const reference.
        /// </summary>
        public string GetListTypeName(string listItemType, TypeDecorator decorator=TypeDecorator.None) {
            string result = "std::vector<" + listItemType + ">";
            if(decorator.HasFlag(TypeDecorator.FunctionParameter))
                result = MakeReference(result, true);
            return result;
        }

        public string ConvertFromPython(string pythonExpr) {
            // C++ access uses "->", so "obj.name" becomes "obj->Name" before the Pascal-case
            // helper runs.
            string convertedPython = System.Text.RegularExpressions.Regex.Replace(pythonExpr, @"\.(\w)", match => {
                return GetStructureAttributeAccessOperator() + match.Groups[1].Value.ToUpper();
            });
            return CppHelpers.ConvertToPascalCase(convertedPython);
        }

        public string ConvertCustomDocumentationPart(string customPart) {
            // Only link text without quotes or spaces is matched; the href and tags are copied
            // back unchanged around the converted text.
            string localLinkRegexPattern = @"(<a href=""[^""]*"">)([^"" ]*)(</a>)";
            string convertedPart = System.Text.RegularExpressions.Regex.Replace(customPart, localLinkRegexPattern, match => {
                return match.Groups[1].Value + ConvertFromPython(match.Groups[2].Value) + match.Groups[3].Value;
            });
            return convertedPart;
        }

        protected string MakeSharedPointer(string typeName) {
            return "std::shared_ptr<" + typeName + ">";
        }

        protected string MakeOptional(string typeName) {
            return "std::optional<" + typeName + ">";
        }
        
        private string MakeRValueReference(string typeName) {
            return typeName + "&&";
        }

        /// <summary>
        /// With constant true, "X" becomes "const X&amp;"; otherwise "X&amp;".
        /// </summary>
        protected string MakeReference(string typeName, bool constant) {
            string qualifier = constant ? "const " : "";
            return qualifier + typeName + "&";
        }

        /// <summary>
        /// Shared by both overloads and the subclass so every dynamic object handle gets the same
        /// suffix.
        /// </summary>
        protected string MakeHandle(string typeName) {
            return typeName + "Handle";
        }
    }
}
