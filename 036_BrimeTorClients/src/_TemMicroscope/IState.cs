/*
 * Exposes state through a single read-only property, AptExperiment, typed by an interface from the
 * _State namespace.
 */
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies;

namespace BrimeTor.Clients._TemMicroscope
{
    public interface IState
    {
        _State.IAptExperiment AptExperiment { get; }
    }
}
