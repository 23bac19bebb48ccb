/*
 * Represents a method's result, described by a required type attribute and, when that type is
 * list, a required list-item-type. It needs no name and may hold only a short description. Cloning
 * copies both types before the base clone.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace BrimeTor.IdlProcessing.Nodes
{
	public class MethodResultNode : NodeBase, IListTypeCapableNode, ITypeCapableNode
	{
		public string Type { get; private set; }

		public string ListItemType { get; private set; }

		public MethodResultNode()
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

			string newType = Tools.GetNodeAttribute(root, "type", "");
			// Unlike parameters, a repeated identical type is accepted here; only a different
			// non-empty type conflicts.
			if (Type != "" && newType != "" && Type != newType)
			{
				throw new XmlException(string.Format("Method parameter cannot have two different types: '{0}' and '{1}'", Type, newType));
			}
			if (newType == "")
				throw new XmlException("The method result " + Name + " must have a type specified.");

			Type = newType;

			string newListItemType = Tools.GetNodeAttribute(root, "list-item-type", "");
			if (newListItemType != "" && Type != "list")
				throw new XmlException("Node '" + Name + "' has list-item-type specified, but it's not a list.");

			// A result of type list without an item type throws, so ListItemType is non-empty
			// exactly for lists, which IsList relies on.
			if (newListItemType == "" && Type == "list")
				throw new XmlException("Node '" + Name + "' is list, but it's list-item-type is not specified.");

			ListItemType = newListItemType;
		}

		protected override bool IsTheSameAs(XmlNode node)
		{
			return false;
		}

		protected override bool IsChildNodeSupported(NodeBase node)
		{
			return node.GetType() == typeof(ShortDescriptionNode);
		}

		protected override void CloneAndExpand(NodeBase inputNode, IEnumerable<MemberSetNode> memberSets)
		{
			MethodResultNode parameterNode = (MethodResultNode)inputNode;
			Type = parameterNode.Type;
			ListItemType = parameterNode.ListItemType;

			base.CloneAndExpand(inputNode, memberSets);
		}
	}
}
