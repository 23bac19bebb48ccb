using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
    [DataContract]
    public class PropertySet : Element, ISaveable
    {
        #region Element implementation

        internal override ElementType ElementType
        {
            get
            {
                return ElementType.PropertySet;
            }
        }

        internal string Description
        {
            get
            {
                return description;
            }
        }

        internal LabelsCollection Labels
        {
            get { return _labels; }
        }

        #endregion

        /// <summary>
        /// This is the change identification that identifies when a change has occurred since the property set was
        /// cached.  When this value is set to null no version of the property set is currently cached.
        /// </summary>
        private byte[] _md5Checksum;

        /// <summary>
        /// This member is for V2 DataAccessPortalSoap.  V2 allows the application software to be specified along with
        /// an optional md5 checksum.  If the md5 checksum is not provided we will use the old routines to calculate the
        /// md5 checksums.  This property will store the checksum provided by the v2 software.
        /// </summary>
        [DataMember]
        internal byte[] md5Checksum_V2;

        /// <summary>
        /// The md5 checksum so we can identify changes to the properties.
        /// </summary>
        [DataMember]
        public byte[] Md5Checksum
        {
            // A checksum supplied through md5Checksum_V2 takes precedence; otherwise the checksum
            // is computed once from the early XML and cached, so later property edits do not
            // change it until it is reset to null.
            get
            {
                return md5Checksum_V2 ?? (_md5Checksum
                ?? (_md5Checksum = TypeUtils.GetMd5Checksum(_elementProperties.GetXmlStringForEarlyDSAL())));
            }
            internal set
            {
                _md5Checksum = value;
            }
        }

        /// <summary>
        /// Specifies what application requested the property replica to allow us to store it in different ways based
        /// on the application requesting it.
        /// </summary>
        [DataMember]
        public SoftwareType ApplicationScope { get; set; }

        /// <summary>
        /// Gets the PropertySet whose ID matches the given ID
        /// </summary>
        /// <param name="propertySetID">The PropertySet ID to search for.</param>
        /// <returns>An PropertySet instance corresponding to the given input ID</returns>
        public static PropertySet GetPropertySet(DSID propertySetID)
        {
            // Looks up by ID only: no checksum and an unknown application scope.
            return DSInstance.Service.ElementMethods.GetPropertySet(propertySetID, null, SoftwareType.Unknown);
        }
        
        /// <summary>
        /// Gets the PropertySet whose md5Checksum matches the given md5 checksum provided (can be null).
        /// </summary>
        public static PropertySet GetPropertySet(byte[] md5Checksum, SoftwareType softwareType)
        {
            // Looks up by checksum and scope only, with no ID.
            return DSInstance.Service.ElementMethods.GetPropertySet(null, md5Checksum, softwareType);
        }

        public void Save()
        {
            Service.ElementMethods.SavePropertySet(this);
        }
    }
}
