/*
 * Declares a separate handle type whose constructor only forwards the string id to
 * DynamicObjectHandle.
 */
using BrimeTor.Serialization.CSharp;

namespace BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles
{
    public class ApertureMechanismHandle : DynamicObjectHandle
    {
        public ApertureMechanismHandle(string id)
            : base(id) { }
    }
}
