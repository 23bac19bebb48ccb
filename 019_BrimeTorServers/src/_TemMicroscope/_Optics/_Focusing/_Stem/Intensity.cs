/*
 * Exposes five remote operations for STEM intensity focusing: reset the defocus, and read and set
 * the focus and the defocus as doubles. The constructor registers the object under its Id and
 * creates an IntensityImplementation, handing it the server context. It then binds each operation
 * name and argument type list to a private handler. The handlers only forward to the
 * implementation and wrap the outcome in a CallResult, and the setters and the reset report a Void
 * result with a null value.
 */
namespace BrimeTor.Servers._TemMicroscope._Optics._Focusing._Stem
{
internal class Intensity : BrimeTor.Servers.TemMicroscope.ApplicationServerObjectBase, BrimeTor.Orc.Interfaces.CSharp.IStreamEngine
{
private readonly IntensityImplementation implementation;
public Intensity(TemMicroscopeServer applicationServer)
{
this.Id = "TemMicroscope.Optics.Focusing.Stem.Intensity";
// Stored before the registration statement below, which reads the registrar through this field.
// The cast there throws InvalidCastException if the registrar is not the concrete generic
// ObjectRegistrar.
this.applicationServer = applicationServer;
((BrimeTor.Presentation.CSharp.ObjectRegistrar<BrimeTor.Orc.Interfaces.CSharp.IApplicationServerObject>)this.applicationServer.ObjectRegistrar).RegisterObject(this.Id, (BrimeTor.Orc.Interfaces.CSharp.IApplicationServerObject)this);
 this.implementation = new IntensityImplementation();
 // Set before the handlers are bound, so the implementation already has its context when any of
 // them can be invoked through the registrar.
 this.implementation.ServerContext = applicationServer.Context;
// The signature name "ResetDefocus" differs from the handler name ResetDefocus_0, so renaming the
// handler does not change the registered name.
BrimeTor.Presentation.CSharp.MethodSignature signature0 = new BrimeTor.Presentation.CSharp.MethodSignature("ResetDefocus", new System.Collections.Generic.List<BrimeTor.Common.CSharp.DataTypeDefinition> { }); methodRegistrar.RegisterMethod(signature0, (p) => ResetDefocus_0(p));
BrimeTor.Presentation.CSharp.MethodSignature signature1 = new BrimeTor.Presentation.CSharp.MethodSignature("Focus_GET", new System.Collections.Generic.List<BrimeTor.Common.CSharp.DataTypeDefinition> { }); methodRegistrar.RegisterMethod(signature1, (p) => Focus_GET(p));
// Each setter signature lists one Double, matching the single argument its handler unboxes from
// index 0.
BrimeTor.Presentation.CSharp.MethodSignature signature2 = new BrimeTor.Presentation.CSharp.MethodSignature("Focus_SET", new System.Collections.Generic.List<BrimeTor.Common.CSharp.DataTypeDefinition> { BrimeTor.Common.CSharp.DataType.Double }); methodRegistrar.RegisterMethod(signature2, (p) => Focus_SET(p));
BrimeTor.Presentation.CSharp.MethodSignature signature3 = new BrimeTor.Presentation.CSharp.MethodSignature("Defocus_GET", new System.Collections.Generic.List<BrimeTor.Common.CSharp.DataTypeDefinition> { }); methodRegistrar.RegisterMethod(signature3, (p) => Defocus_GET(p));
BrimeTor.Presentation.CSharp.MethodSignature signature4 = new BrimeTor.Presentation.CSharp.MethodSignature("Defocus_SET", new System.Collections.Generic.List<BrimeTor.Common.CSharp.DataTypeDefinition> { BrimeTor.Common.CSharp.DataType.Double }); methodRegistrar.RegisterMethod(signature4, (p) => Defocus_SET(p));
}
private BrimeTor.Orc.Interfaces.CSharp.CallResult ResetDefocus_0(BrimeTor.Orc.Interfaces.CSharp.CallParameters parameters)
{
// Holds the null value for the Void result, and nothing returned by the implementation call is
// used.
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
 // Unboxing needs a boxed double. A boxed int such as 2 throws InvalidCastException and null
 // throws NullReferenceException, so the implementation is never called.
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
 // The same unboxing rule as in Focus_SET applies to the defocus argument.
 this.implementation.Defocus = (double) parameters.GetValue(0);
BrimeTor.Orc.Interfaces.CSharp.CallResult result = new BrimeTor.Orc.Interfaces.CSharp.CallResult(BrimeTor.Common.CSharp.DataType.Void, null);
return result;
}
}
}
