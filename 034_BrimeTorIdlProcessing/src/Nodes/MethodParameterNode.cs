/*
 * Represents a named method parameter with a required type and, when the type is list, a required
 * list-item-type. IsList is true exactly when a list item type is stored. Only a short description
 * may be nested, and cloning copies the type pair before the base clone.
 */
using System.Xml;
using System.Collections.Generic;

namespace BrimeTor.IdlProcessing.Nodes
{
	public class MethodParameterNode : NodeBase, IListTypeCapableNode, ITypeCapableNode
	{
		public string Type { get; private set; }

		public string ListItemType { get; private set; }

		public MethodParameterNode()
		{
			Type = "";
			ListItemType = "";
		}

		public override bool IsList()
		{
			return ListItemType != "";
		}

		protected override void FillData(XmlNode root)
		{
			base.FillData(root);

			if (Name == "")
				throw new XmlException("The method parameter must have a name specified.");

			string newtype = Tools.GetNodeAttribute(root, "type", "");
			// Any second non-empty type is rejected, even one equal to the stored type. An empty
			// attribute falls to the next check instead.
			if (Type != "" && newtype != "")
			{
				throw new XmlException(string.Format("Method parameter cannot have two different types: '{0}' and '{1}'", Type, newtype));
			}
			if (newtype == "")
				throw new XmlException("The method parameter " + Name + " must have a type specified.");

			Type = newtype;

			string newListItemType = Tools.GetNodeAttribute(root, "list-item-type", "");
			// Keeps type and item type consistent. For example, type list with item type string
			// passes, type int with item type string throws, and type list without an item type
			// throws.
			if (newListItemType != "" && Type != "list")
				throw new XmlException("Node '" + Name + "' has list-item-type specified, but it's not a list.");

			if (newListItemType == "" && Type == "list")
				throw new XmlException("Node '" + Name + "' is list, but it's list-item-type is not specified.");

			ListItemType = newListItemType;
		}

		protected override bool IsChildNodeSupported(NodeBase node)
		{
			return node.GetType() == typeof(ShortDescriptionNode);
		}

		protected override void CloneAndExpand(NodeBase inputNode, IEnumerable<MemberSetNode> memberSets)
		{
			MethodParameterNode parameterNode = (MethodParameterNode)inputNode;

			Type = parameterNode.Type;
			ListItemType = parameterNode.ListItemType;

			base.CloneAndExpand(inputNode, memberSets);
		}

		protected override bool IsTheSameAs(XmlNode node)
		{
			return false;
		}
	}
}
