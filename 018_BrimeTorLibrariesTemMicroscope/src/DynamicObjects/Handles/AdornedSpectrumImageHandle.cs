/*
 * Gives a distinct handle type; its constructor passes the string id unchanged to
 * DynamicObjectHandle.
 */
using BrimeTor.Serialization.CSharp;

namespace BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles
{
    public class AdornedSpectrumImageHandle : DynamicObjectHandle
    {
        public AdornedSpectrumImageHandle(string id)
            : base(id) { }
    }
}
