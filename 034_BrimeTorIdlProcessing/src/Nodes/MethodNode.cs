/*
 * Represents a named method with optional parameter, result and short-description children. It
 * rejects more than one result child, reads two optional string attributes, and marks the method
 * named create-from as auto-injected for Python. Its clone runs the base clone first and then
 * copies those three values.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Linq;

namespace BrimeTor.IdlProcessing.Nodes
{
	public class MethodNode : NodeBase
	{
		public string ClientSideMethodName { get; private set; }

		public string PythonReturnType { get; private set; }

		public bool IsAutoInjectedForPython { get; private set; }

		protected override void FillData(XmlNode root)
		{
			base.FillData(root);

			if (Name == "")
			{
				throw new XmlException("The method must have a name specified.");
			}

			// Counts the MethodResultNode children present once base.FillData has run. For
			// example, two results give a count of 2 and throw.
			if (this.children.OfType<MethodResultNode>().Count() > 1)
			{
				throw new XmlException(string.Format("Method '{0}' already has a result, it can't have two of them.", Name));
			}

			ClientSideMethodName = Tools.GetNodeAttribute(root, "client-side-method-name", "");
			PythonReturnType = Tools.GetNodeAttribute(root, "python-return-type", "");

			// This is an exact, case-sensitive name match. Every other name sets the flag to
			// false, including on a repeated FillData.
			IsAutoInjectedForPython = Name == "create-from";
		}

		protected override bool IsChildNodeSupported(NodeBase node)
		{
			Type nodeType = node.GetType();
			if (nodeType == typeof(MethodResultNode)
				|| nodeType == typeof(MethodParameterNode)
				|| nodeType == typeof(ShortDescriptionNode))
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		protected override bool IsTheSameAs(XmlNode node) { return false; }
		protected override bool IsTheSameAs(NodeBase node) { return false; }

		protected override void CloneAndExpand(NodeBase inputNode, IEnumerable<MemberSetNode> memberSets)
		{
			base.CloneAndExpand(inputNode, memberSets);

			MethodNode methodNode = (MethodNode)inputNode;
			ClientSideMethodName = methodNode.ClientSideMethodName;
			PythonReturnType = methodNode.PythonReturnType;
			IsAutoInjectedForPython = methodNode.IsAutoInjectedForPython;
		}
	}
}
