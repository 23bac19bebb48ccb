/*
 * Decides which nodes of one IDL application tree may be emitted. It uses a license file of '+'
 * (allow) and '-' (deny) wildcard patterns, which are matched against dotted API paths built from
 * node tags. The constructor parses the file, then walks the whole tree once through
 * MarkLicensedNodes. That walk keeps a stack of enclosing containers, structures and dynamic
 * objects, and sets IsLicensed on nodes that pass, on the stacked nodes above them, on all their
 * descendants and on the non-scalar types they reference. FilterNodes only reads those flags, so
 * all marking is finished before any filtering happens.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using BrimeTor.IdlProcessing.Filters;
using BrimeTor.IdlProcessing.LanguageConverters;
using BrimeTor.IdlProcessing.Nodes;
using BrimeTor.IdlProcessing.Utilities;

namespace BrimeTor.CodeGenerator.Filters
{
    public class LicensedNodeFilter : INodeFilter
    {
        /// <summary>
        /// Anchored regex strings built from '+' rows; a path must match at least one of these to
        /// pass.
        /// </summary>
        private readonly List<string> licenseWhiteList = new List<string>();

        /// <summary>
        /// Anchored regex strings built from '-' rows; a path matching any of these fails even when
        /// it is also whitelisted.
        /// </summary>
        private readonly List<string> licenseBlackList = new List<string>();

        /// <summary>
        /// Enclosing nodes of the node being visited, innermost on top; MarkLicensedNodes pushes
        /// and pops them so the stack's tags form the prefix of the current API path.
        /// </summary>
        private readonly Stack<NodeBase> apiFullPath = new Stack<NodeBase>();

        private readonly ApplicationNode applicationNode;

        private readonly LinkedNodeFinder linkedNodeFinder;

        /// <summary>
        /// Turns language-neutral names into the C# form stored in each node's Tag, which is the
        /// text the license patterns are matched against.
        /// </summary>
        private readonly ILanguageConverter languageConverter = new CSharpConverter();

        private readonly bool privateNodesAllowed;

        private readonly bool hiddenNodesAllowed;

        private readonly bool printLicenseInfo;

        /// <summary>
        /// Names of declarations already pulled in as referenced types or links; checked before
        /// recursing, so self- or mutually-referencing types are marked only once and the recursion
        /// ends.
        /// </summary>
        private readonly List<string> referencedTypes = new List<string>();

        public LicensedNodeFilter(
            ApplicationNode applicationNode,
            string licenseDefinitionFilePath,
            bool privateNodesAllowed = false,
            bool hiddenNodesAllowed = false)
        {
            this.applicationNode = applicationNode ?? throw new ArgumentNullException("applicationNode");

            this.privateNodesAllowed = privateNodesAllowed;
            this.hiddenNodesAllowed = hiddenNodesAllowed;

            linkedNodeFinder = new LinkedNodeFinder(applicationNode);

            // The root is marked licensed whether or not its own path matches any pattern.
            applicationNode.IsLicensed = true;

            // The patterns must be loaded before marking, because MarkLicensedNodes consults them
            // for every node that is not yet licensed.
            ParseLicenseDefinitionFile(licenseDefinitionFilePath);
            MarkLicensedNodes(applicationNode);

            if (printLicenseInfo)
            {
                // The stack is emptied before a second pass that only traces each path with its
                // license state and changes no license flags.
                apiFullPath.Clear();
                MarkLicensedNodes(applicationNode, false, true);
            }
        }

        /// <summary>
        /// Lazily yields the nodes that survive three checks in order: private nodes are dropped
        /// unless allowed, hidden nodes unless allowed, and nodes not flagged by the constructor's
        /// marking pass. As an iterator, it checks nothing until the result is enumerated.
        /// </summary>
        public IEnumerable<T> FilterNodes<T>(IEnumerable<T> nodes, NodeBase parentNode = null)
            where T : NodeBase
        {
            foreach (T node in nodes)
            {
                if (node.IsPrivate && !privateNodesAllowed)
                {
                    continue;
                }

                if (node.IsHiddenFromDocumentation && !hiddenNodesAllowed)
                {
                    continue;
                }

                if (!node.IsLicensed)
                {
                    continue;
                }

                yield return node;
            }
        }

        /// <summary>
        /// Recursively tags each node, maintains the path stack, decides the node's license and
        /// descends. isLicensed is true when a licensed ancestor or referencing node reached this
        /// one; the patterns are then skipped and the whole subtree is licensed. traceMode only
        /// writes paths and changes no license flags.
        /// </summary>
        private void MarkLicensedNodes(NodeBase node, bool isLicensed = false, bool traceMode = false)
        {
            // Enumeration items, structure items and short descriptions are never matched on their
            // own: unless they are reached from a licensed parent, neither they nor their children
            // are visited.
            if (node is EnumerationItemNode && !isLicensed || node is StructureItemNode && !isLicensed
                || node is ShortDescriptionNode && !isLicensed)
            {
                return;
            }

            var isTopContainerNode = false;

            // Top containers get fixed tags (a group gets its C# name) and are pushed, so their
            // tag prefixes every path below them.
            if (node is EnumerationsNode)
            {
                isTopContainerNode = true;
                node.Tag = "Enumerations";
                apiFullPath.Push(node);
            }
            else if (node is DataStructuresNode)
            {
                isTopContainerNode = true;
                node.Tag = "Structures";
                apiFullPath.Push(node);
            }
            else if (node is DynamicObjectsNode)
            {
                isTopContainerNode = true;
                node.Tag = "DynamicObjects";
                apiFullPath.Push(node);
            }
            else if (node is GroupNode)
            {
                isTopContainerNode = true;
                node.Tag = this.GetCSharpName(node.Name);
                apiFullPath.Push(node);
            }

            // Every other node is tagged with its C# name; an empty or null name gives an empty
            // tag.
            if (!isTopContainerNode)
            {
                node.Tag = this.GetCSharpName(node.Name);
            }

            // Structures and dynamic objects are pushed after tagging so that their members' paths
            // include them; the matching pop happens after the children are visited.
            if (node is StructureNode)
            {
                apiFullPath.Push(node);
            }
            else if (node is DynamicObjectNode)
            {
                apiFullPath.Push(node);
            }

            if (traceMode)
            {
                string fullApiPath = this.GetFullApiPath(node);
                Trace.WriteLine("[LicensedDocumentationFilter] " + fullApiPath + " [" + (node.IsLicensed ? "YES" : "No") + "]");
            }

            // Containers are never matched themselves; they become licensed only when something
            // inside them passes (via the stack loop below) or when a pulled-in declaration
            // belongs to them.
            if (!isLicensed && !isTopContainerNode && !traceMode)
            {
                if (this.NodePassesLicenseFilter(node))
                {
                    node.IsLicensed = true;

                    // Every node on the stack is an enclosing container, structure or dynamic
                    // object, so licensing a member also licenses the chain above it; for path
                    // Structures.S.T, both the data-structures node and structure S are flagged.
                    for (int i = 0; i < apiFullPath.Count; i++)
                    {
                        NodeBase parentNode = apiFullPath.ElementAt(i);
                        parentNode.IsLicensed = true;
                    }

                    // Setting the local flag makes the block below and every child call treat this
                    // subtree as licensed, without consulting the patterns again.
                    isLicensed = true;
                }
            }

            if (isLicensed)
            {
                node.IsLicensed = true;

                // A licensed node that uses a non-scalar type also licenses that type's
                // declaration, along with the top container that declaration belongs to.
                string typeName = GetTypeReferencedByNode(node, true);
                if (typeName != null)
                {
                    // The declaration is looked up by exact neutral name among nodes whose
                    // IsTypeDeclaration is true; if none is found, nothing is pulled in.
                    NodeBase typeDeclaratioNode = applicationNode.FindNode(item => item.IsTypeDeclaration && item.Name == typeName);

                    if (typeDeclaratioNode != null && !referencedTypes.Contains(typeName))
                    {
                        referencedTypes.Add(typeName);
                        LicenseTopContainerNode(typeDeclaratioNode);
                        // This recursion runs in the middle of the current walk; it pushes and
                        // pops its own structure or dynamic object, so the stack is balanced again
                        // afterwards.
                        MarkLicensedNodes(typeDeclaratioNode, true);
                    }
                }

                // A short description containing an @link licenses the node that link resolves to,
                // just as a referenced type is licensed.
                if (node is ShortDescriptionNode shortDescriptionNode)
                {
                    NodeBase linkedNode = linkedNodeFinder.GetLinkedNode(shortDescriptionNode.InnerText);

                    if (linkedNode != null && !referencedTypes.Contains(linkedNode.Name))
                    {
                        referencedTypes.Add(linkedNode.Name);
                        LicenseTopContainerNode(linkedNode);
                        MarkLicensedNodes(linkedNode, true);
                    }
                }
            }

            // Children inherit this node's decision: once a node is licensed, every descendant is
            // licensed too.
            foreach (NodeBase child in node.GetChildren())
            {
                MarkLicensedNodes(child, isLicensed, traceMode);
            }

            // Pops exactly what was pushed above, so the stack again holds only this node's
            // ancestors before the next sibling is visited.
            if (isTopContainerNode || node is DynamicObjectNode || node is StructureNode)
            {
                apiFullPath.Pop();
            }
        }

        /// <summary>
        /// Flags the application's top container that matches the kind of a pulled-in declaration
        /// (enumeration, structure or dynamic object); any other kind changes nothing.
        /// </summary>
        private void LicenseTopContainerNode(NodeBase node)
        {
            if (node is EnumerationNode)
            {
                applicationNode.GetEnumerationsNode().IsLicensed = true;
                return;
            }

            if (node is StructureNode)
            {
                applicationNode.GetDataStructuresNode().IsLicensed = true;
                return;
            }

            if (node is DynamicObjectNode)
            {
                applicationNode.GetDynamicObjectsNode().IsLicensed = true;
                return;
            }
        }

        /// <summary>
        /// For list-capable nodes, returns the list item type when one is set, otherwise the node's
        /// Type; nodes without a type give null. With ignoreScalarTypes, built-in scalars also give
        /// null, so a list of int32 refers to nothing while a list of 'point' refers to 'point'.
        /// </summary>
        private string GetTypeReferencedByNode(NodeBase node, bool ignoreScalarTypes)
        {
            string type = null;

            if (node is IListTypeCapableNode listTypeCapableNode)
            {
                type = string.IsNullOrWhiteSpace(listTypeCapableNode.ListItemType) ? listTypeCapableNode.Type : listTypeCapableNode.ListItemType;
            }
            else if (node is ITypeCapableNode typeCapableNode)
            {
                type = typeCapableNode.Type;
            }

            if (ignoreScalarTypes && type != null && IsScalarType(type))
            {
                return null;
            }

            return type;
        }

        /// <summary>
        /// A path passes only if it matches some whitelist pattern and no blacklist pattern, so an
        /// empty whitelist lets nothing pass. Matching ignores case and each pattern is anchored at
        /// both ends: '+Structures.*' admits 'Structures.S.T' but not 'Groups.Structures.S'.
        /// </summary>
        private bool NodePassesLicenseFilter(NodeBase node)
        {
            string path = this.GetFullApiPath(node);
            bool isOnWhiteList = false;

            foreach (var item in this.licenseWhiteList)
            {
                Regex regex = new Regex(item, RegexOptions.Singleline | RegexOptions.IgnoreCase);
                if (regex.IsMatch(path))
                {
                    isOnWhiteList = true;
                    break;
                }
            }

            if (!isOnWhiteList)
            {
                return false;
            }

            foreach (var item in this.licenseBlackList)
            {
                Regex regex = new Regex(item, RegexOptions.Singleline | RegexOptions.IgnoreCase);
                if (regex.IsMatch(path))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Joins the stack's tags from outermost to innermost (ToArray lists the stack top first,
        /// hence the Reverse), then appends the node's own tag. With tags Structures and S on the
        /// stack, a member tagged T gives 'Structures.S.T'; with an empty stack the result is just
        /// the node's tag.
        /// </summary>
        private string GetFullApiPath(NodeBase node)
        {
            NodeBase[] array = this.apiFullPath.ToArray();
            var item = string.Join(".", array.AsEnumerable().Reverse().Select(obj => obj.Tag));

            if (this.apiFullPath.Count != 0)
            {
                item += '.';
            }

            item += node.Tag;
            return item.ToString();
        }

        /// <summary>
        /// Reads the license file line by line: blank lines and lines starting with '#' are
        /// skipped, '+pattern' adds an allow rule and '-pattern' a deny rule, each converted from
        /// wildcards to regex. Any other line aborts construction with a FormatException.
        /// </summary>
        private void ParseLicenseDefinitionFile(string licenseDefinitionFilePath)
        {
            string[] rows = File.ReadAllLines(licenseDefinitionFilePath);

            foreach (string row in rows)
            {
                string r = row.Trim();
                if (r.StartsWith("#") || r.Length == 0)
                {
                    continue;
                }

                if (r.StartsWith("+"))
                {
                    // Allow

                    string substring = r.Substring(1).Trim();
                    string regex = StringTools.WildCardToRegex(substring);
                    licenseWhiteList.Add(regex);
                }
                else if (r.StartsWith("-"))
                {
                    // Deny

                    string substring = r.Substring(1).Trim();
                    string regex = StringTools.WildCardToRegex(substring);
                    licenseBlackList.Add(regex);
                }
                else
                {
                    throw new System.FormatException("Invalid format of license definition file; '+' or '-' expected.");
                }
            }
        }

        /// <summary>
        /// Returns an empty string for a null or empty name instead of passing it to the converter.
        /// </summary>
        private string GetCSharpName(string languageNetralName)
        {
            if (string.IsNullOrEmpty(languageNetralName))
            {
                return "";
            }

            return this.languageConverter.GetMethodName(languageNetralName);
        }

        /// <summary>
        /// Neutral names of the built-in types treated as scalar; references to these are not
        /// followed when licensing.
        /// </summary>
        private bool IsScalarType(string typeName)
        {
            return typeName == "int32" || typeName == "int64" || typeName == "double" || typeName == "string" || typeName == "bool";
        }
    }
}
