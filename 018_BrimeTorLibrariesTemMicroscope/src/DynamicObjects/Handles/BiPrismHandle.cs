/*
 * A distinct handle type; the constructor passes its string id straight to DynamicObjectHandle.
 */
using BrimeTor.Serialization.CSharp;

namespace BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles
{
    public class BiPrismHandle : DynamicObjectHandle
    {
        public BiPrismHandle(string id)
            : base(id) { }
    }
}
