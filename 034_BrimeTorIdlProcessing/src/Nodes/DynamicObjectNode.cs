/*
 * Models a named dynamic-object element whose children may be methods, properties, members, events
 * and a short description, and lets callers ask whether any property or method child is present.
 * Parsing fails with XmlException when the name is empty.
 */
using System;
using System.Xml;

namespace BrimeTor.IdlProcessing.Nodes
{
	public class DynamicObjectNode : NodeBase
	{
		public bool HasProperties()
		{
			// Compares exact runtime types, so an instance of a type derived from PropertyNode
			// would not count.
			return children.Exists(x => x.GetType() == typeof(PropertyNode));
		}

		public bool HasMethods()
		{
			return children.Exists(x => x.GetType() == typeof(MethodNode));
		}

		protected override void FillData(XmlNode root)
		{
			base.FillData(root);

			if (Name == "")
			{
				throw new XmlException("The DynamicObject must have a name specified.");
			}
		}

		protected override bool IsChildNodeSupported(NodeBase node)
		{
			Type nodeType = node.GetType();
			if (nodeType == typeof(MethodNode)
				|| nodeType == typeof(PropertyNode)
				|| nodeType == typeof(MembersNode)
				|| nodeType == typeof(ShortDescriptionNode)
				|| nodeType == typeof(EventNode))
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
