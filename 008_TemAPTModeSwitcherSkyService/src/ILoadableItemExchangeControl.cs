using Sky.Rpc;
using System;

namespace TemAPTModeSwitcher.SkyService
{
    /// <summary>
    /// Host class for load item control. Now separated from the mode control
    /// service to enable separate grant management per concern. For further info
    /// refer to the mode control.
    /// </summary>
    [SkyServiceClient(serviceName: "TAMS.LoadableItemExchangeControl")]
    public interface ILoadableItemExchangeControl
    {
        /// <summary>
        /// Results such as RD_STAGE_OCCUPIED, RD_LOAD_IN_PROGRESS or
        /// RD_EXCHANGE_ALREADY_IN_PROGRESS come back as TAMSResult values, so callers must check
        /// the returned value and not rely on exceptions.
        /// </summary>
        TAMSResult PrepareForExchange(LoadableItemType loadableItem, ExchangeType exchange);
        TAMSResult EndExchange(ExchangeType exchange);
        TAMSResult AbortExchange(ExchangeType exchange);
        LoadableItemExchangeState GetLoadableItemExchangeState();
        event EventHandler<string> PrepareExchangeProgress;
        /// <summary>
        /// Preparation reports its outcome through this event, so the TAMSResult returned by
        /// PrepareForExchange does not on its own mean the exchange is ready.
        /// </summary>
        event EventHandler<PrepareForExchangeResult> PrepareExchangeFinished;
        event EventHandler<LoadableItemData> SampleLoaded;
        event EventHandler<LoadableItemData> LocalElectrodeLoaded;
        event EventHandler SampleUnloaded;
        event EventHandler LocalElectrodeUnloaded;
    }

    /// <summary>
    /// State of operational state of the mode switcher
    /// </summary>
    public enum LoadableItemExchangeState
    {
        /// <summary>
        /// ReadyForExchange is the state reached after PreparingForExchange; Uninitialized comes
        /// before the service reports Idle.
        /// </summary>
        Uninitialized,
        Idle,
        PreparingForExchange,
        ReadyForExchange
    }

    /// <summary>
    /// Possible loadable items types
    /// </summary>

    public enum LoadableItemType
    {
        LocalElectrode,
        Needle,
        Grid
    }
}
