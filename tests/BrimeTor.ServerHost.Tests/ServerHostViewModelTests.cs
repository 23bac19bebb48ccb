/*
 * Runs the control panel, tray and application view models against real services attached to one
 * ServiceGraph. Their preferences live in a temporary XML file that sets the API server's
 * listening port to a free one. The port is written before any service is attached, and the checks
 * on listeningPort depend on that. TearDown stops every service, clears the messages recorded by
 * the message box double and deletes the preferences directory. The tests cover moving the API
 * server to another port, the port range check, a refused licence activation, overview change
 * notifications and the tray commands.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using BrimeTor.Common.CSharp.ServiceGraph;
using BrimeTor.ServerHost.ViewModels;
using BrimeTor.Servers.Implementation.Services;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Servers.TemMicroscope.Engines.Licensing;
using BrimeTor.Servers.TemMicroscope.Engines.Preferences;
using BrimeTor.Servers.TemMicroscope.Engines.Services;
using BrimeTor.Servers.TemMicroscope.Engines.Services.DataServices;
using NUnit.Framework;

namespace BrimeTor.ServerHost.Tests
{
	/// <summary>
	/// The view models on the real services, in the service graph App builds (StartServices, StartViewModels), with
	/// the preferences in a temporary directory and the API server on a free port.
	/// </summary>
	[TestFixture]
	public class ServerHostViewModelTests
	{
		private string preferencesDirectory;
		private ServiceGraph serviceGraph;
		private int listeningPort;
		private ApplicationViewModel applicationViewModel;
		private TrayViewModel trayViewModel;
		private ControlPanelViewModel controlPanelViewModel;

		[SetUp]
		public void SetUp()
		{
			preferencesDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(preferencesDirectory);
			var preferencesStorage = new XmlPreferencesStorage(Path.Combine(preferencesDirectory, "ServerConfiguration.xml"), "ServerConfiguration");
			// The test keeps this number to check later that the server listened on it and then
			// stopped.
			listeningPort = FindFreePort();
			preferencesStorage.Open();
			preferencesStorage.WriteInt("Networking.ListeningPort", listeningPort);
			// The storage is closed before PreferencesService is built on it, so the written port
			// is already in the file.
			preferencesStorage.Close();

			serviceGraph = new ServiceGraph();
			serviceGraph.Attach<IConfigurationService>(new ConfigurationService(), false);
			serviceGraph.Attach<IPreferencesService>(new PreferencesService(preferencesStorage), false);
			serviceGraph.Attach<IInternalLicensingService>(new InternalLicensingService(), false);
			serviceGraph.Attach<IBProtectedService>(new BProtectedService(), false);
			serviceGraph.Attach<IMicroscopeService>(new MicroscopeService(), false);
			serviceGraph.Attach<ILicensingService>(new LicensingService(), false);
			serviceGraph.Attach<IDataServicesTrackerService>(new DataServicesTrackerService(), false);
			serviceGraph.Attach<IApiService>(new ApiService(), false);

			applicationViewModel = new ApplicationViewModel();
			trayViewModel = new TrayViewModel();
			controlPanelViewModel = new ControlPanelViewModel();
			// The view models are attached after all the services.
			serviceGraph.Attach<IApplicationViewModel>(applicationViewModel, false);
			serviceGraph.Attach<ITrayViewModel>(trayViewModel, false);
			serviceGraph.Attach<IControlPanelViewModel>(controlPanelViewModel, false);
		}

		[TearDown]
		public void TearDown()
		{
			serviceGraph.StopAllServices();
			System.Windows.MessageBox.Shown.Clear();
			Directory.Delete(preferencesDirectory, true);
		}

		[Test]
		public void NetworkingStopsTheApiServerAndStartsItOnAnotherPort()
		{
			var networking = controlPanelViewModel.NetworkingSection;
			int newPort = FindFreePort();

			networking.StopApiServerCommand.Execute(null);
			// Once the server is stopped, a connect to its old port is refused.
			Assert.That(IsListening(listeningPort), Is.False);

			// ListeningPort takes text. The next checks confirm that the apply command restarts
			// the server on the new port and clears the pending change.
			networking.ListeningPort = newPort.ToString();
			networking.ApplyListeningPortChangeCommand.Execute(null);

			Assert.That(networking.IsApiServerRunning, Is.True);
			Assert.That(networking.IsListeningPortChangePending, Is.False);
			Assert.That(IsListening(newPort), Is.True);
		}

		[Test]
		public void NetworkingRefusesAPortOutOfRange()
		{
			var networking = controlPanelViewModel.NetworkingSection;

			// 65536 is one past the largest TCP port, 65535. The setter throws instead of storing
			// it, and the change is then not allowed to proceed.
			Assert.Throws<ArgumentException>(() => networking.ListeningPort = "65536");
			Assert.That(networking.CanListeningPortChangeProceed, Is.False);
		}

		/// <summary>
		/// This test runs only under Mono, where the activation failure goes to the message box
		/// double instead of a real box that waits for a user.
		/// </summary>
		[Test, Platform("Mono")]
		public void LicensingShowsTheActivationRefusedByTheLicenceServer()
		{
			var licensing = controlPanelViewModel.LicensingSection;

			licensing.ActivateStandardLicenseCommand.Execute(null);

			// Has.One requires exactly one recorded message whose text starts with the caption, a
			// colon and the message.
			Assert.That(System.Windows.MessageBox.Shown, Has.One.StartsWith("Standard license activation: Standard license activation could not be executed.").And.Contains("refused"));
			Assert.That(licensing.IsPrimaryLicenseValid, Is.False);
		}

		[Test]
		public void OverviewShowsOfflineModeAndFollowsTheApiServer()
		{
			var overview = controlPanelViewModel.OverviewSection;
			var changedProperties = new List<string>();
			// Every raised property name is recorded, so the test can show that the overview
			// reports a server stop made through the networking section.
			overview.PropertyChanged += (sender, e) => changedProperties.Add(e.PropertyName);

			// The message is shown only if the check fails.
			Assert.That(overview.IsOfflineMode, Is.True, "this machine is no microscope PC");
			Assert.That(overview.IsApiServerRunning, Is.True);
			controlPanelViewModel.NetworkingSection.StopApiServerCommand.Execute(null);

			Assert.That(changedProperties, Does.Contain(nameof(OverviewSectionViewModel.IsApiServerRunning)));
			Assert.That(overview.IsApiServerRunning, Is.False);
		}

		[Test]
		public void TrayShowControlPanelShowsTheControlPanel()
		{
			trayViewModel.OpenControlPanelCommand.Execute(null);

			Assert.That(controlPanelViewModel.IsWindowVisible, Is.True);
		}

		[Test]
		public void TrayExitAsksTheApplicationToExit()
		{
			bool exitRequested = false;
			applicationViewModel.ApplicationExitRequested += (sender, e) => exitRequested = true;

			trayViewModel.ExitApplicationCommand.Execute(null);

			Assert.That(exitRequested, Is.True);
		}

		private static int FindFreePort()
		{
			// Port 0 asks the system for any free port. The listener is stopped at once so that
			// the code under test can bind the returned number.
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		private static bool IsListening(int port)
		{
			using (var client = new TcpClient())
			{
				try
				{
					// A connect that completes means something is listening on that loopback port.
					// A refused connect throws SocketException and gives false.
					client.Connect(IPAddress.Loopback, port);
					return true;
				}
				catch (SocketException)
				{
					return false;
				}
			}
		}
	}
}
