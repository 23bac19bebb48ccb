/*
 * Represents one enumeration entry that must carry both a name and a non-empty value attribute and
 * may hold only a short description child. Cloning copies the value before the base clone runs.
 */
using System.Collections.Generic;
using System.Xml;

namespace BrimeTor.IdlProcessing.Nodes
{
	public class EnumerationItemNode : NodeBase
	{
		public string Value { get; private set; }

		protected override void FillData(XmlNode root)
		{
			base.FillData(root);

			if (Name == "")
			{
				throw new XmlException("The enumeration item must have a name specified.");
			}

			Value = Tools.GetNodeAttribute(root, "value", "");
			if (Value == "")
			{
				throw new XmlException(string.Format("The enumeration item '{0}' must have a non-empty value specified.", Name));
			}

		}

		protected override bool IsChildNodeSupported(NodeBase node)
		{
			return node.GetType() == typeof(ShortDescriptionNode);
		}

		protected override void CloneAndExpand(NodeBase inputNode, IEnumerable<MemberSetNode> memberSets)
		{
			EnumerationItemNode inputEnumerationItem = (EnumerationItemNode)inputNode;
			Value = inputEnumerationItem.Value;

			base.CloneAndExpand(inputNode, memberSets);
		}

		/// <summary>
		/// Returns false for every XML node, whatever its content.
		/// </summary>
		protected override bool IsTheSameAs(XmlNode node)
		{
			return false;
		}
	}
}
