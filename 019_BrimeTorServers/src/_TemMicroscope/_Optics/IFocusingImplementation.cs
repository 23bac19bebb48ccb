namespace BrimeTor.Servers._TemMicroscope._Optics
{
    /// <summary>
    /// Contract for the focusing calls.
    /// </summary>
    internal interface IFocusingImplementation
    {
        #region Public interface
        #endregion
    }
}
