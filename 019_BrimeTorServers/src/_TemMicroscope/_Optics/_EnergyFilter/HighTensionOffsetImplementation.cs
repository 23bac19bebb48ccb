/*
 * Reads and sets the energy filter's high tension offset and reports its allowed range, converting
 * the filter's out-of-range errors into an ApplicationServerException.
 */
namespace BrimeTor.Servers._TemMicroscope._Optics._EnergyFilter
{
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.Implementation.Converters;
using System;
internal class HighTensionOffsetImplementation : BrimeTor.Servers.TemMicroscope.ImplementationBase, IHighTensionOffsetImplementation
{
public double Value
{
 get {
return this.EnergyFilter.HighTensionOffset;
}
 set {
 // The filter clause passes only an ArgumentException whose message contains one of the three
 // phrases, compared case-sensitively. Such an exception is replaced by a fixed message without
 // the original attached. Any other exception, including one whose message reads "HT energy shift:
 // Value too low", propagates unchanged.
 try
{
 this.EnergyFilter.HighTensionOffset = value;
}
catch (System.ArgumentException exception) when (exception.Message.Contains("High Tension energy shift out of range") || 
                                                            exception.Message.Contains("ht energy shift: Value too low") ||
                                                            exception.Message.Contains("ht energy shift: Value too high"))
{
throw new ApplicationServerException("High tension offset is out of range.");
}
}
}
public Limits Limits
{
 get {
// The range is fetched fresh from the filter each time and converted into a Limits structure.
return PhysicalConverter.ToLimits(this.EnergyFilter.GetHighTensionOffsetRange());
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
