/*
 * An immutable holder of a string id; the id is all that the serializers write for a handle.
 */
namespace BrimeTor.Serialization.CSharp
{
    public class DynamicObjectHandle
    {
        private readonly string id;

        public DynamicObjectHandle(string id)
        {
            this.id = id;
        }

        public string Id
        {
            get { return id; }
        }
    }
}
