/*
 * Declares the top-level Sky service client, whose getters hand out each separate control
 * interface, and the TAMSResult codes returned by the mode, item exchange and safety calls.
 */
using Sky.Rpc;

namespace TemAPTModeSwitcher.SkyService
{
    /// <summary>
    /// Changes local effects of TEM and APT mode switch. 
    /// </summary>
    [SkyServiceClient(serviceName: "TAMS.TemAPTModeSwitch")]
    public interface ITemAPTModeSwitcher
    {
        IModeControl GetModeControl();
        ILoadableItemExchangeControl GetLoadableItemExchangeControl();
        ISafetyControl GetSafetyControl();
        IFlightPathControl GetFlightPathControl();
        IPersistentDataAccessControl GetPersistentDataAccessControl();
    }

    /// <summary>
    /// Codes are grouped by the operation that reports them, and Ok is the first member, so it is
    /// the enum's default value.
    /// </summary>
    public enum TAMSResult
    {
        // default
        Ok,
        Fail,

        // Prepare
        RD_STAGE_OCCUPIED,
        RD_LOAD_IN_PROGRESS,

        // End
        RD_UNLOAD_IN_PROGRESS,
        RD_NO_EXCHANGE_IN_PROGRESS,
        RD_EXCHANGE_ALREADY_IN_PROGRESS,

        // TAMS Mode
        RD_EXCHANGE_MODE_INACTIVE,
        RD_TRANSITION_IN_PROGRESS,
        RD_INVALID_EXCHANGE_TYPE,
        RD_TRANSITION_NOT_ALLOWED,
        RD_INVALID_USE_OF_NONE_TYPE
    }

}
