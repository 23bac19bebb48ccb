namespace BrimeTor.Orc.CSharp
{
    /// <summary>
    /// Stream tracking on the client side.
    /// </summary>
    internal interface IClientStreamManager : IStreamManager
    {
    }
}
