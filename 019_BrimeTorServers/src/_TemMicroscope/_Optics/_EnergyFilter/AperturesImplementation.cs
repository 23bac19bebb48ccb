/*
 * Reads and changes the energy filter's aperture by looking the filter up through ServerContext on
 * every access, so no state is cached between calls.
 */
namespace BrimeTor.Servers._TemMicroscope._Optics._EnergyFilter
{
using System.Linq;
internal class AperturesImplementation : BrimeTor.Servers.TemMicroscope.ImplementationBase, IAperturesImplementation
{
public System.Collections.Generic.List<string> AvailableValues
{
 get {
// ToList builds a new list on each read.
return this.EnergyFilter.SupportedApertures.ToList();
}
}
public string Value
{
 get {
return this.EnergyFilter.GetSelectedApertureName();
}
 set {
 this.EnergyFilter.SelectAperture(value);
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
