namespace BrimeTor.Clients._TemMicroscope._Service
{
    /// <summary>
    /// Simulator setup steps. IsStageInSelectHolderState reports the holder state before stage use;
    /// vacuum, gun start, holder type, accelerator, beam mask retraction and stage enable are
    /// separate calls a setup script makes in turn.
    /// </summary>
    public interface ISimulator
    {
        /// <summary>
        /// True while the stage waits in the select holder state.
        /// </summary>
        bool IsStageInSelectHolderState{ get; }
        /// <summary>
        /// Sets vacuum on beamcolumn, camera and specimen.
        /// </summary>
        void SetAllVacuum();
        /// <summary>
        /// Starts Feg.
        /// </summary>
        void StartFeg();
        /// <summary>
        /// Sets specimen holder type.
        /// </summary>
        /// <param name="holderType">The holder type.</param>
        void SetSpecimenHolder(string holderType);
        /// <summary>
        /// Sets the accelerator on.
        /// </summary>
        void SetAcceleratorOn();
        /// <summary>
        /// Sets the accelerator off.
        /// </summary>
        void SetAcceleratorOff();
        /// <summary>
        /// Retracts the beam mask aperture.
        /// </summary>
        void RetractBeamMaskAperture();
        /// <summary>
        /// Enables the stage.
        /// </summary>
        void EnableStage();
    }
}
