using System.Runtime.Serialization;

namespace Rendario.DataServices
{
    /// <summary>
    /// Describes a web client (browser) connected to Data Services
    /// </summary>
    [DataContract]
    public class WebClientInstance
    {
        /// <summary>
        /// Members use their property names on the wire, so renaming one changes the data contract
        /// seen by peers.
        /// </summary>
        [DataMember]
        public string BrowserName { get; set; }

        [DataMember]
        public string BrowserVersion { get; set; }

        [DataMember]
        public string IPAddress { get; set; }

        [DataMember]
        public string HostName { get; set; }
    }
}
