namespace BrimeTor.Servers._TemMicroscope._Vacuum
{
    /// <summary>
    /// Contract for the column valves calls.
    /// </summary>
    internal interface IColumnValvesImplementation
    {
        #region Public interface
        string State { get; }

        void Open();

        void Close();
        #endregion
    }
}
