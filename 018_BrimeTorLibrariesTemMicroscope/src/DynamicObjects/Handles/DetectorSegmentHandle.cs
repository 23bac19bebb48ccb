/*
 * A distinct handle type whose constructor passes the string id unchanged to DynamicObjectHandle.
 */
using BrimeTor.Serialization.CSharp;

namespace BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles
{
    public class DetectorSegmentHandle : DynamicObjectHandle
    {
        public DetectorSegmentHandle(string id)
            : base(id) { }
    }
}
