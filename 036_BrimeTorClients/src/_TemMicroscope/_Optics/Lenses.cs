/*
 * Proxy for the lens collection. GetAvailable asks for the list of lens names, and GetLens turns a
 * name into a Lens proxy built from the handle the call returns. Both methods call the owning
 * client's PerformCall with the object id that the constructor registers as Id.
 */
using System.Collections.Generic;
using BrimeTor.Clients.TemMicroscope;
using BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies;
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Serialization.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;

namespace BrimeTor.Clients._TemMicroscope._Optics
{
    internal class Lenses : ApplicationClientObjectBase, IStreamEngine, ILenses
    {
        // ====================================================================================================
        internal Lenses(TemMicroscopeClient applicationClient)
        {
            Id = "TemMicroscope.Optics.Lenses";
            this.applicationClient = applicationClient;
            this.applicationClient.ObjectRegistrar.RegisterObject(Id, this);
        }

        // ====================================================================================================
        public List<string> GetAvailable()
        {
            CallRequest request = new CallRequest();
            request.ObjectId = "TemMicroscope.Optics.Lenses";
            request.MethodName = "GetAvailable";
            CallParameters parameters = new CallParameters();
            request.Parameters = parameters;
            CallResponse response = applicationClient.PerformCall(request);
            // A null result gives null rather than an empty list, so callers must check before
            // iterating.
            return (List<string>)((IListWrapper)response.Result.Value)?.GetItems();
        }

        // ====================================================================================================
        public Lens GetLens(string lensName)
        {
            CallRequest request = new CallRequest();
            request.ObjectId = "TemMicroscope.Optics.Lenses";
            request.MethodName = "GetLens";
            CallParameters parameters = new CallParameters();
            // The name is sent as a String argument, with no local check that it is one of the
            // names GetAvailable returned.
            parameters.AddParameter(DataType.String, lensName);
            request.Parameters = parameters;
            CallResponse response = applicationClient.PerformCall(request);
            // This is a direct cast, so a result that is not a LensHandle throws here before any
            // Lens is built.
            LensHandle lensHandle = (LensHandle)response.Result.Value;
            // Each call builds a new Lens around the returned handle, so two calls for the same
            // name give two separate proxy objects.
            return new Lens(applicationClient, lensHandle);
        }
    }
}
