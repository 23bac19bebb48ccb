/*
 * Inserts or retracts the energy filter's slit and reports whether it is inserted, reaching the
 * filter through ServerContext on every call.
 */
namespace BrimeTor.Servers._TemMicroscope._Optics._EnergyFilter
{
internal class SlitImplementation : BrimeTor.Servers.TemMicroscope.ImplementationBase, ISlitImplementation
{
public void Insert()
{
 this.EnergyFilter.InsertSlit();
}
public void Retract()
{
 this.EnergyFilter.RetractSlit();
}
public bool IsInserted
{
 get {
return this.EnergyFilter.IsSlitInserted;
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
