/*
 * Exposes specimen handling as two read-only sub-interfaces from _Specimen, one for the stage and
 * one for the piezo stage.
 */
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies;

namespace BrimeTor.Clients._TemMicroscope
{
    public interface ISpecimen
    {
        _Specimen.IStage Stage { get; }
        _Specimen.IPiezoStage PiezoStage { get; }
    }
}
