/*
 * Wraps a single string, SerializedException, as a data contract with no other state.
 */
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
    [DataContract]
    internal class DSFault
    {
        public DSFault()
        {
        }

        [DataMember()]
        public string SerializedException { get; set; }
    }
}
