/*
 * Container that accepts only dynamic-object nodes as children, matched by exact type.
 */
namespace BrimeTor.IdlProcessing.Nodes
{
	public class DynamicObjectsNode : NodeBase
	{
		protected override bool IsChildNodeSupported(NodeBase node)
		{
			return node.GetType() == typeof(DynamicObjectNode);
		}
	}
}
