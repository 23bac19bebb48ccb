/*
 * Declares a separate handle type whose only constructor forwards the string id to
 * DynamicObjectHandle.
 */
using BrimeTor.Serialization.CSharp;

namespace BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles
{
    public class CameraDetectorHandle : DynamicObjectHandle
    {

        public CameraDetectorHandle(string id)
            : base(id) { }
    }
}
