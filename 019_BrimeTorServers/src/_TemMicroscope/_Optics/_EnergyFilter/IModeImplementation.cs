namespace BrimeTor.Servers._TemMicroscope._Optics._EnergyFilter
{
    /// <summary>
    /// Contract for the mode calls.
    /// </summary>
    internal interface IModeImplementation
    {
        #region Public interface
        System.Collections.Generic.List<string> AvailableValues { get; }

        string Value { get; set; }
        #endregion
    }
}
