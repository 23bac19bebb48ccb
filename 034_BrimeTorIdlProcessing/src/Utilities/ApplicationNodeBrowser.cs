/*
 * Resolves dotted link paths, as written after '@' in documentation text, to nodes of an
 * application tree. GetLinkStartNode picks the starting container from the first segment.
 * FindLinkedNode then walks down one child per remaining segment, converting each segment to its
 * language-neutral name before comparing.
 */
using System.Collections.Generic;
using System.Linq;
using BrimeTor.IdlProcessing.Nodes;
using BrimeTor.IdlProcessing.Preprocessing;

namespace BrimeTor.IdlProcessing.Utilities
{
    public class ApplicationNodeBrowser
    {
        private readonly ApplicationNode applicationNode;

        private const string StructuresIdentifier = "Structures";
        private const string DynamicObjectsIdentifier = "DynamicObjects";
        private const string EnumerationsIdentifier = "Enumerations";

        private readonly IIdentifierConvertor identifierConvertor = new IdentifierConvertor();

        public ApplicationNodeBrowser(ApplicationNode applicationNode)
        {
            this.applicationNode = applicationNode;
        }

        /// <summary>
        /// Changes linkPath: a recognised container keyword is removed from the front. Any other
        /// first segment stays in place, and the search starts at the application root.
        /// </summary>
        public NodeBase GetLinkStartNode(string firstNodeName, List<string> linkPath)
        {
            switch (firstNodeName)
            {
                case StructuresIdentifier:
                    linkPath.RemoveAt(0);
                    return applicationNode.GetDataStructuresNode();

                case DynamicObjectsIdentifier:
                    linkPath.RemoveAt(0);
                    return applicationNode.GetDynamicObjectsNode();

                case EnumerationsIdentifier:
                    linkPath.RemoveAt(0);
                    return applicationNode.GetEnumerationsNode();
                default:
                    return applicationNode;
            }
        }

        public NodeBase FindLinkedNode(NodeBase node, List<string> linkPath)
        {
            if (!linkPath.Any())
            {
                return node;
            }

            string actualLinkNodeName = identifierConvertor.ConvertName(linkPath.First());
            linkPath.RemoveAt(0);

            NodeBase actualNode = node.GetChildren().FirstOrDefault(c => c.Name == actualLinkNodeName);

            if (actualNode == null)
            {
                return null;
            }

            return FindLinkedNode(actualNode, linkPath);
        }
    }
}
