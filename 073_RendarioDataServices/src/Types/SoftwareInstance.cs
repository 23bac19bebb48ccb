/*
 * Describes one piece of software installed on a computer, identified by computer ID and name,
 * software type, name and version, and carried as a data contract. Save hands the instance to the
 * service layer.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
    [DataContract]
    public class SoftwareInstance : Element, ISaveable
    {
        [DataMember]
        public DSID ComputerID { get; set; }

        [DataMember]
        public string ComputerName { get; set; }

        [DataMember]
        public SoftwareType SoftwareType { get; set; }

        [DataMember]
        public string SoftwareName { get; set; }

        [DataMember]
        public string Version { get; set; }

        /// <summary>
        /// Passes this instance to Service.SystemMethods.SaveSoftwareInstance.
        /// </summary>
        public void Save()
        {
            Service.SystemMethods.SaveSoftwareInstance(this);
        }

        internal override ElementType ElementType
        {
            get { return ElementType.SoftwareInstance; }
        }
    }
}
