/*
 * Exposes the energy filter's aperture selection to remote callers as three named operations: list
 * the aperture names, read the selected one, and select one by name. The constructor registers the
 * object under its dotted Id and creates an AperturesImplementation that shares the server
 * context. It then binds each operation name and its argument type list to a private handler. Each
 * handler forwards to the implementation and wraps the outcome in a CallResult tagged with its
 * data type.
 */
namespace BrimeTor.Servers._TemMicroscope._Optics._EnergyFilter
{
internal class Apertures : BrimeTor.Servers.TemMicroscope.ApplicationServerObjectBase, BrimeTor.Orc.Interfaces.CSharp.IStreamEngine
{
private readonly AperturesImplementation implementation;
public Apertures(TemMicroscopeServer applicationServer)
{
this.Id = "TemMicroscope.Optics.EnergyFilter.Apertures";
// The field is stored before the registration that follows, because that statement reads the
// registrar through it. The cast there throws InvalidCastException if the registrar is not the
// concrete generic ObjectRegistrar.
this.applicationServer = applicationServer;
((BrimeTor.Presentation.CSharp.ObjectRegistrar<BrimeTor.Orc.Interfaces.CSharp.IApplicationServerObject>)this.applicationServer.ObjectRegistrar).RegisterObject(this.Id, (BrimeTor.Orc.Interfaces.CSharp.IApplicationServerObject)this);
 this.implementation = new AperturesImplementation();
 // This must be set before any handler runs, since the implementation reaches the microscope
 // through this context on every property access.
 this.implementation.ServerContext = applicationServer.Context;
BrimeTor.Presentation.CSharp.MethodSignature signature0 = new BrimeTor.Presentation.CSharp.MethodSignature("AvailableValues_GET", new System.Collections.Generic.List<BrimeTor.Common.CSharp.DataTypeDefinition> { }); methodRegistrar.RegisterMethod(signature0, (p) => AvailableValues_GET(p));
BrimeTor.Presentation.CSharp.MethodSignature signature1 = new BrimeTor.Presentation.CSharp.MethodSignature("Value_GET", new System.Collections.Generic.List<BrimeTor.Common.CSharp.DataTypeDefinition> { }); methodRegistrar.RegisterMethod(signature1, (p) => Value_GET(p));
// The one-element type list declares that Value_SET takes a single string argument at index 0.
BrimeTor.Presentation.CSharp.MethodSignature signature2 = new BrimeTor.Presentation.CSharp.MethodSignature("Value_SET", new System.Collections.Generic.List<BrimeTor.Common.CSharp.DataTypeDefinition> { BrimeTor.Common.CSharp.DataType.String }); methodRegistrar.RegisterMethod(signature2, (p) => Value_SET(p));
}
private BrimeTor.Orc.Interfaces.CSharp.CallResult AvailableValues_GET(BrimeTor.Orc.Interfaces.CSharp.CallParameters parameters)
{
var result0 = this.implementation.AvailableValues;
// The names are wrapped and tagged as a list of strings, so the result carries its element type as
// well as its values.
BrimeTor.Libraries.TemMicroscope.ListStringWrapper source0 = new BrimeTor.Libraries.TemMicroscope.ListStringWrapper(result0);
BrimeTor.Orc.Interfaces.CSharp.CallResult result = new BrimeTor.Orc.Interfaces.CSharp.CallResult(new BrimeTor.Common.CSharp.DataTypeDefinition(BrimeTor.Common.CSharp.DataType.ListPrimaryId, BrimeTor.Common.CSharp.DataType.String), source0);
return result;
}
private BrimeTor.Orc.Interfaces.CSharp.CallResult Value_GET(BrimeTor.Orc.Interfaces.CSharp.CallParameters parameters)
{
var result0 = this.implementation.Value;
BrimeTor.Orc.Interfaces.CSharp.CallResult result = new BrimeTor.Orc.Interfaces.CSharp.CallResult(BrimeTor.Common.CSharp.DataType.String, result0);
return result;
}
private BrimeTor.Orc.Interfaces.CSharp.CallResult Value_SET(BrimeTor.Orc.Interfaces.CSharp.CallParameters parameters)
{
 // A non-string argument fails the cast with InvalidCastException, while null passes through the
 // cast unchanged.
 this.implementation.Value = (string) parameters.GetValue(0);
BrimeTor.Orc.Interfaces.CSharp.CallResult result = new BrimeTor.Orc.Interfaces.CSharp.CallResult(BrimeTor.Common.CSharp.DataType.Void, null);
return result;
}
}
}
