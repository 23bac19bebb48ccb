namespace BrimeTor.Servers._TemMicroscope._Service._BrimeTor._Server
{
    /// <summary>
    /// Contract for the configuration calls.
    /// </summary>
    internal interface IConfigurationImplementation
    {
        #region Public interface
        string GetValue(string key);
        #endregion
    }
}
