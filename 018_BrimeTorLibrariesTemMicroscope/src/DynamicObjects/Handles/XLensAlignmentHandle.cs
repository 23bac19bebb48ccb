/*
 * A distinct handle type; its constructor passes the string id to DynamicObjectHandle as is.
 */
using BrimeTor.Serialization.CSharp;

namespace BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles
{
    public class XLensAlignmentHandle : DynamicObjectHandle
    {
        public XLensAlignmentHandle(string id)
            : base(id) { }
    }
}
