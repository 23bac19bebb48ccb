/*
 * Top-level node that accepts GroupNode children only by exact type, rejecting subclasses.
 */
namespace BrimeTor.IdlProcessing.Nodes {
    public class StaticTreeNode : NodeBase {
        protected override bool IsChildNodeSupported( NodeBase node ) {
            return node.GetType() == typeof( GroupNode );
        }
    }
}
