/*
 * Container of member-set nodes that hands its member-set children to callers, in child order,
 * through GetMemberSets.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.IdlProcessing.Nodes
{
	public class MemberSetsNode : NodeBase
	{
		internal IEnumerable<MemberSetNode> GetMemberSets()
		{
			// OfType yields lazily, so changes made to children later show up when the result is
			// enumerated.
			return this.children.OfType<MemberSetNode>();
		}

		protected override bool IsChildNodeSupported(NodeBase node)
		{
			Type nodeType = node.GetType();
			if (nodeType == typeof(MemberSetNode))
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
