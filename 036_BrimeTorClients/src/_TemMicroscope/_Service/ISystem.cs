/*
 * Exposes read-only system name, serial number and version strings.
 */
namespace BrimeTor.Clients._TemMicroscope._Service
{
    public interface ISystem
    {
        string Name { get; }
        string SerialNumber { get; }
        string Version { get; }
    }
}
