/*
 * Declares a separate handle type; the constructor passes its string id to DynamicObjectHandle.
 */
using BrimeTor.Serialization.CSharp;

namespace BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles
{
    public class LensHandle : DynamicObjectHandle
    {
        public LensHandle(string id)
            : base(id) { }
    }
}
