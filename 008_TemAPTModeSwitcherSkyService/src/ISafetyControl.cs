/*
 * Sky client for the safety service, with one laser switch-off call and a two-value enum.
 */
using Sky.Rpc;

namespace TemAPTModeSwitcher.SkyService
{
    [SkyServiceClient(serviceName: "TAMS.SafetyControl")]
    public interface ISafetyControl
    {
        TAMSResult SwitchOffLaser();
    }

    public enum Result
    {
        GRANTED,
        REVOKED
    }
}
