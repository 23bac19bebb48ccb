namespace BrimeTor.Orc.Interfaces.CSharp
{
    /// <summary>
    /// A client-side application object, addressed by its Id.
    /// </summary>
    public interface IApplicationClientObject : IApplicationObject
    {
    }
}
