using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Evbera.ServiceDiscovery;
using Evbera.StandInServiceHost;
using NUnit.Framework;

namespace BrimeTor.Upc.Implementation.Tests
{
	/// <summary>
	/// The Evbera stand-in services on free loopback ports, found by the UPC parts through the
	/// discovery files; and the TAMS stand-in as a process named like the service the UPC parts look
	/// for (TemAPTModeSwitcherServiceConsole), found through the YAML file of the APT configuration.
	/// </summary>
	[SetUpFixture]
	public class StandInServiceHosts
	{
		public const string TamsProcessName = "TemAPTModeSwitcherServiceConsole";

		private string directory;
		private StandInServices services;
		private Process tams;

		[OneTimeSetUp]
		public void Start()
		{
			Environment.CurrentDirectory = TestContext.CurrentContext.TestDirectory;
			directory = Path.Combine(Path.GetTempPath(), "UpcImplementationTests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(directory);
			Environment.SetEnvironmentVariable(FileBasedServiceDiscovery.RootVariable, directory);
			services = StandInServices.Start(new StandInOptions
			{
				SmartAlignmentsPort = 0,
				OpticsAutomationPort = 0,
				CorrectorPort = 0,
				CalibrationsPort = 0,
				StepDuration = TimeSpan.FromMilliseconds(5),
				WriteDiscoveryFiles = true
			});

			int tamsPort = FreePort();
			File.WriteAllText("AptServiceConfig.yml", $"Parameters:\n  ServiceAddress: 127.0.0.1\n  ServicePort: {tamsPort}\n");
			// Under Mono a process is known by the name of its executable, so the host runs on a copy
			// of the runtime named like the TAMS service console.
			string runtime = Path.Combine(directory, TamsProcessName);
			File.Copy(Process.GetCurrentProcess().MainModule.FileName, runtime);
			tams = Process.Start(new ProcessStartInfo(runtime,
				$"Evbera.StandInServiceHost.exe --smart-alignments-port -1 --optics-automation-port -1 --corrector-port -1 --calibrations-port -1 --tams-port {tamsPort} --step-ms 5 --quiet")
			{
				UseShellExecute = false,
				RedirectStandardInput = true,
				RedirectStandardOutput = true
			});
			WaitUntilListening(tamsPort);
		}

		[OneTimeTearDown]
		public void Stop()
		{
			tams.Kill();
			tams.WaitForExit(5000);
			services.Dispose();
			Directory.Delete(directory, true);
		}

		private static int FreePort()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		private static void WaitUntilListening(int port)
		{
			var watch = Stopwatch.StartNew();
			while (true)
			{
				try
				{
					using (new TcpClient("127.0.0.1", port))
					{
						return;
					}
				}
				catch (SocketException) when (watch.Elapsed < TimeSpan.FromSeconds(15))
				{
					System.Threading.Thread.Sleep(100);
				}
			}
		}
	}
}
