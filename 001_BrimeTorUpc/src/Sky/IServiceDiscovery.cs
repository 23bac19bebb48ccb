/*
 * Contract for asking whether a named service is currently available.
 */
namespace BrimeTor.Upc.Sky
{
    public interface IServiceDiscovery
    {
        bool IsServiceAvailable(string serviceName);
    }
}
