/*
 * Carries an agent session handle as one serializable long; the parameterless constructor leaves
 * Value at 0.
 */
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
    /// <summary>
    /// The agent session handle
    /// </summary>
    [DataContract]
    public class SessionHandle
    {
        public SessionHandle()
        {
        }

        public SessionHandle(long value)
        {
            Value = value;
        }

        [DataMember]
        public long Value { get; set; }
    }
}
