/*
 * Groups service access into six sub-interfaces from the _Service namespace, each exposed as a
 * read-only property.
 */
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies;

namespace BrimeTor.Clients._TemMicroscope
{
    public interface IService
    {
        _Service.IBrimeTor BrimeTor { get; }
        _Service.ISystem System { get; }
        _Service.ISimulator Simulator { get; }
        _Service.IInternal Internal { get; }
        _Service.IOffline Offline { get; }
        _Service.IToolkit Toolkit { get; }
    }
}
