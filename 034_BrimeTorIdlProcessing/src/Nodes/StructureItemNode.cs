/*
 * Parses one structure member from its XML attributes and rejects any inconsistent definition with
 * an exception. A member needs a name, type, id and integer order, and has strict true/false flags
 * and an optional per-language type override. The list item type must be present exactly when the
 * type is "list". CloneAndExpand copies every parsed field from another item before handing over
 * to the base copy.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace BrimeTor.IdlProcessing.Nodes {
    public class StructureItemNode : NodeBase, IListTypeCapableNode, ITypeCapableNode {
        public string Type { get; private set; }
        public string Id { get; private set; }
        public int Order { get; private set; }
        public bool Optional { get; private set; }
        public bool IsReadOnly { get; private set; }
        public string ListItemType { get; private set; }

        public string CppType { get; private set; }
        public string CSharpType { get; private set; }

        /// <summary>
        /// The list rule enforced in FillData keeps this in step with Type: a parsed item has a
        /// non-empty item type exactly when Type is "list".
        /// </summary>
        public override bool IsList() {
            return ListItemType != "";
        }

        protected override void FillData( XmlNode root ) {
            // The base parse runs first so Name is available for the checks and error messages
            // below.
            base.FillData( root );
            if( Name == "" ) {
                throw new XmlException( "The structure item must have a name specified." );
            }
            Type = Tools.GetNodeAttribute(root, "type");
            if(Type == "" ) {
                throw new Exception( "Type of the StructureItem '" + Name + "' is empty." );
            }

            // Per-language type overrides default to "" when the attribute is absent.
            CppType = Tools.GetNodeAttribute(root, "cpp-type", "");
            CSharpType = Tools.GetNodeAttribute(root, "csharp-type", "");

            Id = Tools.GetNodeAttribute(root, "id");
            if(Id == "" ) {
                throw new Exception( "Id of the StructureItem '" + Name + "' is empty." );
            }

            // The order must parse as an Int32, so "3" gives 3 while "3.5" or "three" stops
            // parsing.
            if( Int32.TryParse( Tools.GetNodeAttribute(root, "order"), out int order ) ) {
                Order = order;
            }
            else {
                throw new Exception( "Order of the StructureItem '" + Name + "' is not an integer." );
            }

            // "true" sets the flag, while absent or "false" clear it; any other text, such as
            // "yes", stops parsing.
            string optionalStr = Tools.GetNodeAttribute(root, "optional", "");
            if( optionalStr == "true" ) {
                Optional = true;
            }
            else if( optionalStr == "" || optionalStr == "false" ) {
                Optional = false;
            }
            else {
                throw new Exception( "Attribute 'optional' of the StructureItem '" + Name + "' can be either omitted, 'true' or 'false'. But it's " + optionalStr );
            }

            string readOnly = Tools.GetNodeAttribute(root, "read-only", "");
            if( readOnly == "true" ) {
                IsReadOnly = true;
            }
            else if( readOnly != "" && readOnly != "false" ) {
                throw new XmlException( "Attribute 'read-only' of the StructureItem '" + Name + "' can be either omitted, 'true' or 'false'. But it's " + readOnly );
            }

            string listItemType = Tools.GetNodeAttribute(root, "list-item-type", "");
            // The check runs both ways: an item type on a non-list is rejected, and so is a list
            // without an item type.
            if( listItemType != "" && Type != "list" ) {
                throw new XmlException( "Node '" + Name + "' has list-item-type specified, but it's not a list." );
            }
            else if( listItemType == "" && Type == "list" ) {
                throw new XmlException( "Node '" + Name + "' is list, but it's list-item-type is not specified." );
            }
            ListItemType = listItemType;
        }

        /// <summary>
        /// Only exact ShortDescriptionNode children are accepted, so an item can carry a
        /// description but no nested members.
        /// </summary>
        protected override bool IsChildNodeSupported( NodeBase node ) {
            return node.GetType() == typeof( ShortDescriptionNode );
        }

        protected override void CloneAndExpand(NodeBase inputNode, IEnumerable<MemberSetNode> memberSets) {
            // The input node is the source of the values; the cast throws InvalidCastException if
            // it is not a StructureItemNode.
            StructureItemNode destinationNode = (StructureItemNode)inputNode;
            Type = destinationNode.Type;
            CppType = destinationNode.CppType;
            CSharpType = destinationNode.CSharpType;
            Id = destinationNode.Id;
            Order = destinationNode.Order;
            Optional = destinationNode.Optional;
            IsReadOnly = destinationNode.IsReadOnly;
            ListItemType = destinationNode.ListItemType;
            base.CloneAndExpand(inputNode, memberSets);
        }

        protected override bool IsTheSameAs( XmlNode node ) =>
            false;
    }
}
