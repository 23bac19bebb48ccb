using Rendario.DataServices.Types;
using System.Collections.Generic;
using System.Data;
using System;
using System.Linq;

namespace Rendario.DataServices
{
    /// <summary>
    /// Exposes services methods related to the Element.
    /// </summary>
    /// <remarks>
    /// This class is not meant for general use. Client application developers should
    /// use the Element class directly, so calls to the data server are not made
    /// from client applications.
    /// </remarks>
    public class ElementMethods
    {
        /// <summary>
        /// The services instance being used
        /// </summary>
        private readonly Service service;

        /// <summary>
        /// Initializes a new instance of the <see cref="ElementMethods"/> class.
        /// </summary>
        /// <param name="svc">The service instance connection to use.</param>
        internal ElementMethods(Service svc)
        {
            this.service = svc;
        }

        #region Element Links

        /// <summary>
        /// Saves an ElementLink
        /// </summary>
        /// <param name="elementB">Element B in the ElementLink</param>
        /// <param name="elementA">Element A in the ElementLink</param>
        /// <param name="linkType">The type of ElementLink between the Elements. Determines the direction.</param>
        public void SaveElementLink(Element elementB, Element elementA, ElementLinkType linkType)
        {
            if (elementB == null)
            {
                throw new DSArgumentException("elementB cannot be null");
            }
            if (elementA == null)
            {
                throw new DSArgumentException("elementA cannot be null");
            }

            ServiceHelper.ExecServiceMethod(() =>
                service.ServiceProxy.SaveElementLink(
                    elementB.DSID,
                    elementA.DSID,
                    linkType,
                    service.SessionHandle,
                    null),
                this.service);
        }

        /// <summary>
        /// Returns a list of ElementLinks for a given elementB, elementA, and linkType.
        /// At least elementB or elementA must not be null.
        /// If elementB only is specified the closests child links will be returned. 
        /// If elementA only is speficified the closests parent links will be specified.
        /// </summary>
        /// <param name="elementB">The element on the B side of link.</param>
        /// <param name="elementA">The element on the A side of the link.</param>
        /// <param name="linkType">Type of the link.</param>
        /// <returns></returns>
        public List<ElementLink> GetElementLinks(Element elementB, Element elementA, ElementLinkType linkType)
        {
            if (elementB == null && elementA == null)
            {
                throw new DSArgumentException("At least elementB or elementA must not be null");
            }
            // A missing element is turned into DSID.Empty rather than null. The overload below
            // then treats Empty as an unfiltered side.
            DSID elementBID = elementB != null ? elementB.DSID : DSID.Empty;
            DSID elementAID = elementA != null ? elementA.DSID : DSID.Empty;
            return GetElementLinks(elementBID, elementAID, linkType);
        }

        /// <summary>
        /// Returns a list of ElementLinks for a given elementB, elementA, and linkType.
        /// At least elementB or elementA must not be null.
        /// If elementB only is specified the closests child links will be returned. 
        /// If elementA only is speficified the closests parent links will be specified.
        /// </summary>
        /// <param name="elementBID">The element on the B side of link.</param>
        /// <param name="elementAID">The element on the A side of the link.</param>
        /// <param name="linkType">Type of the link.</param>
        /// <returns></returns>
        public List<ElementLink> GetElementLinks(DSID elementBID, DSID elementAID, ElementLinkType linkType)
        {
            // DSID is compared with ==, so null and Empty are checked separately. Null is first
            // normalized to Empty, and then a call where both sides are Empty is rejected.
            if (elementBID == null && elementAID == null)
            {
                throw new DSArgumentException("At least one of elementBID or elementAID must not be null");
            }
            if (elementBID == null) { elementBID = DSID.Empty; }
            if (elementAID == null) { elementAID = DSID.Empty; }
            // The passed-in ID values are replaced with Empty here. Empty means no filter on that
            // side, so a call with only one side set asks for the closest links on that side.
            if (elementBID == DSID.Empty && elementAID == DSID.Empty)
            {
                throw new DSArgumentException("At least elementBID or elementAID must not be Empty ");
            }

            return (List<ElementLink>)ServiceHelper.ExecServiceMethodWithReturnVal(() =>
                this.service.ServiceProxy.GetElementLinks(
                    elementBID, 
                    elementAID, 
                    linkType,
                    null),                
                this.service);
        }

        /// <summary>
        /// Saves the retention policy.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public DSID SaveRetentionPolicy(RetentionPolicy value)
        {
            DSID newRetentionPolicyID = (DSID)ServiceHelper.ExecServiceMethodWithReturnVal(() =>
                this.service.ServiceProxy.SaveRetentionPolicy(value, null),
                this.service);

            // The returned ID is stored on the caller's object, so a later save of the same policy
            // carries the new ID.
            value.RetentionPolicyID = newRetentionPolicyID;
            return newRetentionPolicyID;
        }

        #endregion

        #region GetSourceInformation

        /// <summary>
        /// Gets the source information.
        /// </summary>
        /// <param name="elementID">The element ID.</param>
        /// <returns></returns>
        public DataTable GetSourceInformation(DSID elementID)
        {
            return (DataTable)ServiceHelper.ExecServiceMethodWithReturnVal(() =>
                this.service.ServiceProxy.GetSourceInformation(elementID, null),
            service);
        }
        #endregion

        #region Child/Parent ElementLinks

        /// <summary>
        /// Return list of element links pointing to a given element
        /// </summary>
        /// <param name="element"></param>
        /// <param name="linkType"></param>
        /// <returns></returns>
        public List<ElementLink> GetElementLinksToElement(Element element, ElementLinkType linkType)
        {
            // Passing null for B means this returns links where the given element is on the A
            // side. The overload below rejects a null element because both sides would then be
            // unset.
            return GetElementLinks(null, element, linkType);
        }

        /// <summary>
        /// Return a list of ElementLinks pointing to the element with the given elementID
        /// </summary>
        /// <param name="elementID"></param>
        /// <param name="linkType"></param>
        /// <returns></returns>
        public List<ElementLink> GetElementLinksToElement(DSID elementID, ElementLinkType linkType)
        {
            return GetElementLinks(null, elementID, linkType);
        }

        /// <summary>
        /// Returns a list of ElementLinks pointing from a given element.
        /// </summary>
        /// <param name="element"></param>
        /// <param name="linkType"></param>
        /// <returns></returns>
        public List<ElementLink> GetElementLinksFromElement(Element element, ElementLinkType linkType)
        {
            // Passing null for A means this returns links where the given element is on the B
            // side.
            return GetElementLinks(element, null, linkType);
        }

        /// <summary>
        /// Returns a list of ElementLinks pointing from a given element.
        /// </summary>
        /// <param name="elementID"></param>
        /// <param name="linkType"></param>
        /// <returns></returns>
        public List<ElementLink> GetElementLinksFromElement(DSID elementID, ElementLinkType linkType)
        {
            return GetElementLinks(elementID, null, linkType);
        }

        #endregion

        /// <summary>
        /// Deletes an ElementLink
        /// </summary>
        /// <param name="elementB">Element B in the ElementLink</param>
        /// <param name="elementA">Element A in the ElementLink</param>
        /// <param name="linkType">The type of ElementLink between the Elements. Determines the direction.</param>
        /// <returns>True if deleted, false otherwise</returns>
        public bool DeleteElementLink(Element elementB, Element elementA, ElementLinkType linkType)
        {
            if (elementB == null)
            {
                throw new DSArgumentException("elementB cannot be null");
            }
            if (elementA == null)
            {
                throw new DSArgumentException("elementA cannot be null");
            }

            return (bool)ServiceHelper.ExecServiceMethodWithReturnVal(() =>
                this.service.ServiceProxy.DeleteElementLink(
                    elementB.DSID,
                    elementA.DSID,
                    linkType,
                    service.SessionHandle,
                    null),
                this.service);
        }

        #region ElementGroup

        /// <summary>
        /// Gets the element groups.
        /// </summary>
        /// <param name="elementGroupName">Name of the element group.</param>
        /// <param name="includeSoftDeleted">if set to <c>true</c> include soft deleted element groups.</param>
        /// <param name="filterByAgentID">The filter by agent ID.</param>
        /// <returns>List of ElementGroup objects</returns>
        public List<ElementGroup> GetElementGroups(string elementGroupName, bool includeSoftDeleted, DSID filterByAgentID)
        {
            // The name is always sent. The agent filter is set only when an ID is given; a null or
            // Empty agent means no filtering.
            ElementGroupMethodArgs args = new ElementGroupMethodArgs() { Name = elementGroupName };
            if (!DSID.IsNullOrEmpty(filterByAgentID))
            {
                args.FilterByAgentID = filterByAgentID.Value;
            }

            return (List<ElementGroup>)ServiceHelper.ExecServiceMethodWithReturnVal(() =>
                    this.service.ServiceProxy.GetElementGroups(includeSoftDeleted, args),
               this.service);
        }

        /// <summary>
        /// Saves an ElementGroup.
        /// </summary>
        /// <param name="elements">The elements.</param>
        /// <param name="elementGroupName">Name of the element group.</param>
        /// <param name="filterByAgentID">The filter by agent ID.</param>
        /// <returns>The DSID of the ElementGroup</returns>
        public DSID SaveElementGroup(List<Element> elements, string elementGroupName, DSID filterByAgentID)
        {
            List<ElementGroupElement> elementGroupElements = new List<ElementGroupElement>();
            foreach (Element element in elements)
            {
                elementGroupElements.Add(new ElementGroupElement() { DSID = element.DSID });
            }
            return SaveElementGroup(elementGroupElements, elementGroupName, filterByAgentID);
        }        

        /// <summary>
        /// Saves the element group.
        /// </summary>
        /// <param name="elementGroupElements">The element group elements.</param>
        /// <param name="elementGroupName">Name of the element group.</param>
        /// <param name="filterByAgentID">The filter by agent ID.</param>
        /// <returns>The DSID of the ElementGroup</returns>
        public DSID SaveElementGroup(List<ElementGroupElement> elementGroupElements, string elementGroupName, DSID filterByAgentID)
        {
             // This overload uses filterByAgentID as both the owner and the filter. It passes a
             // null group ID to the service.
             ElementGroupMethodArgs args = new ElementGroupMethodArgs() { Name = elementGroupName, OwnerAgentID = filterByAgentID};
             if (!DSID.IsNullOrEmpty(filterByAgentID))
             {
                 args.FilterByAgentID = filterByAgentID.Value;
             }

            return (DSID)ServiceHelper.ExecServiceMethodWithReturnVal(() => this.service.ServiceProxy.SaveElementGroup(
                elementGroupElements, null, service.SessionHandle, args), this.service);
        }

        /// <summary>
        /// Saves an ElementGroup.
        /// </summary>
        /// <param name="elementGroupElements">The element group elements.</param>
        /// <param name="elementGroupID">The element group ID.</param>
        /// <param name="elementGroupName">Name of the element group.</param>
        /// <param name="ownerAgentID">The owner agent ID.</param>
        /// <returns>
        /// The DSID of the ElementGroup
        /// </returns>
        public DSID SaveElementGroup(List<ElementGroupElement> elementGroupElements, DSID elementGroupID, string elementGroupName, DSID ownerAgentID)
        {
            // The owner agent is also used as the filter agent.
            return SaveElementGroup(elementGroupElements, elementGroupID, elementGroupName, ownerAgentID, ownerAgentID);
        }

        /// <summary>
        /// Saves the element group.
        /// </summary>
        /// <param name="elementGroupElements">The element group elements.</param>
        /// <param name="elementGroupID">The element group ID.</param>
        /// <param name="elementGroupName">Name of the element group.</param>
        /// <param name="ownerAgentID">The owner agent ID.</param>
        /// <param name="filterByAgentID">The filter by agent ID.</param>
        /// <returns></returns>
        public DSID SaveElementGroup(List<ElementGroupElement> elementGroupElements, DSID elementGroupID, string elementGroupName, DSID ownerAgentID, DSID filterByAgentID)
        {
            // Here the owner and the filter are independent. A null or Empty filterByAgentID
            // leaves FilterByAgentID unset, while OwnerAgentID is always sent as given.
            ElementGroupMethodArgs args = new ElementGroupMethodArgs() { Name = elementGroupName, OwnerAgentID = ownerAgentID };
            if (!DSID.IsNullOrEmpty(filterByAgentID))
            {
                args.FilterByAgentID = filterByAgentID.Value;
            }

            return (DSID)ServiceHelper.ExecServiceMethodWithReturnVal(() => this.service.ServiceProxy.SaveElementGroup(
                elementGroupElements, elementGroupID, service.SessionHandle, args), this.service);
        }

        /// <summary>
        /// Gets an ElementGroup
        /// </summary>
        /// <param name="elementGroupID"></param>
        /// <returns></returns>
        public ElementGroup GetElementGroup(DSID elementGroupID)
        {
            return GetElementGroup(elementGroupID, null);
        }

        /// <summary>
        /// Gets an ElementGroup
        /// </summary>
        /// <param name="elementGroupID"></param>
        /// <returns></returns>
        public ElementGroup GetElementGroup(DSID elementGroupID, DSID filterByAgentID)
        {
            // With no agent filter, args is null rather than an empty args object.
            ElementGroupMethodArgs args = DSID.IsNullOrEmpty(filterByAgentID) ? null : new ElementGroupMethodArgs() { FilterByAgentID = filterByAgentID.Value };

            return (ElementGroup)ServiceHelper.ExecServiceMethodWithReturnVal(() => 
                this.service.ServiceProxy.GetElementGroup(elementGroupID, args),
               this.service);   
        }

        /// <summary>
        /// Gets the element group elements.
        /// </summary>
        /// <param name="elementGroupID">The element group ID.</param>
        /// <param name="includeSoftDeleted">if set to <c>true</c> [include soft deleted].</param>
        /// <param name="filterByAgentID">The filter by agent ID.</param>
        /// <returns></returns>
        public List<ElementGroupElement> GetElementGroupElements(DSID elementGroupID, bool includeSoftDeleted, DSID filterByAgentID)
        {
            ElementGroupMethodArgs args = DSID.IsNullOrEmpty(filterByAgentID) ? null : new ElementGroupMethodArgs() { FilterByAgentID = filterByAgentID.Value };

            return (List<ElementGroupElement>)ServiceHelper.ExecServiceMethodWithReturnVal(() =>
                this.service.ServiceProxy.GetElementGroupElements(elementGroupID, includeSoftDeleted, args),
               this.service);
        }
        #endregion
        #region DeleteElement
        /// <summary>
        /// Deletes the DSElement specified by the given ElementID.
        /// To use this method, the element must not have any ElementLinks to it.
        /// All ElementProperties associated with the element will be deleted.
        /// If the client is running in DemoMode, all calls to DeleteElement
        /// will be ignored. No data will be deleted.
        /// </summary>
        /// <param name="elementID">The DSID of the element to delete</param>
        /// <param name="elementType">Type of the element to delete.</param>
        /// <param name="hardDelete">if set to false then the IsDeleted flag on the base element
        /// will be set to true but the element will not actually be deleted. This allows
        /// undelete operations to occur. If set to true the element will be entirely deleted
        /// and cannot be undeleted.</param>
        /// <returns>number of ElementLinks involved in the deletion. 
        /// If the linkcount > 0, do not assume the element has been deleted. check the IsDeleted flags.
        /// If the client is running in DemoMode, 0 will be returned.
        /// </returns>
        /// <exception cref="DSArgumentException">Thrown if elementID is null or Empty</exception>
        public int DeleteElement(DSID elementID, ElementType elementType, bool hardDelete)
        {
            return DeleteElement(elementID, elementType, hardDelete, false);
        }

        /// <summary>
        /// Deletes the element.
        /// </summary>
        /// <param name="elementID">The element ID.</param>
        /// <param name="elementType">Type of the element.</param>
        /// <param name="hardDelete">if set to <c>true</c> [hard delete].</param>
        /// <param name="deleteChildRecords">if set to <c>true</c> [delete child records].</param>
        /// <returns></returns>
        public int DeleteElement(DSID elementID, ElementType elementType, bool hardDelete, bool deleteChildRecords)
        {
            DeleteElementMethodArgs methodArgs = new DeleteElementMethodArgs()
            {
                DeleteChildRecords = deleteChildRecords,
            };

            // The return value is the link count described on the three-argument overload. A value
            // greater than zero does not prove that the element was deleted.
            return (int)ServiceHelper.ExecServiceMethodWithReturnVal(() =>
                    this.service.ServiceProxy.DeleteElement(
                    elementID,
                    hardDelete,
                    elementType,
                    this.service.SessionHandle,
                    methodArgs),
                    this.service);
        }

        /// <summary>
        /// Deletes the DSElement specified by the given elementID.
        /// To use this method, the element must not have any ElementLinks to it.
        /// All ElementProperties associated with the element will be deleted.
        /// If the client is running in DemoMode, all calls to DeleteElement
        /// will be ignored. No data will be deleted.
        /// </summary>
        /// <param name="element">The DSElement to delete</param>
        /// <param name="elementType">Type of the element to delete.</param>
        /// <param name="hardDelete">if set to false then the IsDeleted flag on the base element
        /// will be set to true but the element will not actually be deleted. This allows
        /// undelete operations to occur. If set to true the element will be entirely deleted
        /// and cannot be undeleted.</param>
        /// <returns>
        /// number of ElementLinks involved in the deletion. 
        /// If the linkcount > 0, do not assume the element has been deleted. check the IsDeleted flags.
        /// If the client is running in DemoMode, 0 will be returned.
        /// </returns>
        /// <exception cref="DSArgumentException">Thrown if element is null or ElementID is null or Empty</exception>
        public int DeleteElement(Element element, ElementType elementType, bool hardDelete)
        {
            // This throws DSArgumentException when the element, or its DSID, is null or Empty,
            // before any service call is made.
            DSID elementID = ValidateDSID(element);
            return DeleteElement(elementID, elementType, hardDelete);
        }

        /// <summary>
        /// Deletes the element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="elementType">Type of the element.</param>
        /// <param name="hardDelete">if set to <c>true</c> [hard delete].</param>
        /// <param name="deleteChildRecords">if set to <c>true</c> [delete child records].</param>
        /// <returns></returns>
        public int DeleteElement(Element element, ElementType elementType, bool hardDelete, bool deleteChildRecords)
        {
            DSID elementID = ValidateDSID(element);
            return DeleteElement(elementID, elementType, hardDelete, deleteChildRecords);
        }

        #endregion

        #region Element Properties

        /// <summary>
        /// Saves the element properties.
        /// </summary>
        /// <param name="properties">The properties.</param>
        /// <param name="addNewDataOnly">if set to <c>true</c> [add new data only].</param>
        /// <exception cref="DSArgumentException">Thrown if 2 properties to be saved have the same name.</exception>
        public void SaveElementProperties(ElementPropertyCollection properties, bool addNewDataOnly)
        {
            // Do some validation
            List<string> propNames = new List<string>();
            // Only dirty properties and deletions are copied into this collection and sent. It
            // carries the same ClassName and ElementID so the service can tell which element they
            // belong to.
            ElementPropertyCollection dirtyProperties = new ElementPropertyCollection(properties.ClassName, properties.ElementID);

            foreach (ElementProperty ep in properties)
            {
                string propName = ep.PropertyName;
                // Names are compared exactly, so the check is case-sensitive. A duplicate name
                // throws before anything is sent, so a rejected call saves nothing at all.
                if (propNames.Contains(propName))
                {
                    throw new DSArgumentException("Two properties to be saved had the same name in the same scope.");
                }
                propNames.Add(propName);

                if (ep.IsDirty)
                {
                    dirtyProperties.Add(ep);
                }
            }

            // Only send dirty properties over to the services
            foreach (string prop in properties.DeletedProperties)
            {
                // A deleted property is sent as an entry with its name and empty strings for the
                // other two values. This marks it for removal without adding a separate deletion
                // list to the call.
                dirtyProperties.Add(prop, string.Empty, string.Empty);
            }

            ServiceHelper.ExecServiceMethod(() =>
                service.ServiceProxy.SaveElementProperties(
                dirtyProperties,
                new SaveElementPropertiesMethodArgs(addNewDataOnly)),
                this.service);

            // Now update our local properties to not be dirty
            foreach (ElementProperty ep in dirtyProperties)
            {
                ep.IsDirty = false;
            }
        }

        /// <summary>
        /// Saves the element properties.
        /// </summary>
        /// <param name="properties">The properties.</param>
        /// <exception cref="DSArgumentException">Thrown if 2 properties to be saved have the same name.</exception>
        public void SaveElementProperties(ElementPropertyCollection properties)
        {
            SaveElementProperties(properties, false);
        }

        /// <summary>
        /// Gets all element properties of an element.
        /// </summary>
        /// <param name="element">The element</param>
        /// <returns>
        ///  A collection of data properties belonging to the element. Note that if the element has NO properties,
        ///  an empty properties collection will be returned, NOT null.
        /// </returns>
        public ElementPropertyCollection GetElementProperties(Element element)
        {
            // A null element gets ArgumentNullException here, not the DSArgumentException that
            // ValidateDSID would throw.
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            DSID elementID = ValidateDSID(element);
            return GetElementProperties(elementID);
        }

        /// <summary>
        /// Gets all element properties for a given element ID.
        /// </summary>
        /// <param name="elementID">The element ID</param>
        /// <returns>
        /// A collection of data properties belonging to the element. Note that if the element has NO properties,
        /// an empty properties collection will be returned, NOT null.
        /// </returns>
        public ElementPropertyCollection GetElementProperties(DSID elementID)
        {
            // This overload throws the standard ArgumentNullException and ArgumentException types,
            // unlike the DSArgumentException used elsewhere in this class.
            if (elementID == null)
            {
                throw new ArgumentNullException("elementID");
            }
            else if (elementID == DSID.Empty)
            {
                throw new ArgumentException("Element ID cannot be Empty");
            }

            ElementPropertyCollection epc = (ElementPropertyCollection)ServiceHelper.ExecServiceMethodWithReturnVal(() =>
               this.service.ServiceProxy.GetElementProperties(elementID, null),
               this.service);

            // The requested ID is stamped onto the returned collection so that a later
            // SaveElementProperties can build its collection with the right element.
            if (epc != null)
            {
                epc.ElementID = elementID;
            }
            
            return epc;
        }
        #endregion

        #region GetIdentifiers
        /// <summary>
        /// Gets the identifiers for an element
        /// </summary>
        /// <param name="elementID">The element ID.</param>
        /// <returns>a List of Identifiers for the element</returns>
        public List<Identifier> GetIdentifiers(DSID elementID)
        {
            return (List<Identifier>)ServiceHelper.ExecServiceMethodWithReturnVal(() =>
                this.service.ServiceProxy.GetIdentifiers(elementID, null),
            service);
        }

        #endregion

        #region Sites and Site Lists

        #region Saving and Retrieving Site Lists

        /// <summary>
        /// Saves a Site List.
        /// </summary>
        /// <param name="siteList">The site list.</param>
        public void SaveSiteList(SiteList siteList)
        {
            SaveSiteList(siteList, false);
        }

        /// <summary>
        /// Saves a Site List.
        /// </summary>
        /// <param name="siteList">The site list.</param>
        /// <param name="mergeLocations">The flag indicates whether locations should be mered or replaced on save. This flag is ignored when a new site list is saved</param>
        public void SaveSiteList(SiteList siteList, bool mergeLocations)
        {
            SaveSiteListMethodArgs methodArgs = new SaveSiteListMethodArgs()
            {
                MergeLocations = mergeLocations,
            };

            // Call the service save element
            siteList.DSID = (DSID)ServiceHelper.ExecServiceMethodWithReturnVal(() =>
                        service.ServiceProxy.SaveSiteList(siteList, service.SessionHandle, methodArgs), this.service);
            siteList.IsDirty = false;
        }

        /// <summary>
        /// Gets a Site List.
        /// </summary>
        /// <param name="siteListID">The site list ID.</param>
        /// <returns>SiteList including SiteLocations</returns>
        public SiteList GetSiteList(DSID siteListID)
        {
            return GetSiteList(siteListID, null);
        }

        /// <summary>
        /// Gets a Site List.
        /// </summary>
        /// <param name="siteListID">The site list ID.</param>
        /// <param name="filterByAgentID">The filter by agent ID.</param>
        /// <returns>SiteList including SiteLocations</returns>
        public SiteList GetSiteList(DSID siteListID, DSID filterByAgentID)
        {
            // With no agent filter, null args are sent.
            MethodArgs args = DSID.IsNullOrEmpty(filterByAgentID) ? null : new MethodArgs() { FilterByAgentID = filterByAgentID.Value };
            return (SiteList)ServiceHelper.ExecServiceMethodWithReturnVal(() =>
                this.service.ServiceProxy.GetSiteList(siteListID, args),
           this.service);
        }

        /// <summary>
        /// Gets site lists for a given element
        /// </summary>
        /// <param name="elementID">The element ID.</param>
        /// <returns>List of site lists for the element</returns>
        public List<SiteList> GetSiteListsFromElement(DSID elementID)
        {
            return GetSiteListsFromElement(elementID, null, null);
        }

        /// <summary>
        /// Gets site lists for a given element
        /// </summary>
        /// <param name="elementID">The element ID.</param>
        /// <param name="siteRole">The site role.</param>
        /// <returns>List of site lists for the element</returns>
        public List<SiteList> GetSiteListsFromElement(DSID elementID, SiteRole? siteRole)
        {
            return GetSiteListsFromElement(elementID, null, siteRole);
        }

        /// <summary>
        /// Gets site lists for a given element and with a site role if provided.
        /// </summary>
        /// <param name="elementID">The element ID.</param>
        /// <param name="filterByAgentID">The filter by agent ID.</param>
        /// <param name="siteRole">The site role.</param>
        /// <returns>List of site lists for the element</returns>
        public List<SiteList> GetSiteListsFromElement(DSID elementID, DSID filterByAgentID, SiteRole? siteRole)
        {
            List<SiteList> siteLists = new List<SiteList>();
            // Site lists are found by walking AIsInputToB links from the element. The linked A
            // element is then loaded as a site list, and the filter is applied to each one.
            List<ElementLink> elementLinks = GetElementLinksFromElement(elementID, ElementLinkType.AIsInputToB);
            foreach (ElementLink elementLink in elementLinks)
            {
                // This makes one service call per link, so the cost grows with the number of
                // links. A null result is skipped, which covers links whose A side is not a
                // visible site list.
                SiteList siteList = GetSiteList(elementLink.AElementID, filterByAgentID);
                if (siteList != null)
                {
                    // When siteRole is null, site lists of every role are kept. When it has a
                    // value, only site lists with a matching role are returned.
                    if (siteRole.HasValue && (siteList.SiteRole != siteRole))
                    {
                        continue;
                    }

                    siteLists.Add(siteList);
                }
            }

            return siteLists;
        }

        /// <summary>
        /// Gets a DataTable that contains a list of sites from a root activity execution along with site location information.
        /// </summary>
        /// <param name="rootActivityExecutionID">The root activity execution ID.</param>
        /// <returns></returns>
        public DataTable GetSites_ByRootActivityExecutionID(DSID rootActivityExecutionID)
        {
            return GetSites_ByRootActivityExecutionID(rootActivityExecutionID, null);
        }

        /// <summary>
        /// Gets a DataTable that contains a list of sites from a root activity execution along with site location information.
        /// </summary>
        /// <param name="rootActivityExecutionID">The root activity execution ID.</param>
        /// <param name="filterByAgentID">The filter by agent ID.</param>
        /// <returns></returns>
        public DataTable GetSites_ByRootActivityExecutionID(DSID rootActivityExecutionID, DSID filterByAgentID)
        {
            MethodArgs args = DSID.IsNullOrEmpty(filterByAgentID) ? null : new MethodArgs() { FilterByAgentID = filterByAgentID.Value };
            return (DataTable)ServiceHelper.ExecServiceMethodWithReturnVal(() =>
                this.service.ServiceProxy.GetSites_ByRootActivityExecutionID(rootActivityExecutionID, args),
           this.service);
        }

        /// <summary>
        /// Gets a DataTable that contains a list of sites from a root activity execution along with site location information.
        /// </summary>
        /// <param name="rootActivityExecutionID">The root activity execution ID.</param>
        /// <param name="locationName">Name of the location.</param>
        /// <param name="binaryOffsetX">The binary offset X.</param>
        /// <param name="binaryOffsetY">The binary offset Y.</param>
        /// <returns></returns>
        public DataTable GetSites_ByRootActivityExecutionIDSiteName(DSID rootActivityExecutionID, string locationName, string binaryOffsetX, string binaryOffsetY)
        {
            return GetSites_ByRootActivityExecutionIDSiteName(rootActivityExecutionID, locationName, binaryOffsetX, binaryOffsetY, null);
        }

        /// <summary>
        /// Gets a DataTable that contains a list of sites from a root activity execution along with site location information.
        /// </summary>
        /// <param name="rootActivityExecutionID">The root activity execution ID.</param>
        /// <param name="locationName">Name of the location.</param>
        /// <param name="binaryOffsetX">The binary offset X.</param>
        /// <param name="binaryOffsetY">The binary offset Y.</param>
        /// <param name="filterByAgentID">The filter by agent ID.</param>
        /// <returns></returns>
        public DataTable GetSites_ByRootActivityExecutionIDSiteName(DSID rootActivityExecutionID, string locationName, string binaryOffsetX, string binaryOffsetY, DSID filterByAgentID)
        {
            MethodArgs args = DSID.IsNullOrEmpty(filterByAgentID) ? null : new MethodArgs() { FilterByAgentID = filterByAgentID.Value };
            return (DataTable)ServiceHelper.ExecServiceMethodWithReturnVal(() =>
                this.service.ServiceProxy.GetSites_ByRootActivityExecutionIDSiteName(rootActivityExecutionID, locationName, binaryOffsetX, binaryOffsetY, args),
           this.service);
        }

        /// <summary>
        /// Gets the site images ByRootActivityExecutionID
        /// </summary>
        /// <param name="rootActivityExecutionID">The root activity execution ID.</param>
        /// <param name="locationName">Name of the location.</param>
        /// <param name="offsetX">The offset X.</param>
        /// <param name="offsetY">The offset Y.</param>
        /// <param name="binaryOffsetX">The binary offset X.</param>
        /// <param name="binaryOffsetY">The binary offset Y.</param>
        /// <returns></returns>
        public DataTable GetSiteImages_ByRootActivityExecutionID(DSID rootActivityExecutionID, string locationName, double? offsetX, double? offsetY, string binaryOffsetX, string binaryOffsetY)
        {
            return GetSiteImages_ByRootActivityExecutionID(rootActivityExecutionID, locationName, offsetX, offsetY, binaryOffsetX, binaryOffsetY, null, false, false, null);
        }

        /// <summary>
        /// Gets the site images ByRootActivityExecutionID
        /// </summary>
        /// <param name="rootActivityExecutionID">The root activity execution ID.</param>
        /// <param name="locationName">Name of the location.</param>
        /// <param name="offsetX">The offset X.</param>
        /// <param name="offsetY">The offset Y.</param>
        /// <param name="binaryOffsetX">The binary offset X.</param>
        /// <param name="binaryOffsetY">The binary offset Y.</param>
        public DataTable GetSiteImages_ByRootActivityExecutionID(DSID rootActivityExecutionID, string locationName, double? offsetX, double? offsetY, string binaryOffsetX, string binaryOffsetY,
            List<string> selectedTags, bool matchAllTags, bool invertTagsFilter, List<DSID> siteActivityIDs)
        {
            // The offset assignments copy the nullable value through unchanged, so a null offset
            // stays null.
            SiteSearchMethodArgs args = new SiteSearchMethodArgs()
            {
                LocationName = locationName,
                OffsetX = offsetX.HasValue ? offsetX.Value : (double?)null,
                OffsetY = offsetY.HasValue ? offsetY.Value : (double?)null,
                BinaryOffsetX = binaryOffsetX,
                BinaryOffsetY = binaryOffsetY,
            };

            // The tag settings are sent only when at least one tag is given. Otherwise
            // matchAllTags and invertTagsFilter are dropped and their default values are used.
            if (selectedTags != null && selectedTags.Count > 0)
            {
                args.SelectedTags = selectedTags;
                args.MatchAllTags = matchAllTags;
                args.InvertTagsFilter = invertTagsFilter;
            }

            // A null or empty list of activity IDs leaves the filter unset rather than sending an
            // empty list.
            if(siteActivityIDs != null && siteActivityIDs.Count > 0)
            {
                args.SiteActivityExecIDs = siteActivityIDs;
            }

            return (DataTable)ServiceHelper.ExecServiceMethodWithReturnVal(() =>
                this.service.ServiceProxy.GetSiteImages_ByRootActivityExecutionID(rootActivityExecutionID, args),
           this.service);
        }

        /// <summary>
        /// Gets the Sites that correspond to a particular tracking ID and patterns of Lot/Wafer combinations. Sites of SiteRole TargetStructure are returned.
        /// </summary>
        /// <param name="trackingID"></param>
        /// <param name="waferID"></param>
        /// <param name="lotID"></param>
        /// <param name="selectedDbids"></param>
        /// <param name="groupByTool"></param>
        /// <param name="groupByWaferLot"></param>
        /// <returns></returns>
        public DataTable GetSites_ByTrackingID(string trackingID, string waferID, string lotID, List<int> selectedDbids, bool groupByTool, bool groupByWaferLot)
        {
            TrackingIDWorkflowMethodArgs args = new TrackingIDWorkflowMethodArgs()
            {
                WaferID = waferID,
                LotID = lotID,
                SelectedDbids = selectedDbids,
                GroupByTool = groupByTool,
                GroupByWaferLot = groupByWaferLot
            };

            return (DataTable)ServiceHelper.ExecServiceMethodWithReturnVal(() =>
                    this.service.ServiceProxy.GetSites_ByTrackingID(trackingID, args),
               this.service);
        }

        #endregion

        #region Detaching Site Lists

        /// <summary>
        /// Detaches all site lists from an element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>True if all site list collations were deleted, false if one or more could not be.</returns>
        public bool DetachSiteListsFromElement(Element element)
        {
            return DetachSiteListsFromElement(element, null, null);
        }

        /// <summary>
        /// Detaches the site lists from element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="siteRole">The site role.</param>
        /// <returns></returns>
        public bool DetachSiteListsFromElement(Element element, SiteRole? siteRole)
        {
            return DetachSiteListsFromElement(element, null, siteRole);
        }

        /// <summary>
        /// Detaches site lists from an element when both the site list and element are of the data scope.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="filterByAgentID">The filter by agent ID.</param>
        /// <param name="siteRole">The site role.</param>
        /// <returns>True if all site list collations were deleted, false if one or more could not be.</returns>
        public bool DetachSiteListsFromElement(Element element, DSID filterByAgentID, SiteRole? siteRole)
        {
            bool success = true;
            // This uses the same link walk as GetSiteListsFromElement, so it detaches exactly the
            // site lists that method would return for the same filter and role.
            List<ElementLink> elementLinks = GetElementLinksFromElement(element, ElementLinkType.AIsInputToB);
            foreach (ElementLink elementLink in elementLinks)
            {
                SiteList siteList = GetSiteList(elementLink.AElementID, filterByAgentID);
                if (siteList != null)
                {
                    if (siteRole.HasValue && (siteList.SiteRole != siteRole))
                    {
                        continue;
                    }

                    // The &= keeps going after a failed delete, so every matching link is
                    // attempted. The method returns false if any single delete failed, and true if
                    // there were no matches.
                    success &= DeleteElementLink(element, siteList, ElementLinkType.AIsInputToB);
                }
            }

            return success;
        }

        #endregion

        #region SampleMap

        /// <summary>
        /// Saves the map.
        /// </summary>
        /// <param name="sampleMap">The sample map.</param>
        public void SaveSampleMap(SampleMap sampleMap)
        {
            // As with site lists, the returned DSID is written back to the map and IsDirty is
            // cleared afterwards. A thrown exception therefore leaves the map dirty and unchanged.
            sampleMap.DSID = (DSID)ServiceHelper.ExecServiceMethodWithReturnVal(() =>
                   service.ServiceProxy.SaveSampleMap(sampleMap, service.SessionHandle, null), this.service);
            sampleMap.IsDirty = false;
        }

        /// <summary>
        /// Gets the sample map.
        /// </summary>
        /// <param name="sampleMapID">The sample map ID.</param>
        /// <returns></returns>
        public SampleMap GetSampleMap(DSID sampleMapID)
        {
            return (SampleMap)ServiceHelper.ExecServiceMethodWithReturnVal(() =>
                this.service.ServiceProxy.GetSampleMap(sampleMapID, null),
           this.service);
        }

        #endregion

        #endregion SiteLists

        #region PropertySet

        /// <summary>
        /// Saves the property set.
        /// </summary>
        /// <param name="propertySet">The property set.</param>
        public void SavePropertySet(PropertySet propertySet)
        {
            // The checksum is computed from the XML of the current properties before the save
            // call, so it matches exactly what is sent. Changing _elementProperties after this
            // line and before the save would make the checksum stale.
            propertySet.md5Checksum_V2 = TypeUtils.GetMd5Checksum(propertySet._elementProperties.GetXmlString());
            propertySet.DSID = (DSID)ServiceHelper.ExecServiceMethodWithReturnVal(() =>
                       service.ServiceProxy.SavePropertySet(propertySet, service.SessionHandle, null), this.service);
            propertySet.IsDirty = false;
        }

        /// <summary>
        /// Gets the property set.
        /// </summary>
        /// <param name="propertySetID">The property set ID.</param>
        /// <param name="md5Checksum">The md5 checksum.</param>
        /// <param name="softwareType">Type of the software.</param>
        /// <returns></returns>
        public PropertySet GetPropertySet(DSID propertySetID, byte[] md5Checksum, SoftwareType softwareType)
        {
            return (PropertySet)ServiceHelper.ExecServiceMethodWithReturnVal(() =>
                this.service.ServiceProxy.GetPropertySet(propertySetID, md5Checksum, softwareType, null),
           this.service);
        }

        #endregion PropertySet

        #region Element Display Properties

        /// <summary>
        /// Gets the element display properties.
        /// </summary>
        /// <param name="elementID">The element ID.</param>
        /// <returns>XML string that contains the element display properties</returns>
        public string GetElementDisplayProperties(DSID elementID, MethodArgs args)
        {
            // The args parameter is not forwarded; null is passed to the service in its place.
            return (string)ServiceHelper.ExecServiceMethodWithReturnVal(() =>
                this.service.ServiceProxy.GetElementDisplayProperties(elementID, null),
           this.service);
        }

        /// <summary>
        /// Saves the element display properties.
        /// </summary>
        /// <param name="elementID">The element ID.</param>
        /// <param name="displayPropertiesXML">The display properties XML.</param>
        public void SaveElementDisplayProperties(DSID elementID, string displayPropertiesXML, MethodArgs args)
        {
            // The args parameter is not forwarded here either.
            ServiceHelper.ExecServiceMethod(() =>
                service.ServiceProxy.SaveElementDisplayProperties(elementID, displayPropertiesXML, null),
                this.service);
        }

        #endregion

        #region Comments

        /// <summary>
        /// Saves the comment.
        /// </summary>
        /// <param name="elementID">The element ID.</param>
        /// <param name="comment">The comment.</param>
        /// <exception cref="DSArgumentException">elementID must be for an object that has already been saved.</exception>
        public void SaveComment(DSID elementID, string comment)
        {
            // The elementID must name an object that has already been saved. A null or Empty ID is
            // rejected before any service call.
            if (DSID.IsNullOrEmpty(elementID))
            {
                throw new DSArgumentException(
                   "elementID must be for an object that has already been saved.", DSExceptionSeverity.Error);
            }

            ServiceHelper.ExecServiceMethodWithReturnVal(() =>
                this.service.ServiceProxy.SaveComment(
                   elementID,
                   comment,
                  this.service.SessionHandle,
                  null),
               this.service);
        }

        /// <summary>
        /// Saves the comment.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="comment">The comment.</param>
        public void SaveComment(Element element, string comment)
        {
            // This overload has no argument check, so a null element throws NullReferenceException
            // when the lambda runs.
            ServiceHelper.ExecServiceMethodWithReturnVal(() =>
                this.service.ServiceProxy.SaveComment(
                    element.DSID,
                   comment,
                   this.service.SessionHandle,
                   null),
                this.service);
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Validates the DSID of the element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <exception cref="DSArgumentException">Thrown for various DSID conditions (null, empty)</exception>
        private DSID ValidateDSID(Element element)
        {
            // The checks run in order: null element, then null DSID, then Empty DSID. A null DSID
            // is reported as such rather than failing the Empty comparison.
            if (element == null)
            {
                throw new DSArgumentException("Element cannot be null");
            }
            if (element.DSID == null)
            {
                throw new DSArgumentException("Element DSID cannot be null");
            }
            if (element.DSID == DSID.Empty)
            {
                throw new DSArgumentException("Element DSID cannot be empty");
            }

            return element.DSID;
        }
        #endregion

        #region Tags

        /// <summary>
        /// Gets all tags the service has available to use.
        /// </summary>
        /// <returns></returns>
        public TagCollection GetAllTags()
        {
            return (TagCollection)ServiceHelper.ExecServiceMethodWithReturnVal(() =>
                   this.service.ServiceProxy.GetAllTags(null), this.service);
        }

        /// <summary>
        /// Gets the tags that have been used on elements. Tags that are used by things in the library but not yet yet used by an element instance are NOT returned.
        /// </summary>
        /// <returns></returns>
        public TagCollection GetUsedTags()
        {
            return (TagCollection)ServiceHelper.ExecServiceMethodWithReturnVal(() =>
                   this.service.ServiceProxy.GetUsedTags(null), this.service);
        }

        /// <summary>
        /// Gets the tags associated with the provided element.
        /// </summary>
        /// <param name="elementID">The element ID.</param>
        /// <returns></returns>
        public TagCollection GetTags(DSID elementID)
        {
            return (TagCollection)ServiceHelper.ExecServiceMethodWithReturnVal(() =>
                   this.service.ServiceProxy.GetTags(elementID, null), this.service);
        }

        /// <summary>
        /// Saves the tags using the element's ID.
        /// </summary>
        /// <param name="elementID">The element ID.</param>
        public void SaveTags(DSID elementID, TagCollection tags)
        {
            // The tags are sent with the session handle, which is the same pattern the other write
            // calls in this class use.
            ServiceHelper.ExecServiceMethod(() => this.service.ServiceProxy.UpdateElementTags(elementID, tags, this.service.SessionHandle, null), this.service);
        }
        #endregion
        #region ElementCustomSections
        /// <summary>
        /// Gets the element custom sections.
        /// </summary>
        /// <param name="elementID">The element ID.</param>
        public ElementCustomSections GetElementCustomSections(DSID elementID)
        {
            List<GenericCustomSection> sections = (List<GenericCustomSection>)ServiceHelper.ExecServiceMethodWithReturnVal(() =>
                this.service.ServiceProxy.GetElementCustomSections(elementID, null), this.service);
            ElementCustomSections ecs = new ElementCustomSections();
            // If the service returns a null list, this loop throws NullReferenceException. The
            // code only guards individual entries, not the list itself.
            foreach (GenericCustomSection gcs in sections)
            {
                // The "RendarioWaferLamellaWorkflow" scope is cast to its concrete section type;
                // every other entry, including a null one, is added through the
                // IElementCustomSection cast. A null entry never reaches the scope check, so it
                // goes to the general branch.
                if (gcs != null && gcs.ScopeName == "RendarioWaferLamellaWorkflow")
                {
                    ecs.Add((WaferLamellaWorkflowCustomSection)gcs);
                }
                else
                {
                    ecs.Add((IElementCustomSection)gcs);
                }
            }
            return ecs;
        }
        #endregion
    }
}
