/*
 * Chooses which converter naming call applies to a node based on its runtime node type. Container
 * nodes get fixed section labels from ConverterConstants instead of converted names.
 */
using System;

using DynamicObjectNodeC = BrimeTor.IdlProcessing.Nodes.DynamicObjectNode;
using GroupNodeC = BrimeTor.IdlProcessing.Nodes.GroupNode;
using PropertyNodeC = BrimeTor.IdlProcessing.Nodes.PropertyNode;
using MethodNodeC = BrimeTor.IdlProcessing.Nodes.MethodNode;
using EnumerationsNodeC = BrimeTor.IdlProcessing.Nodes.EnumerationsNode;
using DynamicObjectsNodeC = BrimeTor.IdlProcessing.Nodes.DynamicObjectsNode;
using DataStructuresNodeC = BrimeTor.IdlProcessing.Nodes.DataStructuresNode;
using StructureNodeC = BrimeTor.IdlProcessing.Nodes.StructureNode;
using NodeBaseC = BrimeTor.IdlProcessing.Nodes.NodeBase;

namespace BrimeTor.IdlProcessing.LanguageConverters {
    public class NodeTypeConverter{
        public NodeTypeConverter() {
        }

        public string ConvertNameByNodeType(NodeBaseC node, ILanguageConverter converter, TypeDecorator decorator=TypeDecorator.None) {
            // Type tests with "is" also match subclasses, and the groups are tested in order, so a
            // node matching several groups takes the first one.
            if(node is GroupNodeC || node is PropertyNodeC || node is Nodes.StructureItemNode || node is Nodes.MethodParameterNode || node is Nodes.EventNode)
                return converter.GetPropertyName(node.Name);
            // Dynamic objects are spelled with isDynamicObject false, so no Handle suffix is added
            // here; the decorator passes through to the converter's type naming.
            if(node is DynamicObjectNodeC || node is StructureNodeC ||  node is Nodes.EnumerationNode)
                return converter.GetTypeName(node.Name, false, decorator);
            if(node is MethodNodeC)
                return converter.GetMethodName(node.Name);
            if (node is Nodes.EnumerationItemNode) 
                return converter.GetDataTypeName(node.Name);
            if (node is EnumerationsNodeC) 
                return ConverterConstants.EnumerationsName;
            if (node is DynamicObjectsNodeC) 
                return ConverterConstants.DynamicObjectsName;
            if (node is DataStructuresNodeC) 
                return ConverterConstants.DataStructuresName;

            // A null node passes every test as false and then fails on GetType() here with a
            // NullReferenceException.
            throw new Exception("Unexpected node type: " + node.GetType().Name + ". Cannot convert name to specific language.");
        }
    }
}
