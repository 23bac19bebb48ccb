/*
 * Exposes the server configuration lookup, its version string and an offline flag, all read-only.
 */
using BrimeTor.Clients._TemMicroscope._Service._BrimeTor._Server;

namespace BrimeTor.Clients._TemMicroscope._Service._BrimeTor
{
    public interface IServer
    {
        IConfiguration Configuration { get; }
        string Version { get; }
        bool IsOffline { get; }
    }
}
