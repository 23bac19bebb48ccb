/*
 * Exposes the energy filter's high tension offset as three remote operations: read it, set it, and
 * read its limits. The constructor registers the object under its Id and creates a
 * HighTensionOffsetImplementation sharing the server context. It then binds each operation name
 * and argument type list to a private handler. The handlers forward to the implementation and wrap
 * values in CallResults tagged as Double, Void or the "Limits" structure.
 */
namespace BrimeTor.Servers._TemMicroscope._Optics._EnergyFilter
{
internal class HighTensionOffset : BrimeTor.Servers.TemMicroscope.ApplicationServerObjectBase, BrimeTor.Orc.Interfaces.CSharp.IStreamEngine
{
private readonly HighTensionOffsetImplementation implementation;
public HighTensionOffset(TemMicroscopeServer applicationServer)
{
this.Id = "TemMicroscope.Optics.EnergyFilter.HighTensionOffset";
// Assigned first because the registration statement below reads the registrar through this field.
// The cast there throws InvalidCastException if the registrar is any other type.
this.applicationServer = applicationServer;
((BrimeTor.Presentation.CSharp.ObjectRegistrar<BrimeTor.Orc.Interfaces.CSharp.IApplicationServerObject>)this.applicationServer.ObjectRegistrar).RegisterObject(this.Id, (BrimeTor.Orc.Interfaces.CSharp.IApplicationServerObject)this);
 this.implementation = new HighTensionOffsetImplementation();
 // The context must be in place before a handler runs, since every implementation property reaches
 // the filter through it.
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
 // The argument must be a boxed double. A boxed int such as 3 throws InvalidCastException and null
 // throws NullReferenceException, so the offset stays unchanged.
 this.implementation.Value = (double) parameters.GetValue(0);
BrimeTor.Orc.Interfaces.CSharp.CallResult result = new BrimeTor.Orc.Interfaces.CSharp.CallResult(BrimeTor.Common.CSharp.DataType.Void, null);
return result;
}
private BrimeTor.Orc.Interfaces.CSharp.CallResult Limits_GET(BrimeTor.Orc.Interfaces.CSharp.CallParameters parameters)
{
var result0 = this.implementation.Limits;
// The structure is named "Limits" in the type definition instead of being given as a primitive
// type.
BrimeTor.Orc.Interfaces.CSharp.CallResult result = new BrimeTor.Orc.Interfaces.CSharp.CallResult(new BrimeTor.Common.CSharp.DataTypeDefinition(BrimeTor.Common.CSharp.DataType.StructurePrimaryId, "Limits"), result0);
return result;
}
}
}
