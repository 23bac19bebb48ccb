/*
 * Represents a named property with a required type, an optional read-only flag and, for list
 * types, a required list-item-type. FillData checks these attributes in order and throws
 * XmlException on the first bad one. Cloning copies all three values before the base clone, and
 * only a short description may be nested.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace BrimeTor.IdlProcessing.Nodes
{
	public class PropertyNode : NodeBase, IListTypeCapableNode, ITypeCapableNode
	{
		public string Type { get; private set; }

		public bool IsReadOnly { get; private set; }

		public string ListItemType { get; private set; }

		public PropertyNode()
		{
			Type = "";
			IsReadOnly = false;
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
			{
				throw new XmlException("The property must have a name specified.");
			}

			string newType = Tools.GetNodeAttribute(root, "type", "");
			// A stored type and a different non-empty new type conflict; an identical repeat is
			// accepted.
			if (Type != "" && newType != "" && Type != newType)
			{
				throw new XmlException(string.Format("Method parameter '{0}' cannot have two different types: '{1}' and '{2}'", Name, Type, newType));
			}
			if (newType == "")
			{
				throw new XmlException("The property " + Name + " must have a type specified.");
			}
			Type = newType;

			string newIsReadOnly = Tools.GetNodeAttribute(root, "read-only", "");
			// Only the exact strings true and false are valid. The value false or an omitted
			// attribute leaves IsReadOnly as it was, false by default, rather than resetting it.
			if (newIsReadOnly == "true")
			{
				IsReadOnly = true;
			}
			else if (newIsReadOnly != "" && newIsReadOnly != "false")
			{
				throw new XmlException("The property " + Name + " read-only attribute can be either omitted, 'true' or 'false'. But it is " + newIsReadOnly);
			}

			string newListItemType = Tools.GetNodeAttribute(root, "list-item-type", "");
			// For example, type list with list-item-type int stores int and makes IsList return
			// true, while type int with any item type throws.
			if (newListItemType != "" && Type != "list")
			{
				throw new XmlException("Node '" + Name + "' has list-item-type specified, but it's not a list.");
			}

			if (newListItemType == "" && Type == "list")
			{
				throw new XmlException("Node '" + Name + "' is list, but it's list-item-type is not specified.");
			}

			ListItemType = newListItemType;
		}

		protected override bool IsChildNodeSupported(NodeBase node)
		{
			return node.GetType() == typeof(ShortDescriptionNode);
		}

		protected override void CloneAndExpand(NodeBase inputNode, IEnumerable<MemberSetNode> memberSets)
		{
			PropertyNode propertyNode = (PropertyNode)inputNode;

			Type = propertyNode.Type;
			IsReadOnly = propertyNode.IsReadOnly;
			ListItemType = propertyNode.ListItemType;

			base.CloneAndExpand(inputNode, memberSets);
		}

		protected override bool IsTheSameAs(XmlNode node)
		{
			return false;
		}
	}
}
