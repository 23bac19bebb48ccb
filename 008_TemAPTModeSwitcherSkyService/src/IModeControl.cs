using Sky.Rpc;
using System;

namespace TemAPTModeSwitcher.SkyService
{
    /// <summary>
    /// The service name string must match the one the server registers, or no client can bind to
    /// it.
    /// </summary>
    [SkyServiceClient(serviceName: "TAMS.ModeControl")]
    public interface IModeControl
    {
        /// <summary>
        /// TEM/APT mode switch control interface
        /// Note that a switch from TOMO to APT leg 4 mode or from HOLO to APT leg 4 mode is likely
        /// in the scope of a CorrelativeTomo usecase only, but was added to the set of target_mode
        /// values to provide maximum flexibility.
        /// This function is blocking, and returns after the switching process has FINISHED.
        /// Multiple threads should wait for the lock before proceeding with their own switch, in case
        /// one thread wanted to switch to mode A, the next one to mode B and the third to mode A again.
        /// </summary>
        /// <param name="mode">Target mode of the switch.</param>
        /// <returns>
        /// TAMSResult.RD_TRANSITION_IN_PROGRESS if another mode transition is in progress (regardless
        /// of the target mode of that one)
        /// 
        /// TAMSResult.RD_TRANSITION_NOT_ALLOWED if the request is considered unsafe (e.g., because an
        /// EnergyFilter process is pending)
        /// 
        /// TAMSResult.Fail if an unspecified error occurred during mode switch
        /// </returns>
        TAMSResult SwitchMode(TAMSMode mode);

        /// <summary>
        /// Getter for the active mode. If a mode switch is occurring, the old mode is returned.
        /// </summary>
        /// <returns>The active mode.</returns>
        TAMSMode GetActiveMode();

        /// <summary>
        /// This fires only once a switch has finished, because GetActiveMode keeps returning the
        /// old mode while a switch is running.
        /// </summary>
        event EventHandler<TAMSMode> ActiveModeChanged;

        /// <summary>
        /// Progress text arrives while SwitchMode is still blocking, so handlers may run on another
        /// thread than the caller.
        /// </summary>
        event EventHandler<string> SwitchModeProgress;
    }

    /// <summary>
    /// Possible target mode values. The values are chosen such that they are consistent with
    /// the DmahInterface defines.
    /// Note that at present, when switching to either APT or TEM, the respective goniometer settings are used. These are given in the
    /// file MachineConfig.props. Specifically for TEM, we use the goniometer settings, which were used last time TEM mode was roughly set.
    /// </summary>
    public enum TAMSMode
    {
        /// <summary>
        /// Values are consistent with the DmahInterface defines, so reordering or inserting members
        /// changes the meaning of stored or transmitted numbers.
        /// </summary>
        LoadableItemExchange, //!< Loadable Item Exchange Mode: MSTEM --> EXC, EC-TEM --> EXC
        TEM,    //!< Transmission Electron Microscopy Mode: EXC --> MSTEM
        /// <summary>
        /// APT leg 4 can be reached from HOLO or TOMO, while plain APT is reached from the exchange
        /// mode.
        /// </summary>
        APT,    //!< Atom Probe Tomography mode: EXC --> APT, HOLO --> APT leg 4, TOMO --> APT leg 4
        HOLO,   //!< Electron Holography mode: MSTEM --> HOLO
        HvEField,   //!< High Voltage E-Field Analysis Mode: MSTEM --> EC-TEM
        TOMO     //!< Electron Tomography Mode: MSTEM --> TOMO
    }
}
