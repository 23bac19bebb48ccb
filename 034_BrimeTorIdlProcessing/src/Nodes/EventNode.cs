/*
 * Represents a named event whose data-type attribute is required. Only a short description may be
 * nested under it, and cloning copies the data type.
 */
using System.Collections.Generic;
using System.Xml;

namespace BrimeTor.IdlProcessing.Nodes
{
	public class EventNode : NodeBase
	{
		public string DataType { get; private set; }

		protected override bool IsChildNodeSupported(NodeBase node)
		{
			return node.GetType() == typeof(ShortDescriptionNode);
		}

		protected override void FillData(XmlNode root)
		{
			base.FillData(root);

			if (Name == "")
			{
				throw new XmlException("The event must have a name specified.");
			}

			string nodeDataType = Tools.GetNodeAttribute(root, "data-type", "");
			// An empty attribute keeps any data type already on the node, so the check below fails
			// only when none was ever set.
			if (!string.IsNullOrEmpty(nodeDataType))
			{
				DataType = nodeDataType;
			}

			if (string.IsNullOrEmpty(DataType))
			{
				throw new XmlException($"The event {Name} must have a data type specified.");
			}
		}

		protected override void CloneAndExpand(NodeBase inputNode, IEnumerable<MemberSetNode> memberSets)
		{
			EventNode eventNode = (EventNode)inputNode;
			DataType = eventNode.DataType;
			base.CloneAndExpand(inputNode, memberSets);
		}
	}
}
