/*
 * Declares a separate handle type; its constructor hands the string id to DynamicObjectHandle.
 */
using BrimeTor.Serialization.CSharp;

namespace BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles
{
    public class EdsDetectorHandle : DynamicObjectHandle
    {
        public EdsDetectorHandle(string id)
            : base(id) { }
    }
}
