/*
 * Container node for the application's data structures; it accepts only children whose exact type
 * is StructureNode.
 */
using System;

namespace BrimeTor.IdlProcessing.Nodes
{
    public class DataStructuresNode : NodeBase
    {
        protected override bool IsChildNodeSupported(NodeBase node)
        {
            Type nodeType = node.GetType();

            if (nodeType == typeof(StructureNode))
            {
                return true;
            }

            return false;
        }
    }

}
