/*
 * Filters a sequence of nodes of one node type, optionally given their parent node.
 */
using System.Collections.Generic;
using BrimeTor.IdlProcessing.Nodes;

namespace BrimeTor.IdlProcessing.Filters {
    public interface INodeFilter {
        IEnumerable<T> FilterNodes<T>(IEnumerable<T> nodes, NodeBase parentNode=null) where T : NodeBase;
    }
}
