/*
 * Represents a named set of groups, member lists, properties, methods and events. Unlike most
 * nodes it cannot be cloned: CloneAndExpand always throws, and IsTheSameAs reports false for any
 * XML node.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace BrimeTor.IdlProcessing.Nodes
{
	public class MemberSetNode : NodeBase
	{
		protected override void FillData(XmlNode root)
		{
			base.FillData(root);

			if (Name == "")
			{
				throw new XmlException("The MemberSet node must have a name specified.");
			}
		}

		protected override bool IsChildNodeSupported(NodeBase node)
		{
			Type nodeType = node.GetType();
			if (nodeType == typeof(GroupNode)
				|| nodeType == typeof(MembersNode)
				|| nodeType == typeof(PropertyNode)
				|| nodeType == typeof(MethodNode)
				|| nodeType == typeof(EventNode))
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		protected override void CloneAndExpand(NodeBase inputNode, IEnumerable<MemberSetNode> memberSets)
		{
			// The base clone is never reached, so any clone pass that meets a member set stops
			// with this exception.
			throw new Exception(string.Format("MemberSetNode '{0}' can't be expanded.", Name));
		}

		protected override bool IsTheSameAs(XmlNode node) { return false; }
	}
}
