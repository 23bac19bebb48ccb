namespace BrimeTor.Servers._TemMicroscope._Service
{
    /// <summary>
    /// Contract for the system calls.
    /// </summary>
    internal interface ISystemImplementation
    {
        #region Public interface
        string Name { get; }

        string SerialNumber { get; }

        string Version { get; }
        #endregion
    }
}
