/*
 * Stores the text of a description element as one line of inner XML, with any child markup kept,
 * plus a strict true/false "shared" flag. It accepts no child nodes and never reports itself as
 * the same as another node.
 */
using System.Collections.Generic;
using System.Xml;

namespace BrimeTor.IdlProcessing.Nodes {
    public class ShortDescriptionNode : NodeBase {
        public string InnerText { get; protected set; } = "";

        public bool IsShared { get; protected set; }

        protected override bool IsChildNodeSupported( NodeBase node ) {
            return false;
        }

        protected override bool IsTheSameAs( XmlNode node ) =>
            false;

        protected override bool IsTheSameAs( NodeBase node ) =>
            false;

        protected override void FillData( XmlNode root ) {
            // Line breaks and a fixed run of indentation spaces are removed; inner markup such as
            // link tags stays in the text.
            InnerText = root.InnerXml.Replace( "\r\n", "" ).Replace( "\n", "" ).Replace( @"             ", "" );
            string shared = Tools.GetNodeAttribute( root, "shared", "" );
            // Only "true", "false" or an absent attribute are allowed; anything else stops parsing
            // with an XmlException.
            if( shared == "true" ) {
                IsShared = true;
            }
            else if( shared != "" && shared != "false" ) {
                throw new XmlException( "The " + root.GetType().Name + "'s shared attribute can be either omitted, 'true' or 'false'. But it is " + shared );
            }
        }

        protected override void CloneAndExpand(NodeBase inputNode, IEnumerable<MemberSetNode> memberSets) {
            // The cast throws InvalidCastException for any other node type; the input node is the
            // source whose values are copied before the base copy runs.
            ShortDescriptionNode destinationNode = (ShortDescriptionNode)inputNode;
            InnerText = destinationNode.InnerText;
            IsShared = destinationNode.IsShared;
            base.CloneAndExpand(inputNode, memberSets );
        }
    }
}
