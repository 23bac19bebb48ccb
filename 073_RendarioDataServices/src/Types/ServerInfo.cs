using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Rendario.DataServices.Types
{
    /// <summary>
    /// Defines the properties of the Data Services Server
    /// </summary>
    [SerializableAttribute]
    [DataContractAttribute]
    [XmlType("Server")]
    public class ServerInfo : IEquatable<ServerInfo>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ServerInfo"/> class.
        /// </summary>
        public ServerInfo()
        {
            // Every member starts non-null; ShouldSerializeDatabases in particular reads
            // Databases.DatabaseList without a null check.
            Computer = new ComputerInfo();
            DBServices = new List<DBServiceInfo>();
            Databases = new DatabasesInfo();
            DSService = new DSServiceInfo();
            DSFeatureInfo = new DSFeatureInfo();
        }

        /// <summary>
        /// Defines the properties of the computer hosting the Data Services server
        /// </summary>
        [DataMember]
        public ComputerInfo Computer
        {
            get; 
            set;
        }

        /// <summary>
        /// Determines whether the Computer property should be serialized
        /// </summary>
        /// <returns>TRUE when it Should be serialized</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeComputer()
        {
            // Computer is written only when it differs by value from a default ComputerInfo.
            return (Computer != new ComputerInfo());
        }

        /// <summary>
        /// Defines the properties of the available DB services on the host computer
        /// </summary>
        [DataMember]
        public List<DBServiceInfo> DBServices
        {
            get; 
            set;
        }

        /// <summary>
        /// Determines whether the DBServer property should be serialized
        /// </summary>
        /// <returns>TRUE when it Should be serialized</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeDBServer()
        {
            // The method name does not match the DBServices property, so XmlSerializer does not
            // use this check for it.
            return (DBServices != null && DBServices.Any());
        }

        /// <summary>
        /// Holds list of available databases and the related
        /// Default primary and meta databases 
        /// </summary>
        /// <value>The databases.</value>
        [DataMember]
        public DatabasesInfo Databases
        {
            get; 
            set;
        }

        /// <summary>
        /// Determines whether the Databases property should be serialized
        /// </summary>
        /// <returns>TRUE when it Should be serialized</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeDatabases()
        {
            // Throws if Databases has been set to null.
            return (Databases.DatabaseList.Count > 0);
        }

        /// <summary>
        /// Defines the properties of the Data Services application on the server
        /// </summary>
        [DataMember]
        public DSServiceInfo DSService
        {
            get;
            set;
        }

        /// <summary>
        /// Determines whether the DSService property should be serialized
        /// </summary>
        /// <returns>TRUE when it Should be serialized</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeDSService()
        {
            // DSService is written only when it differs from the default: version 0.0 with no
            // directory.
            return (DSService != new DSServiceInfo());
        }

        /// <summary>
        /// Holds the method capabilities of the DataServices
        /// so each client can determine what methods are available
        /// to this server
        /// </summary>
        [DataMember]
        public DSFeatureInfo DSFeatureInfo
        {
            get;
            set;
        }

        /// <summary>
        /// Determines whether the DSFeatureInfo property should be serialized
        /// </summary>
        /// <returns>TRUE when it Should be serialized</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeDSFeatureInfo()
        {
            // Left out of the XML when equal to a default DSFeatureInfo.
            return (DSFeatureInfo != new DSFeatureInfo());
        }

        /// <summary>
        /// Equals the specified x.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <returns></returns>
        public static bool operator ==(ServerInfo x, ServerInfo y)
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
        /// DSServer != not equal
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public static bool operator !=(ServerInfo x, ServerInfo y)
        {
            return !(x == y);
        }

        #region IEquatable<DSServer> Members

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the <paramref name="compareTo"/> parameter; otherwise, false.
        /// </returns>
        /// <param name="compareTo">An object to compare with this
        ///                     object</param>
        public bool Equals(ServerInfo compareTo)
        {
            // The cast selects the overloaded ==, which handles null without calling Equals again.
            if (compareTo == (ServerInfo)null)
                return false;

            // Optimization for a common success case.
            if (ReferenceEquals(this, compareTo))
                return true;

            // Return true if the fields match:
            return (Computer == compareTo.Computer) && TypeUtils.ListEquals(DBServices, compareTo.DBServices) && (Databases == compareTo.Databases) && (DSService == compareTo.DSService) && (DSFeatureInfo == compareTo.DSFeatureInfo);
        }

        /// <summary>
        /// Determines whether this instance is null or empty.
        /// </summary>
        /// <param name="serverInfo">The ds service.</param>
        /// <returns>true or false</returns>
        public static bool IsNullOrEmpty(ServerInfo serverInfo)
        {
            if (serverInfo == (ServerInfo)null) return true;
            // DBServices is compared by its entries, so an empty list matches the new instance here.
            return (serverInfo == new ServerInfo());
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
            if (obj.GetType() != typeof(ServerInfo)) return false;
            return Equals((ServerInfo)obj);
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
            // Chains the five member hashes with the 397 pattern; DBServices contributes its count and a null member contributes 0.
            return (((((Computer != null ? Computer.GetHashCode() : 0)*397) ^ (DBServices != null ? DBServices.Count : 0))*397 ^ (Databases != null ? Databases.GetHashCode() : 0))*397 ^ (DSService != null ? DSService.GetHashCode() : 0)) * 397 ^ (DSFeatureInfo != null ? DSFeatureInfo.GetHashCode() : 0);
        }

        #endregion
    }
}
