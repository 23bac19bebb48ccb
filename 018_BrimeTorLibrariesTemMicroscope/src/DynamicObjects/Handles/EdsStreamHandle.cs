using BrimeTor.Common.CSharp;

namespace BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles
{
    /// <summary>The handle of the EDS stream object.</summary>
    public class EdsStreamHandle : BrimeTor.Serialization.CSharp.DynamicObjectHandle
    {
        /// <summary>
        /// The id string is passed to the base handle unchanged.
        /// </summary>
        public EdsStreamHandle(string id) : base(id)
        {
        }
    }
}
