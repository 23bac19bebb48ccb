/*
 * Builds node objects. One overload maps an element name to a new empty node of the matching type,
 * and the other creates a fresh empty node of the same runtime type as an existing node.
 */
using System;

namespace BrimeTor.IdlProcessing.Nodes
{
	internal static class NodeFactory
	{
		public static NodeBase CreateNode(string type, NodeBase parent)
		{
			switch (type)
			{
				case "enumeration":
					return new EnumerationNode();
				case "group":
					return new GroupNode();
				// The same item name yields a different node type depending on the parent. An
				// enumeration parent gives an enumeration item, a structure parent gives a
				// structure item, and any other parent throws.
				case "item":
					if (parent is EnumerationNode)
						return new EnumerationItemNode();
					else if (parent is StructureNode)
						return new StructureItemNode();
					else
						throw new Exception("Unsupported parent for item node: " + parent.GetType().Name);
				case "members":
					return new MembersNode();
				case "member-set":
					return new MemberSetNode();
				case "method":
					return new MethodNode();
				case "event":
					return new EventNode();
				case "parameter":
					return new MethodParameterNode();
				case "property":
					return new PropertyNode();
				case "result":
					return new MethodResultNode();
				case "structure":
					return new StructureNode();
				case "data-structures":
					return new DataStructuresNode();
				case "enumerations":
					return new EnumerationsNode();
				case "member-sets":
					return new MemberSetsNode();
				case "static-tree":
					return new StaticTreeNode();
				case "dynamic-objects":
					return new DynamicObjectsNode();
				case "dynamic-object":
					return new DynamicObjectNode();
				case "short-description":
					return new ShortDescriptionNode();
				// Unknown names return null rather than throwing, so callers must check the
				// result.
				default:
					return null;
			}
		}

		public static NodeBase CreateNode(NodeBase node)
		{
			// Activator needs a public parameterless constructor on the node's type. The new node
			// starts with constructor defaults only, not the source node's data.
			NodeBase clonedNode = Activator.CreateInstance(node.GetType()) as NodeBase;
			return clonedNode;
		}
	}
}
