/*
 * Declares a separate handle type whose constructor forwards the given string id to
 * DynamicObjectHandle.
 */
using BrimeTor.Serialization.CSharp;

namespace BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles
{
    public class BiPrismRotationHandle : DynamicObjectHandle
    {
        public BiPrismRotationHandle(string id)
            : base(id) { }
    }
}
