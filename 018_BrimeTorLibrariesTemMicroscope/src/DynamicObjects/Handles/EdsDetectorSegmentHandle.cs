/*
 * A distinct handle type whose only constructor forwards the string id to DynamicObjectHandle
 * unchanged.
 */
using BrimeTor.Serialization.CSharp;

namespace BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles
{
    public class EdsDetectorSegmentHandle : DynamicObjectHandle
    {
        public EdsDetectorSegmentHandle(string id)
            : base(id) { }
    }
}
