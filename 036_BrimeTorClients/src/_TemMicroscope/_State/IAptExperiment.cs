/*
 * Holds a current string value alongside the list of available values.
 */
using System.Collections.Generic;

namespace BrimeTor.Clients._TemMicroscope._State
{
    public interface IAptExperiment
    {
        string Value { get; set; }
        List<string> AvailableValues { get; }
    }
}
