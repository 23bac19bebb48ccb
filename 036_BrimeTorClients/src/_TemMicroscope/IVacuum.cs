/*
 * Exposes the column valves sub-interface and a read-only vacuum State given as a string rather
 * than an enum.
 */
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies;

namespace BrimeTor.Clients._TemMicroscope
{
    public interface IVacuum
    {
        _Vacuum.IColumnValves ColumnValves {get;}
        string State { get; }
    }
}
