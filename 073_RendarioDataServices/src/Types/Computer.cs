/*
 * Describes a machine by network name, MAC address and processor ID as a data-contract element,
 * with saving and both lookups handed to the service's system methods.
 */
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
    [DataContract]
    public class Computer : Element, ISaveable
    {
        internal override ElementType ElementType
        {
            get { return ElementType.Computer; }
        }

        public Computer()
            : base()
            { }

        public Computer(string networkName)
            : base()
        {
            NetworkName = networkName; 
        }

        [DataMember]
        public string NetworkName { get; set; }

        [DataMember]
        public string MACAddress { get; set; }

        [DataMember]
        public string ProcessorID { get; set; }
        
        public void Save()
        {
            Service.SystemMethods.SaveComputer(this);
        }

        /// <summary>
        /// Although this is an instance method, it reads no state of the instance and returns
        /// whatever computer the service finds for the ID.
        /// </summary>
        public Computer Get(DSID computerID)
        {
            return DSInstance.Service.SystemMethods.GetComputer(computerID);
        }

        public static Computer Get(string networkName)
        {
            return DSInstance.Service.SystemMethods.GetComputer(networkName);
        }
    }
}
