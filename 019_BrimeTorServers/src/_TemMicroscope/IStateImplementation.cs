namespace BrimeTor.Servers._TemMicroscope
{
    /// <summary>
    /// Contract for the state calls.
    /// </summary>
    internal interface IStateImplementation
    {
        #region Public interface
        #endregion
    }
}
