/*
 * Translates between the energy filter's mode enumeration and strings: it lists the supported
 * modes as names and sets a mode only after checking that the filter supports it.
 */
namespace BrimeTor.Servers._TemMicroscope._Optics._EnergyFilter
{
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.Implementation.Converters;
using System;
using System.Linq;
internal class ModeImplementation : BrimeTor.Servers.TemMicroscope.ImplementationBase, IModeImplementation
{
public System.Collections.Generic.List<string> AvailableValues
{
 get {
return this.EnergyFilter.SupportedModes.Select(mode => EnumConverter.FromEnergyFilterMode(mode)).ToList();
}
}
public string Value
{
 get {
return EnumConverter.FromEnergyFilterMode(this.EnergyFilter.Mode);
}
 set {
Rendario.Applications.Common.Omp.Interface.EnergyFilterMode mode = EnumConverter.ToEnergyFilterMode(value);
 // A name that converts to a mode the filter does not list, say 'X', raises "Energy filter mode
 // 'X' is not available." and leaves Mode unchanged.
 if (!this.EnergyFilter.SupportedModes.Contains(mode))
{
throw new ApplicationServerException("Energy filter mode '" + (value) + ("' is not available."));
}
 this.EnergyFilter.Mode = mode;
}
}
private Rendario.Applications.Common.Omp.Interface.IEnergyFilter EnergyFilter
{
 get {
return this.ServerContext.MicroscopeOmp.Column.Optics.Energyfilter;
}
}
}
}
