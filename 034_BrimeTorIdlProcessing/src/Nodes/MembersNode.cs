/*
 * Represents a leaf element that names a source attribute. It takes no children, and it throws if
 * it is cloned.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace BrimeTor.IdlProcessing.Nodes
{
	public class MembersNode : NodeBase
	{
		public MembersNode()
		{
			Source = "";
		}
		public string Source { get; private set; }

		protected override void FillData(XmlNode root)
		{
			base.FillData(root);

			string newSource = Tools.GetNodeAttribute(root, "source", "");
			// If the node already holds a source from an earlier FillData call, a different
			// non-empty value is rejected. The same value or an empty one passes this check.
			if (Source != "" && newSource != "" && newSource != Source)
			{
				throw new XmlException(string.Format(
					"Member '{0}' cannot have two different source attributes: '{1}' and '{2}'",
					Name,
					Source,
					newSource));
			}
			Source = newSource;

			// Because Source was just overwritten, an empty attribute fails here even when an
			// earlier call had set a source.
			if (Source == "")
			{
				throw new XmlException("The members node must have a source specified.");
			}
		}

		protected override bool IsTheSameAs(XmlNode node)
		{
			return false;
		}

		protected override bool IsChildNodeSupported(NodeBase node)
		{
			return false;
		}

		protected override void CloneAndExpand(NodeBase inputNode, IEnumerable<MemberSetNode> memberSets)
		{
			throw new Exception(string.Format("MembersNode '{0}' can't be expanded.", Name));
		}
	}
}
