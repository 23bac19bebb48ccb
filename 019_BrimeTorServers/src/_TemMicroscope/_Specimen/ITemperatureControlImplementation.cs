namespace BrimeTor.Servers._TemMicroscope._Specimen
{
    /// <summary>
    /// Contract for the temperature control calls.
    /// </summary>
    internal interface ITemperatureControlImplementation
    {
        #region Public interface
        #endregion
    }
}
