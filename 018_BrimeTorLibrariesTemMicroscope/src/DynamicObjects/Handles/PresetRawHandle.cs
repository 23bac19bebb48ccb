/*
 * A distinct handle type whose constructor hands the string id straight to DynamicObjectHandle.
 */
using BrimeTor.Serialization.CSharp;

namespace BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles
{
    public class PresetRawHandle : DynamicObjectHandle
    {
        public PresetRawHandle(string id)
            : base(id) { }
    }
}
