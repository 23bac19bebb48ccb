/*
 * Describes a client session carried over the data contract. It records the assembly name, path
 * and version, the machine identity, and the software type and version. It also holds the agent
 * user and role, an optional parent session, instrument and web client, and a timeout. The
 * constructor fills the assembly, machine and DSALVersion fields from SystemInfoHelper, so each
 * new Session reflects the process and computer it was built on. The agent, role, parent,
 * instrument, web client and timeout fields are left for the caller to set.
 */
#region Imports
using System.Runtime.Serialization;
#endregion

namespace Rendario.DataServices.Types
{
    [DataContract]
    public class Session
    {
        public Session()
        {
            this.AssemblyName = SystemInfoHelper.GetAssemblyName();
            this.AssemblyFilePath = SystemInfoHelper.GetAssemblyFilePath();
            this.AssemblyVersion = SystemInfoHelper.GetAssemblyVersion();
            this.ComputerIPAddress = SystemInfoHelper.GetIPAddress();
            this.ComputerMACAddress = SystemInfoHelper.GetMACAddress();
            this.ComputerProcessorID = SystemInfoHelper.GetProcessorID();
            this.ComputerNetworkName = SystemInfoHelper.GetSystemName();
            this.DSALVersion = SystemInfoHelper.GetDSALVersion();

            // Reading the configuration section may throw. Any exception is swallowed, which
            // leaves SoftwareType and SoftwareVersion null while the rest of the session stays
            // filled in.
            try
            {
                this.SoftwareType = DSSettingsConfigSection.Instance.SoftwareType;
                this.SoftwareVersion = DSSettingsConfigSection.Instance.SoftwareVersion;
            }
            catch
            {
            }
        }

        [DataMember]
        public string DSALVersion { get; set; }

        [DataMember]
        public string ComputerNetworkName { get; set; }
        [DataMember]
        public string ComputerMACAddress { get; set; }
        [DataMember]
        public string ComputerIPAddress { get; set; }

        [DataMember]
        public string SoftwareType { get; set; }
        [DataMember]
        public string SoftwareVersion { get; set; }
        [DataMember]
        public string AssemblyName { get; set; }
        [DataMember]
        public string AssemblyVersion { get; set; }
        [DataMember]
        public string SubModuleName { get; set; }
        [DataMember]
        public long DSAgentID { get; set; }
        [DataMember]
        public string AgentUserName { get; set; }
        [DataMember]
        public string AgentRoleName { get; set; }
        [DataMember]
        public SessionHandle ParentSession { get; set; }
        [DataMember]
        public string ComputerProcessorID { get; set; }
        [DataMember]
        public Instrument Instrument { get; set; }
        [DataMember]
        public string AssemblyFilePath { get; set; }
        [DataMember]
        public WebClientInstance WebClientInstance { get; set; }
        /// <summary>
        /// This stays zero unless the caller sets it, because the constructor does not assign it.
        /// </summary>
        [DataMember]
        public int TimeoutSeconds { get; set; }
    }
}
