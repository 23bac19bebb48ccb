using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Rendario.DataServices.Types
{
    [DataContract]
    [KnownType(typeof(DiagnosticModule))]
    public class ActivityVersion : Element, ISaveable, IDeletable
    {
        #region Constructors
        /// <summary>
        /// Nodes starts as an empty list, so HasChildren and the path helpers work on a new
        /// instance.
        /// </summary>
        public ActivityVersion()
        {
        }
        #endregion

        #region Methods
        public void Save()
        {
            this.Service.ActivityMethods.SaveActivityVersion(this);
        }
        #endregion

        #region Properties
        internal override ElementType ElementType
        {
            get { return ElementType.ActivityVersion; }
        }

        /// <summary>
        /// The Activity to which this ActivityVersion Node belongs
        /// </summary>
        [DataMember]
        public Activity ParentActivity
        {
            get { return this._ParentActivity; }
            // Changing the parent marks the version unsaved again. VersionNbr and
            // IsDefinedByElementProperties do not reset _IsSaved.
            set
            {
                this._ParentActivity = value;
                this._IsSaved = false;
            }
        }        

        /// <summary>
        /// The version of the ParentActivity that this ActivityVersionNode defines
        /// </summary>
        [DataMember]
        public int VersionNbr { get; set; }
                
        [DataMember]
        public virtual bool IsDefinedByElementProperties { get; set; }

        public RetentionPolicy RetentionPolicy
        {
            get { return _retentionPolicy; }
            // The stored ID is updated only for a policy that has a non-empty ID. Setting null, or
            // a policy without an ID, keeps the previous _retentionPolicyID.
            set
            {
                if (value != null && !DSID.IsNullOrEmpty(value.RetentionPolicyID))
                {
                    this._retentionPolicyID = value.RetentionPolicyID;
                }
                _retentionPolicy = value;
            }
        }
        /// <summary>
        /// Determines if the current object has any child nodes. Wraps the Nodes.Any() method
        /// if the Nodes property has been set.
        /// </summary>
        public bool HasChildren
        {
            // Returns false rather than throwing when Nodes has been set to null.
            get
            {
                if (this.Nodes == null)
                {
                    return false;
                }
                else
                {
                    return this.Nodes.Any();
                }
            }
        }
        /// <summary>
        /// List of nodes in parent ActivityVersionNode hierarchy
        /// </summary>
        [DataMember]
        public List<ActivityVersionNode> Nodes
        {
            get
            {
                return this._ActivityVersionNodes;
            }
            set
            {
                // Replacing the list marks the version unsaved. Node paths and root references are
                // not updated until SetNodePaths and SetRootActivityVersions run.
                this._ActivityVersionNodes = value;
                this._IsSaved = false;
            }
        }             

        #endregion

        /// <summary>
        /// Sets all instances of ActivityVersionNode.NodePath to their correct value after a set operation
        /// </summary>
        internal void SetNodePaths()
        {
            // Paths are 1-based positions in enumeration order at each level. Example: top-level
            // nodes get "/1/" and "/2/", and the first child of the second gets "/2/1/". Nodes
            // must not be null here or at any depth.
            setNodePathsHelper(this._ActivityVersionNodes, "/");
        }

        /// <summary>
        /// Recursive function to build path
        /// </summary>
        /// <param name="rootActVerNode"></param>
        /// <param name="rootNodePath"></param>
        private static void setNodePathsHelper(IEnumerable<ActivityVersionNode> rootActVerNode, string rootNodePath)
        {
            var i = 1;
            foreach (var node in rootActVerNode)
            {
                // The post-increment numbers siblings in order. The trailing slash lets a child
                // path extend its parent's path directly.
                node.NodePath = rootNodePath + i++ + "/";
                if (node.Nodes.Count > 0)
                {
                    setNodePathsHelper(node.Nodes, node.NodePath);
                }
            }
        }
        /// <summary>
        /// Sets all instances of ActivityVersionNode.RootActivityVersion to their correct value after a set operation
        /// </summary>
        internal void SetRootActivityVersions()
        {
            foreach (var node in this._ActivityVersionNodes)
            {
                setRootActivityVersionsHelper(node, this);
            }
        }
        /// <summary>
        /// Recursive function to set the root ActivityVersion
        /// </summary>
        /// <param name="actVerNode"></param>
        /// <param name="rootActVer"></param>
        private static void setRootActivityVersionsHelper(ActivityVersionNode actVerNode, ActivityVersion rootActVer)
        {
            // Assigned before recursing, so every descendant at any depth points to the same root
            // version.
            actVerNode.RootActivityVersion = rootActVer;
            foreach (var node in actVerNode.Nodes)
            {
                setRootActivityVersionsHelper(node, rootActVer);
            }
        }

        #region Fields
        /// <summary>
        /// Reference to the parent Activity object
        /// </summary>
        private Activity _ParentActivity;

        /// <summary>
        /// List of the nodes that comprise this Version
        /// </summary>
        private List<ActivityVersionNode> _ActivityVersionNodes = new List<ActivityVersionNode>();

        /// <summary>
        /// Indicates whether an  activity version exists locally, if so it doesn't need to be saved again
        /// </summary>
        internal bool _IsSaved;
        #endregion
    }
}
