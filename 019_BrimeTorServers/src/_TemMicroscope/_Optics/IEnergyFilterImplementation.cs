namespace BrimeTor.Servers._TemMicroscope._Optics
{
    /// <summary>
    /// Contract for the energy filter calls.
    /// </summary>
    internal interface IEnergyFilterImplementation
    {
        #region Public interface
        #endregion
    }
}
