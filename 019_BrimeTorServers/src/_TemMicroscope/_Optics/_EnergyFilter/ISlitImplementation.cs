namespace BrimeTor.Servers._TemMicroscope._Optics._EnergyFilter
{
    /// <summary>
    /// Contract for the slit calls.
    /// </summary>
    internal interface ISlitImplementation
    {
        #region Public interface
        void Insert();

        void Retract();

        bool IsInserted { get; }
        #endregion
    }
}
