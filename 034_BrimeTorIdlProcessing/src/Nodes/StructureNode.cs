/*
 * Represents a structure definition parsed from XML, with a name and three flags plus an optional
 * target file name. Its children may be structure items, methods and short descriptions.
 * CloneAndExpand copies these fields from another structure before the base copy runs.
 */
using System.Collections.Generic;
using System.Xml;

namespace BrimeTor.IdlProcessing.Nodes {
    public class StructureNode : NodeBase {
        public bool IsHiddenFromDocumentationMenu { get; private set; }

        public bool IsRepresentableAsCollection { get; private set; }

        public bool IsAutoConvert { get; private set; }

        public string TargetFileName { get; private set; }

        /// <summary>
        /// All three flags start false, so a structure built without FillData has no flag set.
        /// </summary>
        public StructureNode() {
            IsHiddenFromDocumentationMenu = false;
            IsRepresentableAsCollection = false;
            IsAutoConvert = false;
        }

        protected override void FillData( XmlNode root ) {
            base.FillData( root );
            if( Name == "" ) {
                throw new XmlException( "The structure must have a name specified." );
            }

            // Only "true", "false" or an absent attribute are accepted; any other value stops
            // parsing with an XmlException.
            string isHidden = Tools.GetNodeAttribute(root, "hidden-from-documentation-menu", "");
            if( isHidden == "true" ) {
                IsHiddenFromDocumentationMenu = true;
            }
            else if( isHidden != "" && isHidden != "false" ) {
                throw new XmlException( "Attribute 'hidden-from-documentation-menu' of the item '" + Name + "' can be either omitted, 'true' or 'false'. But it's " + isHidden );
            }

            // Same strict true/false rule as the documentation-menu flag.
            string isRepresentableAsCollectionStr = Tools.GetNodeAttribute(root, "representable-as-collection", "");
            if( isRepresentableAsCollectionStr == "true" ) {
                IsRepresentableAsCollection = true;
            }
            else if( isRepresentableAsCollectionStr != "" && isRepresentableAsCollectionStr != "false" ) {
                throw new XmlException( "Attribute 'representable-as-collection' of the item '" + Name + "' can be either omitted, 'true' or 'false'. But it's " + isRepresentableAsCollectionStr );
            }

            // Unlike the two flags above, this value is not validated: any text other than exactly
            // "true" leaves the flag false.
            string isAutoConvert = Tools.GetNodeAttribute(root, "auto-convert");
            IsAutoConvert = isAutoConvert == "true";

            // This attribute is optional. Return null if the attribute is not available.
            TargetFileName = Tools.GetNodeAttribute(root, "target-file-name", null);
        }

        /// <summary>
        /// Children are matched by exact runtime type, so subclasses of these node types are
        /// rejected.
        /// </summary>
        protected override bool IsChildNodeSupported( NodeBase node ) {
            var nodeType = node.GetType();
            if( nodeType == typeof( StructureItemNode ) ||
                nodeType == typeof( MethodNode ) ||
                nodeType == typeof( ShortDescriptionNode ) ) {
                return true;
            }
            return false;
        }

        protected override bool IsTheSameAs( XmlNode node ) =>
            false;

        protected override void CloneAndExpand(NodeBase inputNode, IEnumerable<MemberSetNode> memberSets) {
            // The cast throws InvalidCastException for a non-structure input; all four fields are
            // copied before the base copy runs.
            StructureNode destinationNode = (StructureNode)inputNode;
            IsHiddenFromDocumentationMenu = destinationNode.IsHiddenFromDocumentationMenu;
            IsRepresentableAsCollection = destinationNode.IsRepresentableAsCollection;
            IsAutoConvert = destinationNode.IsAutoConvert;
            TargetFileName = destinationNode.TargetFileName;
            base.CloneAndExpand(inputNode, memberSets);
        }
    }
}
