/*
 * Root node of one parsed IDL application. Parsing fills the name and requires the project-name
 * and root-module-dir attributes, and only group, enumerations, member-sets, data-structures,
 * static-tree and dynamic-objects nodes are accepted as children. Expansion copies a parsed tree
 * into this node, passes along the source's member sets, then checks every group for conflicting
 * overloads. The Get...Node accessors return the first child of each container kind, or null when
 * there is none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace BrimeTor.IdlProcessing.Nodes
{
    public class ApplicationNode : NodeBase
    {
        public string ProjectName { get; private set; }

        public string RootModuleDir { get; private set; }

        public bool WarningOccurred { get; private set; }

        public bool WarningSuppressed { get; set; }

        public bool MultipleSessionsSupported { get; set; }

        public EnumerationsNode GetEnumerationsNode()
        {
            return children.OfType<EnumerationsNode>().FirstOrDefault();
        }

        public MemberSetsNode GetMemberSetsNode()
        {
            return children.OfType<MemberSetsNode>().FirstOrDefault();
        }

        public DataStructuresNode GetDataStructuresNode()
        {
            return children.OfType<DataStructuresNode>().FirstOrDefault();
        }

        public DynamicObjectsNode GetDynamicObjectsNode()
        {
            return children.OfType<DynamicObjectsNode>().FirstOrDefault();
        }

        public StaticTreeNode GetStaticTreeNode()
        {
            return children.OfType<StaticTreeNode>().FirstOrDefault();
        }

        public void Parse(XmlNode root)
        {
            FillData(root);
        }

        public void ExpandTree(ApplicationNode inputNode)
        {
            CloneAndExpand(inputNode, inputNode.GetMemberSetsNode()?.GetMemberSets());
        }

        /// <summary>
        /// Base parsing runs first so that Name is available; each required attribute that is
        /// missing or empty throws an XmlException.
        /// </summary>
        protected override void FillData(XmlNode root)
        {
            base.FillData(root);

            if (Name == "")
            {
                throw new XmlException("The application must have a name specified.");
            }

            ProjectName = Tools.GetNodeAttribute(root, "project-name", "");
            if (ProjectName == "")
            {
                throw new XmlException("The application item must have a project name specified.");
            }

            RootModuleDir = Tools.GetNodeAttribute(root, "root-module-dir", "");
            if (RootModuleDir == "")
            {
                throw new XmlException("The application item must have a root module dir specified.");
            }
        }

        protected override bool IsChildNodeSupported(NodeBase node)
        {
            // Compares exact runtime types, so a subclass of an accepted node type is refused.
            Type nodeType = node.GetType();

            if (nodeType == typeof(GroupNode) || nodeType == typeof(EnumerationsNode)
                || nodeType == typeof(MemberSetsNode) || nodeType == typeof(DataStructuresNode)
                || nodeType == typeof(StaticTreeNode) || nodeType == typeof(DynamicObjectsNode))
            {
                return true;
            }

            return false;
        }

        protected override void CloneAndExpand(NodeBase inputNode, IEnumerable<MemberSetNode> memberSets)
        {
            // An application without a member-sets node expands with an empty list rather than
            // null.
            if (memberSets == null)
                memberSets = new List<MemberSetNode>();

            ApplicationNode sourceNode = (ApplicationNode)inputNode;
            ProjectName = sourceNode.ProjectName;
            RootModuleDir = sourceNode.RootModuleDir;

            // The duplicate check needs the finished tree, so it runs only after base expansion.
            base.CloneAndExpand(inputNode, memberSets);
            this.CheckDuplicateMethods(this);
        }

        /// <summary>
        /// Walks this node and its groups recursively. For each pair of same-named methods, both
        /// must have a return of equal Type or neither may have one. If the parameter counts are
        /// equal, at least one position must differ in type for the pair to count as a real
        /// overload. Each pair is visited from both sides, which does not change the outcome.
        /// </summary>
        private void CheckDuplicateMethods(NodeBase node)
        {
            foreach (var method in node.GetMethods())
            {
                var overloadMethods = node.GetMethods().Where(m => (m.Name == method.Name) && (m != method));

                foreach (var overloadMethod in overloadMethods)
                {
                    var originalReturn = method.GetMethodResult();
                    var overloadReturn = overloadMethod.GetMethodResult();

                    // One overload returning int32 and another returning nothing, or one returning
                    // string, is rejected here.
                    if (originalReturn != null && overloadReturn == null
                        || originalReturn == null && overloadReturn != null
                        || originalReturn != null && overloadReturn != null && originalReturn.Type != overloadReturn.Type)
                    {
                        throw new Exception("There are overloaded methods with different return type:'" + method.Name + "' in the group '" + node.Name + "'.");
                    }

                    var originalParameters = method.GetMethodParameters();
                    var overloadParameters = overloadMethod.GetMethodParameters();
                    // Overloads with different parameter counts are always accepted.
                    if (originalParameters.Count() == overloadParameters.Count())
                    {
                        // This flag becomes true when a distinguishing parameter type is found; if
                        // it stays false, the two signatures are treated as duplicates.
                        bool parametersAreTheSame = false;
                        for (int i = 0; i < originalParameters.Count(); i++)
                        {
                            string originalType = originalParameters.ElementAt(i).Type;
                            string overloadType = overloadParameters.ElementAt(i).Type;

                            if (originalType != overloadType)
                            {
                                // int32 or int64 against double does not distinguish overloads, so
                                // f(int32) and f(double) are reported as duplicates, while
                                // f(int32) and f(int64), or f(int32) and f(string), are not.
                                if (((originalType == "int32") || (originalType == "int64")) && (overloadType == "double"))
                                    continue;
                                if (((overloadType == "int32") || (overloadType == "int64")) && (originalType == "double"))
                                    continue;


                                parametersAreTheSame = true;
                                break;
                            }
                        }
                        if (!parametersAreTheSame)
                        {
                            throw new Exception("There are two duplicate methods '" + method.Name + "' in the group '" + node.Name + "'.");
                        }
                    }
                }
            }

            // Each nested group is checked against its own methods only, so same-named methods in
            // different groups never conflict.
            foreach (var item in node.GetGroups())
            {
                CheckDuplicateMethods(item);
            }
        }
    }
}
