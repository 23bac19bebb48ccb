namespace BrimeTor.Servers._TemMicroscope
{
    /// <summary>
    /// Contract for the service calls.
    /// </summary>
    internal interface IServiceImplementation
    {
        #region Public interface
        #endregion
    }
}
