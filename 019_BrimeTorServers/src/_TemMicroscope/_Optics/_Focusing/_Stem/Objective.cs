/*
 * Exposes five remote operations for STEM objective focusing: reset the defocus, and read and set
 * the focus and the defocus as doubles. The constructor registers the object under its Id and
 * creates an ObjectiveImplementation that shares the server context. It then binds each operation
 * name and argument type list to a private handler. The handlers only forward to the
 * implementation and wrap the outcome in a CallResult, and the setters and the reset return a Void
 * result carrying null.
 */
namespace BrimeTor.Servers._TemMicroscope._Optics._Focusing._Stem
{
internal class Objective : BrimeTor.Servers.TemMicroscope.ApplicationServerObjectBase, BrimeTor.Orc.Interfaces.CSharp.IStreamEngine
{
private readonly ObjectiveImplementation implementation;
public Objective(TemMicroscopeServer applicationServer)
{
this.Id = "TemMicroscope.Optics.Focusing.Stem.Objective";
// Assigned before the registration statement below reads the registrar through it. That
// statement's cast throws InvalidCastException if the registrar is not the concrete generic
// ObjectRegistrar.
this.applicationServer = applicationServer;
((BrimeTor.Presentation.CSharp.ObjectRegistrar<BrimeTor.Orc.Interfaces.CSharp.IApplicationServerObject>)this.applicationServer.ObjectRegistrar).RegisterObject(this.Id, (BrimeTor.Orc.Interfaces.CSharp.IApplicationServerObject)this);
 this.implementation = new ObjectiveImplementation();
 // Given its context before any handler is bound, so each handler finds the implementation ready
 // when invoked.
 this.implementation.ServerContext = applicationServer.Context;
// Callers see the name in the signature, "ResetDefocus", and not the handler name ResetDefocus_0,
// so renaming the handler leaves the registered name intact.
BrimeTor.Presentation.CSharp.MethodSignature signature0 = new BrimeTor.Presentation.CSharp.MethodSignature("ResetDefocus", new System.Collections.Generic.List<BrimeTor.Common.CSharp.DataTypeDefinition> { }); methodRegistrar.RegisterMethod(signature0, (p) => ResetDefocus_0(p));
BrimeTor.Presentation.CSharp.MethodSignature signature1 = new BrimeTor.Presentation.CSharp.MethodSignature("Focus_GET", new System.Collections.Generic.List<BrimeTor.Common.CSharp.DataTypeDefinition> { }); methodRegistrar.RegisterMethod(signature1, (p) => Focus_GET(p));
// The setter signatures each declare one Double, matching the argument their handlers read at
// index 0.
BrimeTor.Presentation.CSharp.MethodSignature signature2 = new BrimeTor.Presentation.CSharp.MethodSignature("Focus_SET", new System.Collections.Generic.List<BrimeTor.Common.CSharp.DataTypeDefinition> { BrimeTor.Common.CSharp.DataType.Double }); methodRegistrar.RegisterMethod(signature2, (p) => Focus_SET(p));
BrimeTor.Presentation.CSharp.MethodSignature signature3 = new BrimeTor.Presentation.CSharp.MethodSignature("Defocus_GET", new System.Collections.Generic.List<BrimeTor.Common.CSharp.DataTypeDefinition> { }); methodRegistrar.RegisterMethod(signature3, (p) => Defocus_GET(p));
BrimeTor.Presentation.CSharp.MethodSignature signature4 = new BrimeTor.Presentation.CSharp.MethodSignature("Defocus_SET", new System.Collections.Generic.List<BrimeTor.Common.CSharp.DataTypeDefinition> { BrimeTor.Common.CSharp.DataType.Double }); methodRegistrar.RegisterMethod(signature4, (p) => Defocus_SET(p));
}
private BrimeTor.Orc.Interfaces.CSharp.CallResult ResetDefocus_0(BrimeTor.Orc.Interfaces.CSharp.CallParameters parameters)
{
// The Void result's value is null, and anything the reset might return is ignored.
object source0 = null;
 this.implementation.ResetDefocus();
BrimeTor.Orc.Interfaces.CSharp.CallResult result = new BrimeTor.Orc.Interfaces.CSharp.CallResult(BrimeTor.Common.CSharp.DataType.Void, source0);
return result;
}
private BrimeTor.Orc.Interfaces.CSharp.CallResult Focus_GET(BrimeTor.Orc.Interfaces.CSharp.CallParameters parameters)
{
var result0 = this.implementation.Focus;
BrimeTor.Orc.Interfaces.CSharp.CallResult result = new BrimeTor.Orc.Interfaces.CSharp.CallResult(BrimeTor.Common.CSharp.DataType.Double, result0);
return result;
}
private BrimeTor.Orc.Interfaces.CSharp.CallResult Focus_SET(BrimeTor.Orc.Interfaces.CSharp.CallParameters parameters)
{
 // The argument is unboxed as a double. A boxed int such as 4 throws InvalidCastException and null
 // throws NullReferenceException, before the implementation is reached.
 this.implementation.Focus = (double) parameters.GetValue(0);
BrimeTor.Orc.Interfaces.CSharp.CallResult result = new BrimeTor.Orc.Interfaces.CSharp.CallResult(BrimeTor.Common.CSharp.DataType.Void, null);
return result;
}
private BrimeTor.Orc.Interfaces.CSharp.CallResult Defocus_GET(BrimeTor.Orc.Interfaces.CSharp.CallParameters parameters)
{
var result0 = this.implementation.Defocus;
BrimeTor.Orc.Interfaces.CSharp.CallResult result = new BrimeTor.Orc.Interfaces.CSharp.CallResult(BrimeTor.Common.CSharp.DataType.Double, result0);
return result;
}
private BrimeTor.Orc.Interfaces.CSharp.CallResult Defocus_SET(BrimeTor.Orc.Interfaces.CSharp.CallParameters parameters)
{
 // The defocus argument follows the same unboxing rule as Focus_SET.
 this.implementation.Defocus = (double) parameters.GetValue(0);
BrimeTor.Orc.Interfaces.CSharp.CallResult result = new BrimeTor.Orc.Interfaces.CSharp.CallResult(BrimeTor.Common.CSharp.DataType.Void, null);
return result;
}
}
}
