/*
 * Reads and sets the energy filter's prism energy shift and reports its allowed range, turning the
 * filter's out-of-range errors into an ApplicationServerException.
 */
namespace BrimeTor.Servers._TemMicroscope._Optics._EnergyFilter
{
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.Implementation.Converters;
using System;
internal class EnergyShiftImplementation : BrimeTor.Servers.TemMicroscope.ImplementationBase, IEnergyShiftImplementation
{
public double Value
{
 get {
return this.EnergyFilter.PrismEnergyShift;
}
 set {
 // Only an ArgumentException whose message contains one of the three phrases, matched
 // case-sensitively, becomes the fixed out-of-range error, and the original is not attached. For
 // example, "Value Too Low" does not match and propagates as it is, as does any other exception.
 try
{
 this.EnergyFilter.PrismEnergyShift = value;
}
catch (System.ArgumentException exception) when (exception.Message.Contains("Prism energy shift out of range") || 
                                                            exception.Message.Contains("prism energy shift: Value too low") ||
                                                            exception.Message.Contains("prism energy shift: Value too high"))
{
throw new ApplicationServerException("Energy shift is out of range.");
}
}
}
public Limits Limits
{
 get {
// The range is read from the filter on every call and converted, so it reflects the filter's
// current state.
return PhysicalConverter.ToLimits(this.EnergyFilter.GetPrismEnergyShiftRange());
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
