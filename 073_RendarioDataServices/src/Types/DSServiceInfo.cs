using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Rendario.DataServices.Types
{
    /// <summary>
    /// Holds the version and cooresponding web service
    /// </summary>
    [SerializableAttribute]
    [DataContractAttribute]
    [XmlType("DSService")]
    public class DSServiceInfo : IEquatable<DSServiceInfo>
    {
        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        /// <value>The version.</value>
        [DataMemberAttribute()]
        [XmlIgnore]
        public Version Version
        {
            get;
            set;
        }


        /// <summary>
        /// Serialized version number in the format Major.Minor.Build.Revision
        /// </summary>
        [XmlAttribute("Version")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string VersionString
        {
            // Throws if Version has been set to null.
            get { return Version.ToString(); }
            // Parsing needs at least Major.Minor; any other text throws while the XML is being
            // read.
            set { Version = new Version(value); }
        }

        /// <summary>
        /// Determines whether the VersionString property should be serialized
        /// </summary>
        /// <returns>TRUE when it Should be serialized</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeVersionString()
        {
            // Version is left out while it equals the empty 0.0 version the constructor sets.
            return (Version != new Version());
        }

        /// <summary>
        /// Gets or sets the default storage directory.
        /// </summary>
        /// <value>The default storage directory.</value>
        [DataMemberAttribute()]
        [XmlAttributeAttribute()]
        public string DefaultStorageDirectory
        {
            get; 
            set;
        }

        /// <summary>
        /// Determines whether the DefaultStorageDirectory property should be serialized
        /// </summary>
        /// <returns>TRUE when it Should be serialized</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeDefaultStorageDirectory()
        {
            // Empty and null directories are both left out of the XML.
            return (!string.IsNullOrEmpty(DefaultStorageDirectory));
        }

        /// <summary>
        /// Gets or sets the web service.
        /// </summary>
        /// <value>The web service.</value>
        [DataMemberAttribute()]
        [XmlIgnore]
        public string WebService
        {
            get; 
            set;
        }

        /// <summary>
        /// Determines whether the WebService property should be serialized
        /// </summary>
        /// <returns>TRUE when it Should be serialized</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeWebService()
        {
            // Has no effect on the XML, because WebService carries XmlIgnore.
            return (!string.IsNullOrEmpty(WebService));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DSServiceInfo"/> class.
        /// </summary>
        public DSServiceInfo()
        {
            // The default Version() is 0.0, which ShouldSerializeVersionString treats as not set.
            Version = new Version();
        }

        /// <summary>
        /// Equals the specified x.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <returns></returns>
        public static bool operator ==(DSServiceInfo x, DSServiceInfo y)
        {
            // ReSharper disable CompareNonConstrainedGenericWithNull
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(x, y))
                return true;

            // If one is null, but not both, return false.
            if ((object)x == null || (object)y == null)
                return false;
            // ReSharper restore CompareNonConstrainedGenericWithNull

            // Return true if the fields match:
            return x.Equals(y);
        }

        /// <summary>
        /// DSService != not equal
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public static bool operator !=(DSServiceInfo x, DSServiceInfo y)
        {
            return !(x == y);
        }

        #region IEquatable<DSService> Members

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the <paramref name="compareTo"/> parameter; otherwise, false.
        /// </returns>
        /// <param name="compareTo">An object to compare with this
        ///                     object</param>
        public bool Equals(DSServiceInfo compareTo)
        {
            // The cast selects the overloaded ==, which handles null without calling Equals again.
            if (compareTo == (DSServiceInfo)null)
                return false;

            // Optimization for a common success case.
            if (ReferenceEquals(this, compareTo))
                return true;

            // Return true if the fields match:
            return (Version == compareTo.Version) && (DefaultStorageDirectory == compareTo.DefaultStorageDirectory);
        }

        /// <summary>
        /// Determines whether this instance is null or empty.
        /// </summary>
        /// <param name="dsServiceInfo">The ds service.</param>
        /// <returns>true or false</returns>
        public static bool IsNullOrEmpty(DSServiceInfo dsServiceInfo)
        {
            if (dsServiceInfo == (DSServiceInfo)null) return true;
            // Empty means version 0.0 with no directory; WebService is not considered.
            return (dsServiceInfo == new DSServiceInfo());
        }

        #endregion

        #region Overrides of Object

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <param name="obj">The object to compare with the current object. </param>
        /// <returns>
        /// true if the specified object  is equal to the current object; otherwise, false.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != typeof(DSServiceInfo)) return false;
            return Equals((DSServiceInfo)obj);
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public override int GetHashCode()
        {
            // Combines Version and DefaultStorageDirectory with the 397 multiply and
            // XOR pattern.
            return (Version != null ? Version.GetHashCode() : 0) * 397 ^ (DefaultStorageDirectory != null ? DefaultStorageDirectory.GetHashCode() : 0);
        }

        #endregion
    }
}
