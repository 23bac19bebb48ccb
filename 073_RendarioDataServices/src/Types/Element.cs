using System.Runtime.Serialization;
using System.Collections.Generic;
using System.ServiceModel;
using System.Xml.Serialization;

namespace Rendario.DataServices.Types
{
	[DataContract]
    public abstract class Element
    {
        
        #region Constructors		
		/// <summary>
		/// -1 is the starting value of the security context ID, rather than the default 0.
		/// </summary>
		protected Element()
        {
            this._securityContextID = -1;          
        }

        protected Element(Element element)
        {
            // A null source leaves all defaults in place.
            if (element == null) return;
            this.DSID = element.DSID;
            Description = element.Description;
            // Labels, tags and element properties are shared with the source, not cloned.
            // Locations, the security context and the cached Service are not copied.
            Labels = element.Labels;            
            this._tags = element._tags;
            this._elementProperties = element._elementProperties;
        }
        #endregion

        #region Methods
        internal abstract ElementType ElementType { get; }      

        protected Service Service
        {
            get
            {
                // The choice is cached on first use. When a StaticService session handle exists at
                // that moment it wins, and later changes to the session do not affect this
                // element.
                if (_service == null)
                {
                    if (StaticService.SessionHandle != null)
                    {
                        _service = StaticService.Instance;
                    }
                    else
                    {
                        _service = DSInstance.Service;
                    }
                }
                return _service;
            }
            set { _service = value; }
        }

        /// <summary>
        /// This method will traverse the element links collection on
        /// the server and return a resulted list. 
        /// </summary>
        /// <returns></returns>
        public List<ElementLink> GetLinksTo(ElementLinkType elementLinkType)
        {
            return this.Service.ElementMethods.GetElementLinksToElement(this, elementLinkType);
        }
        /// <summary>
        /// This method will traverse the element links collection on
        /// the server and return a resulted list. 
        /// </summary>
        /// <returns></returns>
        public List<ElementLink> GetLinksFrom(ElementLinkType elementLinkType)
        {
            return this.Service.ElementMethods.GetElementLinksFromElement(this, elementLinkType);
        }

        /// <summary>
        /// Executes a soft-delete on the element that is calling the method.
        /// </summary>
        public virtual void Delete()
        {
            // Parameterless Delete always soft-deletes.
            this.Service.ElementMethods.DeleteElement(this.DSID, this.ElementType, true); //Always soft delete
        }

        /// <summary>
        /// Executes a soft or hard delete on the element that is calling the method.
        /// </summary>
        public virtual void Delete(bool hardDelete)
        {
            this.Service.ElementMethods.DeleteElement(this.DSID, this.ElementType, hardDelete); 
        }

        /// <summary>
        /// Executes a soft or hard delete on the element that is calling the method.
        /// Can also provide a flag to delete child records for Locations and Tags
        /// </summary>
        public virtual void Delete(bool hardDelete, bool deleteChildRecords)
        {
            this.Service.ElementMethods.DeleteElement(this.DSID, this.ElementType, hardDelete, deleteChildRecords);
        }
        #endregion


        #region Properties
        /// <summary>
        /// Unique id that identifies an element.
        /// </summary>
        [DataMember]
        public DSID DSID
        {
            get { return this._dsid; }
            set { this._dsid = value; }
        }
        /// <summary>
        /// Indicates whether or not a DataServices id has been declared yet.
        /// </summary>
        public bool IsSaved()
        {
            // Based only on DSID. It is unrelated to ActivityVersion._IsSaved.
            return (!DSID.IsNullOrEmpty(this.DSID));
        }
        /// <summary>
        /// (Read/Write)the description of the element
        /// </summary>
        [DataMember]
        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }
        /// <summary>
        /// Labels collection serves as optional name/value pairs on DataServices objects.
        /// </summary>
        [DataMember]
        public LabelsCollection Labels
        {
            get { return this._labels; }
            set { this._labels = value; }
        }


        [DataMember]
        internal ElementPropertyCollection _elementProperties = new ElementPropertyCollection();
        public ElementPropertyCollection ElementProperties
        {
            get
            {
                // Loads from the service at most once, and only while the collection is null or
                // empty. The flag is set even when DSID is empty, so an element that gets a DSID
                // later will not load. A null result becomes an empty collection.
                if (_elementProperties == null || _elementProperties.Count == 0)
                {
                    if (!this._elementPropertiesIsSet)
                    {
                        if (this.DSID != DSID.Empty)
                        {
                            _elementProperties = DSInstance.Service.ElementMethods.GetElementProperties(this.DSID) ?? new ElementPropertyCollection();
                        }
                        this._elementPropertiesIsSet = true;
                    }
                }
                return _elementProperties;
            }
            // Assigning here does not set the loaded flag, so assigning an empty collection can
            // still trigger a load on the next read.
            set { _elementProperties = value; }
        }

        
        [DataMember]
        internal bool IsDirty
        {
            get
            {
                // Dirty if any of locations, tags or element properties is dirty. Labels and
                // Description are not tracked. The setter pushes one value to all three
                // collections.
                return ((_locations != null && _locations.IsDirty)
                    || (_tags != null && _tags.IsDirty)
                    || (_elementProperties != null && _elementProperties.IsDirty));
            }
            set
            {
                if (_locations != null)
                    _locations.IsDirty = value;
                if (_tags != null)
                    _tags.IsDirty = value;
                if (_elementProperties != null)
					_elementProperties.IsDirty = value;
            }
        }

        /// <summary>
        /// flag indicating element is System Element
        /// </summary>
        [DataMember]
        internal bool IsSystem { get; set; }
        #endregion

        #region Fields
        private Service _service;
        internal string description;
        private DSID _dsid = new DSID();
        internal LabelsCollection _labels = new LabelsCollection();
        internal LocationCollection _locations = new LocationCollection();
        internal TagCollection _tags = new TagCollection();
        private const int UnsavedID = -1;
        private bool _elementPropertiesIsSet;
        #endregion


        internal long _securityContextID { get; set; }

        /// <summary>
        /// The policy object is serialized, but _retentionPolicyID is not a DataMember.
        /// </summary>
        [DataMember]
        internal RetentionPolicy _retentionPolicy;
        internal DSID _retentionPolicyID { get; set; }
    }
}
