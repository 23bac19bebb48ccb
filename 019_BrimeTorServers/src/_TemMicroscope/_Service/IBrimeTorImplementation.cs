namespace BrimeTor.Servers._TemMicroscope._Service
{
    /// <summary>
    /// Contract for the brime tor calls.
    /// </summary>
    internal interface IBrimeTorImplementation
    {
        #region Public interface
        #endregion
    }
}
