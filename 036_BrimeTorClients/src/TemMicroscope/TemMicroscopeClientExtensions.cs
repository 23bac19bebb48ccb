using BrimeTor.Clients._TemMicroscope._Service._BrimeTor;
using BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Common.CSharp;

namespace BrimeTor.Clients.TemMicroscope
{
    /// <summary>
    /// Calls that the proxies leave to this class; each goes to the object and method that the
    /// server registers under the same names.
    /// </summary>
    internal static class TemMicroscopeClientExtensions
    {
        /// <summary>
        /// The server registers no authentication object; the session handshake of Connect is the
        /// only admission it makes, so there is nothing further to call.
        /// </summary>
        internal static void AuthenticateClient(TemMicroscopeClient applicationClient)
        {
        }

        internal static void SaveEdsStream(EdsStream edsStream, string path)
        {
            CallRequest callRequest = new CallRequest();
            callRequest.ObjectId = "TemMicroscope.DynamicObjects.EdsStream";
            callRequest.MethodName = "Save";
            CallParameters callParameters = new CallParameters();
            callParameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsStream"), edsStream.handle);
            callParameters.AddParameter(DataType.String, path);
            callRequest.Parameters = callParameters;
            edsStream.applicationClient.PerformCall(callRequest);
        }

        internal static void CheckStopRequested(Client client)
        {
            PerformClientCall(client, "CheckStopRequested");
        }

        internal static void CheckPauseRequested(Client client)
        {
            PerformClientCall(client, "CheckPauseRequested");
        }

        internal static string Version_GET(Client client)
        {
            return (string)PerformClientCall(client, "Version_GET").Result.Value;
        }

        internal static bool IsStopRequested_GET(Client client)
        {
            return (bool)PerformClientCall(client, "IsStopRequested_GET").Result.Value;
        }

        internal static bool IsPauseRequested_GET(Client client)
        {
            return (bool)PerformClientCall(client, "IsPauseRequested_GET").Result.Value;
        }

        private static CallResponse PerformClientCall(Client client, string methodName)
        {
            CallRequest callRequest = new CallRequest();
            callRequest.ObjectId = "TemMicroscope.Service.BrimeTor.Client";
            callRequest.MethodName = methodName;
            callRequest.Parameters = new CallParameters();
            return client.applicationClient.PerformCall(callRequest);
        }
    }
}
