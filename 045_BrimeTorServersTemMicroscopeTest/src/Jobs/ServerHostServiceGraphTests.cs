/*
 * Sets up the server host's services against a temporary preferences file and a free loopback
 * port, then drives a client against them. AttachServerHostServices writes the port into the file
 * before attaching the services. The test then checks through IApiService that the API server runs
 * on that port, makes one client call that must fail, and checks licensing. Nested finally blocks
 * disconnect the client first, then stop the services and delete the file.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using BrimeTor.Clients;
using BrimeTor.Common.CSharp.ServiceGraph;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.Implementation.Services;
using BrimeTor.Servers.TemMicroscope.Engines.Licensing;
using BrimeTor.Servers.TemMicroscope.Engines.Preferences;
using BrimeTor.Servers.TemMicroscope.Engines.Services;
using BrimeTor.Servers.TemMicroscope.Engines.Services.DataServices;
using NUnit.Framework;

namespace BrimeTor.Servers.TemMicroscope.Tests.Jobs
{
    /// <summary>
    /// The server host's service graph, built as App.StartServices builds it, in offline mode: the API
    /// server listens on the loopback port of the preferences, and without a licence (the licence
    /// server refuses) a client's calls are refused.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ServerHostServiceGraphTests
    {
        /// <summary>
        /// Binding to port 0 lets the operating system choose a free loopback port; the listener is
        /// stopped at once so the API server can bind that port itself.
        /// </summary>
        internal static int FreeLoopbackPort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Attaches the services as App.StartServices does, with the preferences (the API server's listening port)
        /// written to the given file.
        /// </summary>
        internal static void AttachServerHostServices(ServiceGraph serviceGraph, string preferencesFile, int listeningPort)
        {
            var preferencesStorage = new XmlPreferencesStorage(preferencesFile, "ServerConfiguration");
            preferencesStorage.Open();
            // This is the setting the test later compares with ApiServerPort, so the port written
            // here must be the one the server reports.
            preferencesStorage.WriteInt("Networking.ListeningPort", listeningPort);
            preferencesStorage.Close();

            serviceGraph.Attach<IConfigurationService>(new ConfigurationService(), false);
            serviceGraph.Attach<IPreferencesService>(new PreferencesService(preferencesStorage), false);
            serviceGraph.Attach<IInternalLicensingService>(new InternalLicensingService(), false);
            serviceGraph.Attach<IBProtectedService>(new BProtectedService(), false);
            serviceGraph.Attach<IMicroscopeService>(new MicroscopeService(), false);
            serviceGraph.Attach<ILicensingService>(new LicensingService(), false);
            serviceGraph.Attach<IDataServicesTrackerService>(new DataServicesTrackerService(), false);
            serviceGraph.Attach<IApiService>(new ApiService(), false);
        }

        [Test, Timeout(60000)]
        public void ClientCall_WithoutLicence_IsRefused()
        {
            int port = FreeLoopbackPort();
            // A GUID in the name gives each run its own preferences file; the outer finally
            // deletes it.
            string preferencesFile = Path.Combine(Path.GetTempPath(), $"ServerConfiguration-{Guid.NewGuid():N}.xml");

            var serviceGraph = new ServiceGraph();
            try
            {
                AttachServerHostServices(serviceGraph, preferencesFile, port);
                var apiService = serviceGraph.Connect<IApiService>();
                // The server's error description is the assertion message, so a failed start
                // reports its cause.
                Assert.True(apiService.IsApiServerRunning, apiService.ApiServerErrorDescription);
                Assert.AreEqual(port, apiService.ApiServerPort);

                var client = new TemMicroscopeClient();
                client.Connect("127.0.0.1", port);
                try
                {
                    // Reading System.Name is the remote call; the local variable only gives the
                    // lambda a statement body.
                    var exception = Assert.Throws<ApplicationServerException>(() => { var name = client.Service.System.Name; });
                    Assert.AreEqual("BrimeTor TEM product is not activated properly.", exception.Message);
                    Assert.False(serviceGraph.Connect<ILicensingService>().IsPrimaryLicenseValid);
                }
                finally
                {
                    // The client disconnects before the outer finally stops the services it talks
                    // to.
                    client.Disconnect();
                }
            }
            finally
            {
                serviceGraph.StopAllServices();
                File.Delete(preferencesFile);
            }
        }
    }
}
