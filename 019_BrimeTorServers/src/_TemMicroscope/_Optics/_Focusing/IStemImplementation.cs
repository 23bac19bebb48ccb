namespace BrimeTor.Servers._TemMicroscope._Optics._Focusing
{
    /// <summary>
    /// Contract for the stem calls.
    /// </summary>
    internal interface IStemImplementation
    {
        #region Public interface
        #endregion
    }
}
