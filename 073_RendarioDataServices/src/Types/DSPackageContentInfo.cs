using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Rendario.DataServices;

namespace Rendario.DataServices.Types
{
    /// <summary>
    /// Defines the parameters of data being requested by a DSPackageContent
    /// </summary>
    [SerializableAttribute]
    [DataContractAttribute]
    [XmlType("PackageContent")]
    public class DSPackageContentInfo : IEquatable<DSPackageContentInfo>
    {
        /// <summary>
        /// Used to specify the type of content held by a package
        /// </summary>
        [DataContract]
        public enum DSPackageContentType
        {
            /// <summary>
            /// The content type has not been specified
            /// </summary>
            [EnumMember]
            Unknown,
            /// <summary>
            /// Specifies the DB Backup service should be executed to generate the requested package
            /// </summary>
            [EnumMember]
            DBBackup,
            /// <summary>
            /// Specifies content will be retrieved from the Instrument Event database
            /// </summary>
            [EnumMember]
            InstrumentEvents,
            /// <summary>
            /// Specifies that images are to be downloaded
            /// </summary>
            [EnumMember]
            ImageDownload,
            /// <summary>
            /// Specifies that alarm and signal images related to alarms are to be downloaded
            /// </summary>
            [EnumMember]
            Alarms,
            /// <summary>
            /// Specifies that multiple tables are to be downloaded
            /// </summary>
            [EnumMember]
            Multiple,
            /// <summary>
            /// Specifies that SysConfig is to be downloaded
            /// </summary>
            [EnumMember]
            SysConfig,
            /// <summary>
            /// Specifies that DiagnosticActivities are to be downloaded
            /// </summary>
            [EnumMember]
            DiagnosticActivities,
            /// <summary>
            /// Specifies that Events are to be downloaded
            /// </summary>
            [EnumMember]
            Events,
            /// <summary>
            /// OBSOLETE: misspelled alias of Unknown
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            [Obsolete]
            [EnumMember]
            Uknown = -1,
        }

        /// <summary>
        /// Backing field for ContentList; may be null after assignment, in which case the getter
        /// hands out a fresh empty list that is not stored, so additions made through that list are
        /// lost.
        /// </summary>
        private List<ContentInfo> _contentList;
        /// <summary>
        /// Holds the content type, never the obsolete Uknown value; the Type setter maps Uknown to
        /// Unknown before storing.
        /// </summary>
        private DSPackageContentType _dsPackageContentType;

        /// <summary>
        /// Initializes a new instance of the <see cref="DSPackageContentInfo"/> class.
        /// </summary>
        public DSPackageContentInfo()
        {
            // Unknown is the baseline that IsNullOrEmpty compares against, so a new instance with
            // no changes counts as empty.
            Type = DSPackageContentType.Unknown;
            // Both lists start non-null so that GetHashCode and ShouldSerializeParameterList can
            // read Count without a null check.
            ContentList = new List<ContentInfo>();
            ParameterList = new List<ContentParameter>();
        }

        /// <summary>
        /// Defines how an specified content wants to be returned.
        /// </summary>
        [DataMember]
        [XmlArray("Parameters")]
        [XmlArrayItem("Parameter")]
        public List<ContentParameter> ParameterList;

        /// <summary>
        /// Equals the specified x.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <returns></returns>
        public static bool operator ==(DSPackageContentInfo x, DSPackageContentInfo y)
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
        /// DSPackageContentInfo != not equal
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public static bool operator !=(DSPackageContentInfo x, DSPackageContentInfo y)
        {
            // Delegates to == so that null handling stays in one place.
            return !(x == y);
        }

        #region IEquatable<DSPackageContentInfo> Members

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the <paramref name="compareTo"/> parameter; otherwise, false.
        /// </returns>
        /// <param name="compareTo">An object to compare with this
        ///                     object</param>
        public bool Equals(DSPackageContentInfo compareTo)
        {
            // Casting null to this type selects the overloaded ==, which returns false for a
            // single null without calling Equals again.
            if (compareTo == (DSPackageContentInfo)null)
                return false;

            // Optimization for a common success case.
            if (ReferenceEquals(this, compareTo))
                return true;

            // As this is not an immutable object, it's type might be an older version,
            //  so check that it is not null (uknown) equals member type unknown
            // If run time types are not exactly the same, return false.
            if (Type != compareTo.Type &&
                !(Type == DSPackageContentType.Unknown && compareTo.Type == DSPackageContentType.Uknown) &&
                !(Type == DSPackageContentType.Uknown && compareTo.Type == DSPackageContentType.Unknown))
                return false;

            // Return true if the fields match:
            return ListsEqual(ContentList, compareTo.ContentList) && ListsEqual(ParameterList, compareTo.ParameterList);
        }

        /// <summary>
        /// Compares two lists item by item, reading a null list as empty.
        /// </summary>
        private static bool ListsEqual<T>(List<T> x, List<T> y)
        {
            if (ReferenceEquals(x, y)) return true;
            return (x ?? new List<T>()).SequenceEqual(y ?? new List<T>());
        }

        /// <summary>
        /// Determines whether this instance is null or empty.
        /// </summary>
        /// <param name="dsPackageContentInfo">The ds service.</param>
        /// <returns>true or false</returns>
        public static bool IsNullOrEmpty(DSPackageContentInfo dsPackageContentInfo)
        {
            // Empty means equal to a freshly constructed instance, so this result follows whatever
            // Equals compares.
            if (dsPackageContentInfo == (DSPackageContentInfo)null) return true;
            return (dsPackageContentInfo == new DSPackageContentInfo());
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
            // The exact type check makes a derived instance unequal even when its fields match.
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != typeof(DSPackageContentInfo)) return false;
            return Equals((DSPackageContentInfo)obj);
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
            // Multiplying by 397 and XOR-ing mixes the fields; each list contributes its item count,
            // so lists with equal contents hash alike.
            return ((Type.GetHashCode() * 397) ^
                    (ContentList.Count > 0 ? ContentList.Count : 0)) * 397 ^
                   (ParameterList.Count > 0 ? ParameterList.Count : 0);
        }

        #endregion

        /// <summary>
        /// Specifies the type of the data to be retrieved for package component
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        [XmlAttribute]
        public DSPackageContentType Type
        {
            get
            {
                // A stored Uknown (-1) is reported as Unknown, so callers and the serializer never
                // see the obsolete alias.
                if (_dsPackageContentType != DSPackageContentType.Uknown)
                    return _dsPackageContentType;
                else
                    return DSPackageContentType.Unknown;
            }
            set
            {

                // Normalising on write keeps the field free of Uknown; the getter still guards in
                // case the field is set without this setter.
                if (value == DSPackageContentType.Uknown)
                    _dsPackageContentType = DSPackageContentType.Unknown;
                else
                    _dsPackageContentType = value;
            }
        }

        /// <summary>
        /// Determines whether the Type property should be serialized
        /// </summary>
        /// <returns>TRUE when it Should be serialized</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeType()
        {
            // Only types above Unknown are written, so Unknown and the -1 alias are both left out
            // of the XML attribute.
            return (Type > DSPackageContentType.Unknown);
        }

        /// <summary>
        /// Flags to describe the parts of a record that are to be included in the results
        /// </summary>
        [DataMember]
        [XmlElement("Content")]
        public List<ContentInfo> ContentList
        {
            // A null list reads as a new empty list each time; it is not stored, so later reads
            // return a different instance.
            get { return _contentList ?? new List<ContentInfo>(); }
            set { _contentList = value; }
        }

        /// <summary>
        /// Determines whether the ContentList property should be serialized
        /// </summary>
        /// <returns>TRUE when it Should be serialized</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeContentList()
        {
            // The Content elements are written only for the Multiple type; for any other type the
            // list is dropped from the XML even when it has items.
            return ((Type == DSPackageContentType.Multiple) && (ContentList.Count > 0));
        }

        /// <summary>
        /// Determines whether the ParameterList property should be serialized
        /// </summary>
        /// <returns>TRUE when it Should be serialized</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeParameterList()
        {
            // Relies on ParameterList being non-null, which the constructor and OnDeserialed
            // ensure.
            return ParameterList.Count > 0;
        }

        /// <summary>
        /// Handle somone deserializing over this object making our parameters null
        /// </summary>
        /// <param name="c"></param>
        [OnDeserialized]
        internal void OnDeserialed(StreamingContext c)
        {
            // Data contract deserialization does not run the constructor, so a missing Parameters
            // member would leave the list null here.
            if (ParameterList == null)
            {
                ParameterList = new List<ContentParameter>();
            }
        }
    }
}
