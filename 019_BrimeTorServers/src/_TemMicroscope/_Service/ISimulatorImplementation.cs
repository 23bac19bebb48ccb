/*
 * Declares simulator setup calls for vacuum, the FEG, the specimen holder, the accelerator, the
 * beam mask aperture and the stage. It also exposes a flag telling whether the stage is in the
 * select-holder state.
 */
namespace BrimeTor.Servers._TemMicroscope._Service
{
    /// <summary>
    /// Contract for the simulator calls.
    /// </summary>
    internal interface ISimulatorImplementation
    {
        #region Public interface
        void SetAllVacuum();

        void StartFeg();

        bool IsStageInSelectHolderState { get; }

        void SetSpecimenHolder(string holderType);

        void SetAcceleratorOn();

        void SetAcceleratorOff();

        void RetractBeamMaskAperture();

        void EnableStage();
        #endregion
    }
}
