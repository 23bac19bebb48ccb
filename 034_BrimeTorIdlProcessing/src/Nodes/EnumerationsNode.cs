/*
 * Container whose only accepted children are enumeration nodes; every other node type is rejected
 * by exact type comparison.
 */
using System;

namespace BrimeTor.IdlProcessing.Nodes
{
	public class EnumerationsNode : NodeBase
	{
		protected override bool IsChildNodeSupported(NodeBase node)
		{
			Type nodeType = node.GetType();
			if (nodeType == typeof(EnumerationNode))
			{
				return true;
			}
			else
			{
				return false;
			}
		}
	}
}
