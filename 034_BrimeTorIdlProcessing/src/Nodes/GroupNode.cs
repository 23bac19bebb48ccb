/*
 * Represents a named group that can nest further groups, members, properties, methods, events and
 * a short description, so groups can form a recursive tree. HeaderFileName is settable from
 * outside and is not filled in by this class.
 */
using System;
using System.Xml;

namespace BrimeTor.IdlProcessing.Nodes
{
	public class GroupNode : NodeBase
	{
		public string HeaderFileName { get; set; }

		protected override void FillData(XmlNode root)
		{
			base.FillData(root);

			if (Name == "")
			{
				throw new XmlException("The Group must have a name specified.");
			}
		}

		protected override bool IsChildNodeSupported(NodeBase node)
		{
			Type nodeType = node.GetType();
			if (nodeType == typeof(GroupNode)
				|| nodeType == typeof(MembersNode)
				|| nodeType == typeof(PropertyNode)
				|| nodeType == typeof(MethodNode)
				|| nodeType == typeof(EventNode)
				|| nodeType == typeof(ShortDescriptionNode)
				)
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
