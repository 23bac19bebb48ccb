using BrimeTor.Libraries.TemMicroscope.Interfaces;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Interfaces;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles.Utilities;
using BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies;
using BrimeTor.Common.Interfaces;

namespace BrimeTor.Clients._TemMicroscope
{
    /// <summary>
    /// The vacuum state is a read-only string, and the column valves are reached through their own
    /// sub-interface.
    /// </summary>
    public interface IVacuum
    {
        _Vacuum.IColumnValves ColumnValves {get;}
        string State { get; }
    }
}
