/*
 * Exposes four remote operations on spectrum image handles by registering itself under a fixed
 * object id and then registering one wrapper per method name and parameter-type list. Each wrapper
 * reads its arguments from CallParameters by position, casts them to the expected .NET types and
 * forwards them to one implementation object that holds the server context. The return value is
 * then wrapped in a CallResult tagged with the data type the method declares.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Servers.TemMicroscope;

namespace BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors
{
    ///<summary>
    /// The <see cref="AdornedSpectrumImage"/> represents a spectrum image with metadata.
    ///</summary>
    internal class AdornedSpectrumImageExecutor : ApplicationServerObjectBase
    {
        private readonly AdornedSpectrumImageExecutorImplementation implementation;

        public AdornedSpectrumImageExecutor(TemMicroscopeServer applicationServer)
        {
            Id =  "TemMicroscope.DynamicObjects.AdornedSpectrumImage";
            // Registration happens before the implementation and method table are set up, so the
            // registrar knows the object while its constructor is still running.
            applicationServer.ObjectRegistrar.RegisterObject(Id, this);

            implementation = new AdornedSpectrumImageExecutorImplementation();
            // The context is assigned right after construction, so it is in place before any
            // registered method can be called through the wrappers.
            implementation.ServerContext = applicationServer.Context;

            // Each signature pairs a method name with its ordered parameter types; position 0 is
            // the spectrum image handle in all four signatures, which the wrappers rely on when
            // they read GetValue(0).
            MethodSignature methodSignature = new MethodSignature("Save", new System.Collections.Generic.List<DataTypeDefinition>()
            {
                new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "AdornedSpectrumImage"),
                DataType.String
            });
            methodRegistrar.RegisterMethod(methodSignature, p => Save_0(p));
            methodSignature = new MethodSignature("GetNumberOfFileParts", new System.Collections.Generic.List<DataTypeDefinition>()
            {
                new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "AdornedSpectrumImage")
            });
            methodRegistrar.RegisterMethod(methodSignature, p => GetNumberOfFileParts_1(p));
            methodSignature = new MethodSignature("GetFilePart", new System.Collections.Generic.List<DataTypeDefinition>()
            {
                new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "AdornedSpectrumImage"),
                DataType.Int32
            });
            methodRegistrar.RegisterMethod(methodSignature, p => GetFilePart_2(p));
            methodSignature = new MethodSignature("AcquisitionStartDateTime_GET", new System.Collections.Generic.List<DataTypeDefinition>()
            {
                new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "AdornedSpectrumImage")
            });
            methodRegistrar.RegisterMethod(methodSignature, p => AcquisitionStartDateTime_GET(p));
        }

        private CallResult Save_0(CallParameters parameters)
        {
            object resultObject = null;
            // The casts assume the arguments arrive in signature order; a value of another type
            // fails the cast with InvalidCastException instead of reaching the implementation.
            implementation.Save((AdornedSpectrumImageHandle)parameters.GetValue(0), (string)parameters.GetValue(1));
            // Save returns nothing, so the result carries DataType.Void with the still-null
            // resultObject.
            CallResult result = new CallResult(DataType.Void, resultObject);
            return result;
        }

        private CallResult GetNumberOfFileParts_1(CallParameters parameters)
        {
            object resultObject = null;
            resultObject = implementation.GetNumberOfFileParts((AdornedSpectrumImageHandle)parameters.GetValue(0));
            CallResult result = new CallResult(DataType.Int32, resultObject);
            return result;
        }

        private CallResult GetFilePart_2(CallParameters parameters)
        {
            object resultObject = null;
            // The part index is passed through unchanged, and its valid range is left to the
            // implementation; the bytes come back tagged ByteArray.
            resultObject = implementation.GetFilePart((AdornedSpectrumImageHandle)parameters.GetValue(0), (int)parameters.GetValue(1));
            CallResult result = new CallResult(DataType.ByteArray, resultObject);
            return result;
        }

        private CallResult AcquisitionStartDateTime_GET(CallParameters parameters)
        {
            object tempResult = implementation.AcquisitionStartDateTime_GET((AdornedSpectrumImageHandle)parameters.GetValue(0));
            // The start time goes back as a String-typed result, not as a date type.
            CallResult result = new CallResult(DataType.String, tempResult);
            return result;
        }
    }
}
