namespace BrimeTor.Orc.Interfaces.CSharp
{
    /// <summary>
    /// A server-side application object: calls addressed to its Id are performed on it.
    /// </summary>
    public interface IApplicationServerObject : IApplicationObject, ICallEngine
    {
    }
}
