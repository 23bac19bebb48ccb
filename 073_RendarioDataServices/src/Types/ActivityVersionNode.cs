using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
    /// <summary>
    /// This class represents a single node within a tree structure of DataServices Activity types.
    /// </summary>
    [DataContract(IsReference = true)]
    public class ActivityVersionNode
    {
        /// <summary>
        /// A new ActivityVersion is created by default.
        /// </summary>
        private ActivityVersion _ActivityVersion = new ActivityVersion();
        private List<ActivityVersionNode> _Nodes = new List<ActivityVersionNode>();
        private string _NodeLabel;
        private string _NodePath;
        private ActivityVersion _RootActivityVersion;

        /// <summary>
        /// Gets/Sets the list of child nodes off this ActivityVersionNode. Ultimatley, each child node will represent this Activity's form
        /// hierarchy.
        /// </summary>
        [DataMember]
        public List<ActivityVersionNode> Nodes
        {
            // The node's own list is always the one read, whether or not an ActivityVersion is attached.
            get => _Nodes;
            set => _Nodes = value;
        }

        /// <summary>
        /// Gets/Sets an <see cref="ActivityVersion"/> object that's associated with this node.
        /// </summary>
        [DataMember]
        public ActivityVersion ActivityVersion
        {
            get => _ActivityVersion;
            set => _ActivityVersion = value;
        }

        /// <summary>
        /// Gets/Sets the hierarchical path to this node.
        /// </summary>
        [DataMember]
        public string NodePath
        {
            get => _NodePath;
            set => _NodePath = value;
        }

        /// <summary>
        /// Gets/Sets the display name to used when browsing/selecting this node.
        /// </summary>
        [DataMember]
        public string NodeLabel
        {
            get => _NodeLabel;
            set => _NodeLabel = value;
        }

        /// <summary>
        /// Gets/Sets an <see cref="ActivityVersion"/> object that's associated with the root node.
        /// </summary>
        [DataMember]
        public ActivityVersion RootActivityVersion
        {
            get => _RootActivityVersion;
            set => _RootActivityVersion = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityVersionNode"/> class.
        /// </summary>
        public ActivityVersionNode()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityVersionNode"/> class with an input <see cref="ActivityVersion"/>.
        /// </summary>
        /// <param name="actVer">Input <see cref="ActivityVersion"/> object to be associated with the new node.</param>
        public ActivityVersionNode(ActivityVersion actVer)
        {
            ActivityVersion = actVer;
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityVersionNode"/> class with an input <see cref="ActivityVersion"/> and 
        /// input node label.
        /// </summary>
        /// <param name="actVer">Input <see cref="ActivityVersion"/> object to be associated with the new node.</param>
        /// <param name="nodeLabel">Input node label.</param>
        public ActivityVersionNode(ActivityVersion actVer, string nodeLabel)
        {
            ActivityVersion = actVer;
            NodeLabel = nodeLabel;
        }
    }

    /// <summary>
    /// Equality comparer for <see cref="ActivityVersionNode"/> objects.
    /// </summary>
    public class ActivityVersionNodeComparer : IEqualityComparer<ActivityVersionNode>
    {
        /// <summary>
        /// Determines whether two <see cref="ActivityVersionNode"/>s are considered equal.
        /// </summary>
        /// <param name="x">Input first <see cref="ActivityVersionNode"/>.</param>
        /// <param name="y">Input second <see cref="ActivityVersionNode"/>.</param>
        /// <returns>True if the <see cref="ActivityVersionNode"/>s are considered equal, otherwise false.</returns>
        public bool Equals(ActivityVersionNode x, ActivityVersionNode y)
        {
            if (x == null || y == null)
            {
                return x == y;
            }

            // DSID equality depends on the DSID type's own == operator.
            return (x.ActivityVersion.DSID == y.ActivityVersion.DSID && x.NodeLabel == y.NodeLabel);
        }

        /// <summary>
        /// Returns the hash code for the input <see cref="ActivityVersionNode"/>.
        /// </summary>
        /// <param name="obj">Input <see cref="ActivityVersionNode"/> for which the hash code will be returned.</param>
        /// <returns>The hash code for the input <see cref="ActivityVersionNode"/>.</returns>
        public int GetHashCode(ActivityVersionNode obj)
        {
            // The hash uses only the label, which stays consistent with Equals because equal nodes
            // always have equal labels; nodes with different DSIDs but the same label fall into
            // the same bucket.
            if (obj == null || obj.NodeLabel == null)
            {
                return 0;
            }
            return obj.NodeLabel.GetHashCode();
        }
    }
}
