/*
 * A distinct handle type; its constructor hands the string id to DynamicObjectHandle as is.
 */
using BrimeTor.Serialization.CSharp;

namespace BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles
{
    public class BiPrismVoltageHandle : DynamicObjectHandle
    {
        public BiPrismVoltageHandle(string id)
            : base(id) { }
    }
}
