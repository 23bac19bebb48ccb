/*
 * Exposes the energy filter's prism energy shift as three remote operations: read it, set it, and
 * read its limits. The constructor registers the object under its Id and creates an
 * EnergyShiftImplementation bound to the server context. It then maps each operation name and
 * argument type list to a handler. The handlers forward to the implementation and wrap the results
 * in typed CallResults, and the setter returns a Void result with a null value.
 */
namespace BrimeTor.Servers._TemMicroscope._Optics._EnergyFilter
{
internal class EnergyShift : BrimeTor.Servers.TemMicroscope.ApplicationServerObjectBase, BrimeTor.Orc.Interfaces.CSharp.IStreamEngine
{
private readonly EnergyShiftImplementation implementation;
public EnergyShift(TemMicroscopeServer applicationServer)
{
this.Id = "TemMicroscope.Optics.EnergyFilter.EnergyShift";
// The field is stored before the registration that follows, which reads the registrar through it
// and casts it to the concrete generic ObjectRegistrar.
this.applicationServer = applicationServer;
((BrimeTor.Presentation.CSharp.ObjectRegistrar<BrimeTor.Orc.Interfaces.CSharp.IApplicationServerObject>)this.applicationServer.ObjectRegistrar).RegisterObject(this.Id, (BrimeTor.Orc.Interfaces.CSharp.IApplicationServerObject)this);
 this.implementation = new EnergyShiftImplementation();
 // This must come before any call, because every implementation property reaches the energy filter
 // through this context.
 this.implementation.ServerContext = applicationServer.Context;
BrimeTor.Presentation.CSharp.MethodSignature signature0 = new BrimeTor.Presentation.CSharp.MethodSignature("Value_GET", new System.Collections.Generic.List<BrimeTor.Common.CSharp.DataTypeDefinition> { }); methodRegistrar.RegisterMethod(signature0, (p) => Value_GET(p));
BrimeTor.Presentation.CSharp.MethodSignature signature1 = new BrimeTor.Presentation.CSharp.MethodSignature("Value_SET", new System.Collections.Generic.List<BrimeTor.Common.CSharp.DataTypeDefinition> { BrimeTor.Common.CSharp.DataType.Double }); methodRegistrar.RegisterMethod(signature1, (p) => Value_SET(p));
BrimeTor.Presentation.CSharp.MethodSignature signature2 = new BrimeTor.Presentation.CSharp.MethodSignature("Limits_GET", new System.Collections.Generic.List<BrimeTor.Common.CSharp.DataTypeDefinition> { }); methodRegistrar.RegisterMethod(signature2, (p) => Limits_GET(p));
}
private BrimeTor.Orc.Interfaces.CSharp.CallResult Value_GET(BrimeTor.Orc.Interfaces.CSharp.CallParameters parameters)
{
var result0 = this.implementation.Value;
BrimeTor.Orc.Interfaces.CSharp.CallResult result = new BrimeTor.Orc.Interfaces.CSharp.CallResult(BrimeTor.Common.CSharp.DataType.Double, result0);
return result;
}
private BrimeTor.Orc.Interfaces.CSharp.CallResult Value_SET(BrimeTor.Orc.Interfaces.CSharp.CallParameters parameters)
{
 // Unboxing requires a boxed double. A boxed int such as 5 throws InvalidCastException and null
 // throws NullReferenceException, both before the filter is touched.
 this.implementation.Value = (double) parameters.GetValue(0);
BrimeTor.Orc.Interfaces.CSharp.CallResult result = new BrimeTor.Orc.Interfaces.CSharp.CallResult(BrimeTor.Common.CSharp.DataType.Void, null);
return result;
}
private BrimeTor.Orc.Interfaces.CSharp.CallResult Limits_GET(BrimeTor.Orc.Interfaces.CSharp.CallParameters parameters)
{
var result0 = this.implementation.Limits;
// The result type is a structure identified by the name "Limits" rather than a primitive type.
BrimeTor.Orc.Interfaces.CSharp.CallResult result = new BrimeTor.Orc.Interfaces.CSharp.CallResult(new BrimeTor.Common.CSharp.DataTypeDefinition(BrimeTor.Common.CSharp.DataType.StructurePrimaryId, "Limits"), result0);
return result;
}
}
}
