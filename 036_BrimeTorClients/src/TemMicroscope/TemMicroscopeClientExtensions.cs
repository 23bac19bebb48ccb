namespace BrimeTor.Clients.TemMicroscope
{
    /// <summary>
    /// Holder for client extension methods; it defines none.
    /// </summary>
    internal static class TemMicroscopeClientExtensions
    {
    }
}
