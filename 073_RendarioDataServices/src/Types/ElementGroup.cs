using System.Collections.Generic;
using System.Linq;

using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
    /// <summary>
    /// Groups related elements together under one logical name
    /// </summary>
    [DataContract]
    public class ElementGroup : Element
    {
        /// <summary>
        /// Marks this element as an ElementGroup for code that switches on the element type.
        /// </summary>
        internal override ElementType ElementType
        {
            get { return ElementType.ElementGroup; }
        }

        /// <summary>
        /// Determines if the the ElementGroup can be considered public
        /// </summary>
        [DataMember]
        public bool IsPublic
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the owner agent ID.
        /// </summary>
        /// <value>The owner agent ID.</value>
        [DataMember]
        public DSID OwnerAgentID
        {
            get;
            set;
        }        

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [DataMember]
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Returns all element group definitions
        /// </summary>
        /// <returns></returns>
        public static List<ElementGroup> ElementGroups(DSID filterByAgentID)
        {
            // A null name asks the service for all groups, filtered by the agent.
            return ElementGroups(null, filterByAgentID);
        }

        /// <summary>
        /// Returns the specified element group definitions
        /// </summary>
        /// <returns></returns>
        public static List<ElementGroup> ElementGroups(string elementGroupName, DSID filterByAgentID)
        {
            return DSInstance.Service.ElementMethods.GetElementGroups(elementGroupName, false, filterByAgentID);
        }

        /// <summary>
        /// Count returns this value, set when the group was fetched, so the elements need not be
        /// loaded; Reload clears it.
        /// </summary>
        [DataMember]
        internal int? prefetchCount = null;

        /// <summary>
        /// Null means not loaded yet; the getter fills it on first read.
        /// </summary>
        private List<ElementGroupElement> _elementGroupElements = null;
        /// <summary>
        /// Gets or sets the pre-existing element from group.
        /// </summary>
        public List<ElementGroupElement> ElementGroupElements
        {
            get
            {
                // On first read, a saved group loads its elements from the service, which can
                // throw; an unsaved group starts empty.
                if (_elementGroupElements == null)
                {
                    if (!DSID.IsNullOrEmpty(this.DSID))
                    {
                        Reload();
                    }
                    else
                    {
                        _elementGroupElements = new List<ElementGroupElement>();
                    }
                }
                return _elementGroupElements;
            }
            set
            {
                _elementGroupElements = value;
            }
        }

        /// <summary>
        /// The number of elements
        /// </summary>
        public int Count { get
            {
                // A prefetched count takes priority, even if it no longer matches the list after
                // the elements are edited.
                if (prefetchCount != null)
                    return prefetchCount.Value;
                else
                    return ElementGroupElements.Count;
            } }

        /// <summary>
        /// Reloads this instance.
        /// </summary>
        public void Reload()
        {
            // Reload needs a saved identity; an unsaved group has nothing to fetch.
            if (DSID.IsNullOrEmpty(this.DSID))
                throw new DSInvalidStateException("The ElementGroup must be saved before it can be reloaded");

            ElementGroup reloadElementGroup = DSInstance.Service.ElementMethods.GetElementGroup(this.DSID, OwnerAgentID);

            // A null result means the service has no group with this ID for this owner.
            if (reloadElementGroup == null)
                throw new DSDataNotFoundException("Unable to locate specified ElementGroup");

            Name = reloadElementGroup.Name;
            // Replaces any local edits to the element list with the stored one.
            ElementGroupElements = DSInstance.Service.ElementMethods.GetElementGroupElements(this.DSID, false, OwnerAgentID);
            // Clearing the count makes Count reflect the freshly loaded list.
            prefetchCount = null;
        }

        /// <summary>
        /// Saves this instance.
        /// </summary>
        public void Save()
        {
            // Reading ElementGroupElements here may first load the stored elements. Storing the
            // returned ID lets a first save turn into later updates.
            this.DSID = DSInstance.Service.ElementMethods.SaveElementGroup(this.ElementGroupElements, this.DSID, this.Name, OwnerAgentID);
        }

        /// <summary>
        /// Saves this instance.
        /// </summary>
        /// <param name="ownerAgentID">The owner agent ID.</param>
        public void Save(DSID ownerAgentID)
        {
            // The owner is set before saving, so that Save sends this owner to the service.
            OwnerAgentID = ownerAgentID;
            Save();
        }
    }
}
