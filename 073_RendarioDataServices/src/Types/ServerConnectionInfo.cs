using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Rendario.DataServices.Types
{
    /// <summary>
    /// Describes the connection protocol 
    /// to be used by the webserice for accessing database
    /// </summary>
    [SerializableAttribute]
    [XmlType("ServerConnection")]
    [DataContractAttribute]
    public class ServerConnectionInfo : IEquatable<ServerConnectionInfo>
    {
        /// <summary>
        /// Describes the connection protocol 
        /// to be used by the webserice for accessing database
        /// [Unknown,
        /// http,
        /// namedpipes,
        /// tcp].
        /// </summary>
        [DataContract]
        public enum ServerConnectionType
        {
            /// <summary>
            /// Not Determined
            /// </summary>
            [EnumMember]
            Unknown,
            /// <summary>
            /// Using IIS web server
            /// </summary>
            [EnumMember]
            http,
            /// <summary>
            /// Using WCF namedpipes
            /// </summary>
            [EnumMember]
            namedpipes,
            /// <summary>
            /// Same value as namedpipes
            /// </summary>
            [EnumMember]
            tcp = namedpipes,
            /// <summary>
            /// OBSOLETE: misspelled alias of Unknown
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            [Obsolete]
            [EnumMember]
            Uknown = -1,
        }

        /// <summary>
        /// Holds the protocol, never the obsolete Uknown value; the setter maps -1 to Unknown.
        /// </summary>
        private ServerConnectionType _usedProtocolServerConnectionType;

        /// <summary>
        /// A object describing the connection protocol to be used
        /// for each DSUsableDatabase
        /// </summary>
        /// <value>The used protocol server connection type.</value>
        [DataMemberAttribute(EmitDefaultValue = false, IsRequired = false)]
        [XmlIgnore]
        public ServerConnectionType UsedProtocolServerConnectionType
        {
            get
            {
                if (_usedProtocolServerConnectionType != ServerConnectionType.Uknown)
                    return _usedProtocolServerConnectionType;
                else
                    return ServerConnectionType.Unknown;
            }
            // Stores Uknown as Unknown, so every later read and comparison sees a single empty
            // value.
            set { _usedProtocolServerConnectionType = value == ServerConnectionType.Uknown ? ServerConnectionType.Unknown : value; }
        }

        /// <summary>
        /// Gets or sets the used protocol serializable.
        /// </summary>
        /// <value>The used protocol serializable.</value>
        [XmlAttribute("UsedProtocol")]
        public string UsedProtocolSerializable
        {
            // Lowercased enum name, for example "http" or "namedpipes"; tcp has the same value as
            // namedpipes, so it is written as "namedpipes".
            get { return UsedProtocolServerConnectionType.ToString().ToLower(); }
            // Text that is not recognised becomes Unknown. A null value throws inside
            // ParseConnectionType.
            set { UsedProtocolServerConnectionType = ParseConnectionType(value); }
        }

        /// <summary>
        /// Determines whether the UsedProtocol property should be serialized
        /// </summary>
        /// <returns>TRUE when it Should be serialized</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeUsedProtocol()
        {
            // The method name does not match the property UsedProtocolSerializable, so
            // XmlSerializer does not use this check for that property.
            return (UsedProtocolServerConnectionType != ServerConnectionType.Unknown &&
                    !string.IsNullOrEmpty(UsedProtocolSerializable));
        }

        /// <summary>
        /// A comma seperated list of 'http,tcp'
        /// specifying the connection protocols available
        /// </summary>
        /// <value>The available protocols http,tcp.</value>
        [DataMemberAttribute]
        [XmlAttributeAttribute]
        public string AvailableProtocols
        {
            get; 
            set;
        }

        /// <summary>
        /// Determines whether the AvailableProtocols property should be serialized
        /// </summary>
        /// <returns>TRUE when it Should be serialized</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeAvailableProtocols()
        {
            return (!string.IsNullOrEmpty(AvailableProtocols));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerConnectionInfo"/> class.
        /// </summary>
        public ServerConnectionInfo()
        {
            // Sets Unknown explicitly so that a new instance matches the empty baseline used by
            // IsNullOrEmpty.
            UsedProtocolServerConnectionType = ServerConnectionType.Unknown;
        }

        /// <summary>
        /// Parses the connection type.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <returns></returns>
        public static ServerConnectionType ParseConnectionType(string connection)
        {
            // The comparison ignores case, so "HTTP" and "Http" also give http. A null argument
            // throws NullReferenceException.
            if (connection.ToLower() == "http")
                return ServerConnectionType.http;
            // "tcp" maps to namedpipes, because the two enum members share one value.
            if (connection.ToLower() == "tcp")
                return ServerConnectionType.namedpipes;
            if (connection.ToLower() == "namedpipes")
                return ServerConnectionType.namedpipes;
            return ServerConnectionType.Unknown;
        }

        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="x">The a.</param>
        /// <param name="y">The b.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator ==(ServerConnectionInfo x, ServerConnectionInfo y)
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
        /// ServerConnectionInfo != not equal
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public static bool operator !=(ServerConnectionInfo x, ServerConnectionInfo y)
        {
            return !(x == y);
        }

        #region IEquatable<ServerConnectionInfo> Members
        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the <paramref name="compareTo"/> parameter; otherwise, false.
        /// </returns>
        /// <param name="compareTo">An object to compare with this
        ///                     object</param>
        public bool Equals(ServerConnectionInfo compareTo)
        {
            if (compareTo == (ServerConnectionInfo)null)
                return false;

            // Optimization for a common success case.
            if (ReferenceEquals(this, compareTo))
                return true;

            // Because the setter normalises, Uknown cannot be stored, so the alias branches only
            // matter if the field is set some other way.
            if (UsedProtocolServerConnectionType != compareTo.UsedProtocolServerConnectionType &&
               !(UsedProtocolServerConnectionType == ServerConnectionType.Unknown && compareTo.UsedProtocolServerConnectionType == ServerConnectionType.Uknown) &&
               !(UsedProtocolServerConnectionType == ServerConnectionType.Uknown && compareTo.UsedProtocolServerConnectionType == ServerConnectionType.Unknown))
                return false;

            // Return true if the fields match:
            return AvailableProtocols == compareTo.AvailableProtocols;
        }

        /// <summary>
        /// Determines whether this instance is null or empty.
        /// </summary>
        /// <param name="serverConnectionInfo">The ds service.</param>
        /// <returns>true or false</returns>
        public static bool IsNullOrEmpty(ServerConnectionInfo serverConnectionInfo)
        {
            if (serverConnectionInfo == (ServerConnectionInfo)null) return true;
            // Empty means an Unknown protocol and null AvailableProtocols; an empty string does
            // not match null, so it is not counted as empty.
            return (serverConnectionInfo == new ServerConnectionInfo());
        }

        #endregion

        #region Overrides of Object

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// true if the specified object  is equal to the current object; otherwise, false.
        /// </returns>
        /// <param name="obj">The object to compare with the current object. </param>
        /// <filterpriority>2</filterpriority>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != typeof(ServerConnectionInfo)) return false;
            return Equals((ServerConnectionInfo)obj);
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
            // Only AvailableProtocols feeds the hash; leaving out the protocol still keeps equal
            // objects at equal hashes.
            return (unchecked((0) * 397) ^ (AvailableProtocols != null ? AvailableProtocols.GetHashCode() : 0));
        }

        #endregion
    }
}
