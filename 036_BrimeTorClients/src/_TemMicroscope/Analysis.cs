/*
 * Forwards EDS analysis requests from the client to the microscope server. AcquireEdsSpectrum
 * sends one settings structure and casts the returned value to a spectrum. AcquireEdsStream sends
 * stream settings and gets back a handle rather than data, which it pairs with the same client in
 * a new EdsStream.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Clients.TemMicroscope;
using BrimeTor.Libraries.TemMicroscope;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies;

namespace BrimeTor.Clients._TemMicroscope
{
    internal class Analysis : ApplicationClientObjectBase, IStreamEngine, IAnalysis
    {
        internal Analysis(TemMicroscopeClient applicationClient)
        {
            // Must match the ObjectId of the stream request below so its calls reach this object on
            // the server; a single spectrum is asked of the server's Analysis.Eds object.
            this.Id = "TemMicroscope.Analysis";
            this.applicationClient = applicationClient;
            this.applicationClient.ObjectRegistrar.RegisterObject(this.Id, this);
        }
        public AdornedSpectrum AcquireEdsSpectrum(EdsAcquisitionSettings settings)
        {
            CallRequest request = new CallRequest();
            request.ObjectId = "TemMicroscope.Analysis.Eds";
            request.MethodName = "AcquireSpectrum";
            CallParameters parameters = new CallParameters();
            parameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "EdsAcquisitionSettings"), settings);
            request.Parameters = parameters;
            CallResponse response = this.applicationClient.PerformCall(request);
            // A result value of another type throws InvalidCastException here, since no type test
            // precedes the cast.
            return (AdornedSpectrum)response.Result.Value;
        }
        public EdsStream AcquireEdsStream(EdsStreamSettings settings)
        {
            CallRequest request = new CallRequest();
            request.ObjectId = "TemMicroscope.Analysis";
            request.MethodName = "AcquireEdsStream";
            CallParameters parameters = new CallParameters();
            parameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "EdsStreamSettings"), settings);
            request.Parameters = parameters;
            CallResponse response = this.applicationClient.PerformCall(request);
            // The returned value is cast as an EdsStreamHandle, and a value of any other type
            // throws at the cast.
            EdsStreamHandle streamHandle = (EdsStreamHandle)response.Result.Value;
            // Passing this client into the new EdsStream ties the stream object to the same client
            // that made the request.
            return new EdsStream(this.applicationClient, streamHandle);
        }
    } // class Analysis
} // namespace BrimeTor.Clients._TemMicroscope
