using Rendario.Common.gen.Metadata;

namespace BrimeTor.Upc.Interface
{
    /// <summary>
    /// Reads the state of the whole system as metadata.
    /// </summary>
    public interface ISystemState
    {
        IMetadata GetSystemState();
    }
}
