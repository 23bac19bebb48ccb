/*
 * A structure with no declared items, so deserializing into it reads and discards every item.
 */
namespace BrimeTor.Serialization.CSharp
{
    public class UnknownStructure : StructureBase
    {
        public UnknownStructure(string name) : base(name)
        {
        }
    }
}
