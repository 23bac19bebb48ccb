namespace BrimeTor.Servers._TemMicroscope._Optics
{
    /// <summary>
    /// Contract for the beam stopper calls.
    /// </summary>
    internal interface IBeamStopperImplementation
    {
        #region Public interface
        string InsertionState { get; }

        void Insert();

        void HalfInsert();

        void Retract();
        #endregion
    }
}
