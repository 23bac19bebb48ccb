/*
 * Represents a named enumeration holding item and short-description children. Parsing requires a
 * value-type attribute and reads an optional hidden-from-documentation-menu flag that accepts only
 * true or false. Cloning copies both settings before delegating to the base clone.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace BrimeTor.IdlProcessing.Nodes
{
	public class EnumerationNode : NodeBase, ITypeCapableNode
	{
		public EnumerationNode()
		{
			// The flag starts false, so an omitted attribute leaves the enumeration not hidden.
			IsHiddenFromDocumentationMenu = false;
		}

		public string Type { get; private set; }

		public bool IsHiddenFromDocumentationMenu { get; private set; }

		protected override void FillData(XmlNode root)
		{
			base.FillData(root);

			if (Name == "")
			{
				throw new XmlException("The enumeration must have a name specified.");
			}

			Type = Tools.GetNodeAttribute(root, "value-type", "");

			if (Type == "")
			{
				throw new XmlException(string.Format("The enumeration '{0}' must have a value-type specified.", Name));
			}

			string isHiddenFromDocumentationMenuAttribute = Tools.GetNodeAttribute(root, "hidden-from-documentation-menu", "");

			// This is an exact, case-sensitive match: True or TRUE is not accepted and falls to
			// the error below. An empty attribute keeps the value the flag already has.
			if (isHiddenFromDocumentationMenuAttribute == "true")
			{
				IsHiddenFromDocumentationMenu = true;
			}
			else if (isHiddenFromDocumentationMenuAttribute != "" && isHiddenFromDocumentationMenuAttribute != "false")
			{
				throw new XmlException("Attribute 'hidden-from-documentation-menu' " +
					"of the item '" + Name + "' can be either omitted, 'true' or 'false'. " +
					"But it's " + isHiddenFromDocumentationMenuAttribute);
			}
		}

		protected override bool IsChildNodeSupported(NodeBase node)
		{
			Type nodeType = node.GetType();
			if (nodeType == typeof(EnumerationItemNode)
				|| nodeType == typeof(ShortDescriptionNode))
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
			EnumerationNode enumeratorNode = (EnumerationNode)inputNode;
			Type = enumeratorNode.Type;
			IsHiddenFromDocumentationMenu = enumeratorNode.IsHiddenFromDocumentationMenu;

			base.CloneAndExpand(inputNode, memberSets);
		}

		protected override bool IsTheSameAs(XmlNode node) { return false; }
	}
}
