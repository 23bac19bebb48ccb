/*
 * Declares a separate handle type whose only constructor forwards the string id to
 * DynamicObjectHandle unchanged.
 */
using BrimeTor.Serialization.CSharp;

namespace BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles
{
    public class ScanningDetectorHandle : DynamicObjectHandle
    {
        public ScanningDetectorHandle(string id)
            : base(id) { }
    }
}
