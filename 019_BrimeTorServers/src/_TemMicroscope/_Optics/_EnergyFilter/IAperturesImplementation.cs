namespace BrimeTor.Servers._TemMicroscope._Optics._EnergyFilter
{
    /// <summary>
    /// Contract for the apertures calls.
    /// </summary>
    internal interface IAperturesImplementation
    {
        #region Public interface
        System.Collections.Generic.List<string> AvailableValues { get; }

        string Value { get; set; }
        #endregion
    }
}
