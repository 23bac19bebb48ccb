/*
 * Extends the C++ converter so structure and dynamic-object type names carry namespace qualifiers
 * derived from the product namespace and the root node's name. The constructor builds the full
 * prefixes once. On each call, the type name is looked up in the root node's structure and
 * dynamic-object lists to decide which prefix applies. Decorator flags then choose between full,
 * product-relative, short, alias and no qualification. The Handle suffix and shared_ptr wrapper
 * come after the qualifier, so they wrap the already qualified name.
 */
using System;
using System.Linq;

using ApplicationNodeC = BrimeTor.IdlProcessing.Nodes.ApplicationNode;
using DataStructuresNodeC = BrimeTor.IdlProcessing.Nodes.DataStructuresNode;
using DynamicObjectsNodeC = BrimeTor.IdlProcessing.Nodes.DynamicObjectsNode;
using DynamicObjectNodeC = BrimeTor.IdlProcessing.Nodes.DynamicObjectNode;
using GroupNodeC = BrimeTor.IdlProcessing.Nodes.GroupNode;

using CppHelpers = BrimeTor.IdlProcessing.Utilities.LanguageConvertersHelper;

namespace BrimeTor.IdlProcessing.LanguageConverters {
    public class CppConverterWithNamespace : CppConverter {
        /// <summary>
        /// Its data-structure and dynamic-object nodes are searched on every call to classify a
        /// type name.
        /// </summary>
        ApplicationNodeC rootNode;

        private const string NamespaceStructures = "Structures";
        private const string NamespaceDynamicObjectProxies = "DynamicObjects::Proxies";
        private const string NamespaceDynamicObjectHandles = "DynamicObjects::Handles";
        /// <summary>
        /// Assigned only in the constructor; for product "BrimeTor" and root namespace N,
        /// structures use "BrimeTor::Libraries::N::Structures".
        /// </summary>
        private string namespacePrefixStructures;
        /// <summary>
        /// Proxies live under the client namespace, while structures and handles live under the
        /// library namespace.
        /// </summary>
        private string namespacePrefixDynamicObjectProxies;
        private string namespacePrefixDynamicObjectHandles;

        private readonly string productNamespace;
        /// <summary>
        /// Kept so the default decorator mode can strip it from full qualifiers.
        /// </summary>
        private readonly string rootNamespace;
        private readonly string rootNodeNamespace;

        public CppConverterWithNamespace( ApplicationNodeC rootNode, string productNamespace ) : base(productNamespace) {
            this.rootNode = rootNode;
            this.productNamespace = productNamespace;
            rootNamespace = productNamespace + "::Clients";
            // GetNamespaceName prefixes an underscore when the root node's name converts to the
            // product namespace itself.
            rootNodeNamespace = rootNamespace + "::" + GetNamespaceName (rootNode.Name);

            var libraryNamespace = productNamespace + "::Libraries::" + GetNamespaceName(rootNode.Name);
            namespacePrefixStructures = libraryNamespace + "::Structures";
            namespacePrefixDynamicObjectProxies = rootNodeNamespace + "::DynamicObjects::Proxies";
            namespacePrefixDynamicObjectHandles = libraryNamespace + "::DynamicObjects::Handles";
        }

        /// <summary>
        /// Overrides the base spelling, so the base list overload also uses these qualified names
        /// for list items.
        /// </summary>
        public override string GetTypeName(string typeName, bool isDynamicObject = false, TypeDecorator decorator = TypeDecorator.None) {
            switch (typeName) {
                case "":
                case "int":
                case "int32":
                case "int64":
                case "void":
                case "double":
                case "bool":
                case "string":
                case "numpy.ndarray":
                    // Primitives and ndarray ignore every namespace decorator.
                    return base.GetTypeName(typeName, isDynamicObject, decorator);
                case "byte-array":
                    // By default this gives "BrimeTor::Common::ByteArrayPtr". The product
                    // namespace is not used here.
                    var nameSpace = (decorator.HasFlag(TypeDecorator.NoNamespace) || (decorator.HasFlag(TypeDecorator.ShortNamespace))) ? "" : "BrimeTor::";
                    // With no decorator the result is "BrimeTor::Common::ByteArrayPtr" and
                    // ShortNamespace gives "Common::ByteArrayPtr". NoNamespace gives
                    // "ByteArrayPtr", and NoNamespace with ForHeader gives "Common::ByteArrayPtr".
                    var common = (decorator.HasFlag(TypeDecorator.NoNamespace) && !decorator.HasFlag(TypeDecorator.ForHeader)) ? "" : "Common::";
                    return nameSpace + common + "ByteArrayPtr";
            }

            // Non-primitive names carry no Optional wrapping here; only Handle and Pointer are
            // applied after qualification.
            string result = CppHelpers.GetCapitalizedWords(typeName);
            string namespaceText = GetNamespaceText(typeName, isDynamicObject, decorator);

            result = namespaceText + result;

            if (isDynamicObject)
                result = MakeHandle(result);

            if (decorator.HasFlag(TypeDecorator.Pointer))
                result = MakeSharedPointer(result);

            return result;
        }

        /// <summary>
        /// Flags are checked in a fixed order, so when several are set the first one wins:
        /// NoNamespace, then AliasNamespaceStructuresOnly, AliasNamespace, ShortNamespace,
        /// FullNamespace, and finally the default.
        /// </summary>
        private string GetNamespaceText(string typeName, bool isDynamicObject, TypeDecorator decorator) {
            string namespaceText = string.Empty;
            if (decorator.HasFlag(TypeDecorator.NoNamespace)) {
                // Even with NoNamespace, a dynamic-object handle still gets its short qualifier;
                // in that case a structure name gets "Structures::" and an unregistered name gets
                // "::".
                namespaceText = isDynamicObject ? GetShortNamespaceText(typeName, isDynamicObject) : string.Empty;
            }
            else {
                // Only structures are qualified in this mode; every other name gets an empty
                // qualifier and the later branches are skipped.
                if (decorator.HasFlag(TypeDecorator.AliasNamespaceStructuresOnly)) {
                    if (IsStructureName(typeName)) {
                        namespaceText = "Structures::";
                    }

                    return namespaceText;
                }
                else if (decorator.HasFlag(TypeDecorator.AliasNamespace)) {
                    namespaceText = GetAliasNamespaceText(typeName, isDynamicObject);
                }
                else if (decorator.HasFlag(TypeDecorator.ShortNamespace)) {
                    namespaceText = GetShortNamespaceText(typeName, isDynamicObject);
                }
                else if (decorator.HasFlag(TypeDecorator.FullNamespace)) {
                    namespaceText = GetFullNamespaceText(typeName, isDynamicObject);
                }
                else {
                    // The default mode strips the client root first, then the product, so
                    // "BrimeTor::Clients::N::DynamicObjects::Proxies::" becomes
                    // "N::DynamicObjects::Proxies::". A structure prefix becomes
                    // "Libraries::N::Structures::".
                    namespaceText = GetFullNamespaceText(typeName, isDynamicObject);
                    if (namespaceText.StartsWith(rootNamespace + "::"))
                        namespaceText = namespaceText.Substring(rootNamespace.Length + 2);
                    else if (namespaceText.StartsWith(productNamespace + "::"))
                        namespaceText = namespaceText.Substring(productNamespace.Length + 2);
                }
            }

            return namespaceText;
        }

        private string GetShortNamespaceText(string typeName, bool isDynamicObjectHandle) {
            if (IsStructureName(typeName)) {
                return "Structures::";
            }
            if (IsDynamicObjectName(typeName)) {
                if (isDynamicObjectHandle) {
                    return "DynamicObjects::Handles::";
                }
                return"DynamicObjects::Proxies::";
            }

            // Names that are neither structures nor dynamic objects get "::", which qualifies them
            // from the global scope.
            return "::";
        }

        private string GetAliasNamespaceText(string typeName, bool isDynamicObjectHandle) {
            if (IsStructureName(typeName)) {
                return "Structures::";
            } else if ( IsDynamicObjectName(typeName)) {
                if (isDynamicObjectHandle) {
                    return "Handles::";
                } else {
                    return "Proxies::";
                }
            }

            // In alias mode unregistered names stay unqualified, unlike the short and full modes.
            return "";
        }

        /// <summary>
        /// Structures are tested before dynamic objects, so a name listed in both gets the
        /// structure prefix.
        /// </summary>
        private string GetFullNamespaceText(string typeName, bool isDynamicObjectHandle) {
            if (IsStructureName(typeName)) {
                return namespacePrefixStructures + "::";
            }
            else if (IsDynamicObjectName(typeName)) {
                if(isDynamicObjectHandle) {
                    return namespacePrefixDynamicObjectHandles + "::";
                }
                return namespacePrefixDynamicObjectProxies + "::";
            }
            
            return "::";
        }

        private bool IsStructureName(string typeName) {
            // A null root node or a missing structures node makes every name count as
            // non-structure; otherwise all structures from GetStructures(true) are scanned for an
            // exact name match on each call.
            return rootNode?.GetDataStructuresNode() != null &&
                    rootNode.GetDataStructuresNode().GetStructures(true).Any(s => s.Name == typeName);
        }

        private bool IsDynamicObjectName(string typeName) {
            // Same lookup as for structures, using the dynamic-objects node.
            return rootNode?.GetDynamicObjectsNode() != null &&
                    rootNode.GetDynamicObjectsNode().GetDynamicObjects(true).Any(o => o.Name == typeName);
        }
    }
}
