using System.Collections.Generic;

namespace BrimeTor.Servers._TemMicroscope._State
{
    /// <summary>
    /// Contract for the apt experiment calls.
    /// </summary>
    internal interface IAptExperimentImplementation
    {
        #region Public interface
        string Value { get; set; }

        List<string> AvailableValues { get; }
        #endregion
    }
}
