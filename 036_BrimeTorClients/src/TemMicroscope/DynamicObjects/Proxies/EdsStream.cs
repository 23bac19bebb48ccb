/*
 * Proxy for an Eds stream held on the remote side, exposed as a file split into parts.
 * GetNumberOfFileParts and GetFilePart each send a remote call addressed by the stream's handle.
 * Save sends nothing itself and hands the whole proxy to
 * TemMicroscopeClientExtensions.SaveEdsStream along with a target path.
 */
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Common.CSharp;
using System;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies;

namespace BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies
{
    public class EdsStream
    {
        /// <summary>
        /// Internal rather than private, unlike the other proxies' fields, so other code in this
        /// assembly can reach the client and the handle of a stream.
        /// </summary>
        internal TemMicroscopeClient applicationClient;

        //internal interface
        //#########################################################################################
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="applicationClient">the application proxy class</param>
        /// <param name="handle">the automatically generated handle with subsequent id</param>
        internal EdsStream(TemMicroscopeClient applicationClient, EdsStreamHandle handle)
        {
            this.applicationClient = applicationClient;
            this.handle = handle;
        }
        //#########################################################################################


        //user interface
        //#########################################################################################
        public void Save(string path)
        {
            // Save makes no request of its own; whatever it does happens in SaveEdsStream, which
            // receives this proxy rather than only its handle.
            TemMicroscopeClientExtensions.SaveEdsStream(this, path);
        }
        public int GetNumberOfFileParts()
        {
            CallRequest callRequest = new CallRequest();
            callRequest.ObjectId = "TemMicroscope.DynamicObjects.EdsStream";
            callRequest.MethodName = "GetNumberOfFileParts";
            CallParameters callParameters = new CallParameters();
            callParameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsStream"), handle);
            callRequest.Parameters = callParameters;
            CallResponse callResponse = applicationClient.PerformCall(callRequest);
            // Unboxing cast to int: the response must hold a boxed Int32, or the cast throws.
            return (int)callResponse.Result.Value;
        }
        public byte[] GetFilePart(int partIndex)
        {
            CallRequest callRequest = new CallRequest();
            callRequest.ObjectId = "TemMicroscope.DynamicObjects.EdsStream";
            callRequest.MethodName = "GetFilePart";
            CallParameters callParameters = new CallParameters();
            callParameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsStream"), handle);
            // partIndex follows the handle as an Int32 and is not checked here against
            // GetNumberOfFileParts.
            callParameters.AddParameter(DataType.Int32, partIndex);
            callRequest.Parameters = callParameters;
            CallResponse callResponse = applicationClient.PerformCall(callRequest);
            // Plain reference cast with no conversion: a null result comes back as null, and any
            // type other than byte[] throws InvalidCastException.
            return (byte[])callResponse.Result.Value;
        }
        // the automatically generated handle with subsequent id
        internal EdsStreamHandle handle;
        //#########################################################################################

    }

}
