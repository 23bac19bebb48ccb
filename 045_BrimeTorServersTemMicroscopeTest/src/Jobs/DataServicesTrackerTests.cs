using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using BrimeTor.Common.CSharp.ServiceGraph;
using BrimeTor.Servers.TemMicroscope.Engines.Services;
using NUnit.Framework;
using Rendario.DataServices;
using Rendario.DataServices.StandIn;
using Rendario.DataServices.Types;

namespace BrimeTor.Servers.TemMicroscope.Tests.Jobs
{
	/// <summary>
	/// The server host's service graph, built as App.StartServices builds it, in an application domain whose
	/// configuration (the server's app.config) names a Data Services client settings file (DSConfigFilePath)
	/// that points at the Data Services stand-in on a free loopback port: as the server starts, the tracker
	/// pushes the instrument configuration and the first round of health data.
	/// </summary>
	[TestFixture, NonParallelizable]
	public class DataServicesTrackerTests
	{
		[Test, Timeout(60000)]
		public void Tracker_PushesInstrumentConfigurationAndHealthData_ToDataServices()
		{
			// Unique names in the temp folder keep runs from reading each other's settings.
			string dsSettingsFile = Path.Combine(Path.GetTempPath(), $"DataServicesSettings-{Guid.NewGuid():N}.config");
			string appConfigFile = Path.Combine(Path.GetTempPath(), $"ServerHost-{Guid.NewGuid():N}.config");
			int dsPort = ServerHostServiceGraphTests.FreeLoopbackPort();
			File.WriteAllText(dsSettingsFile, "<configuration><configSections><section name=\"DataServicesSettings\" type=\"Rendario.DataServices.DSSettingsConfigSection, Rendario.DataServices\" /></configSections>"
				+ $"<DataServicesSettings ServerAddress=\"127.0.0.1:{dsPort}\" Protocol=\"http\" SoftwareType=\"BrimeTor\" ConnectionTimeout=\"10\" /></configuration>");
			// The server's own app.config is copied and DSConfigFilePath is added. A configuration
			// file is bound to an application domain, so only a new domain sees the change.
			var appConfig = XDocument.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
			appConfig.Root.Element("appSettings").Add(new XElement("add", new XAttribute("key", "DSConfigFilePath"), new XAttribute("value", dsSettingsFile)));
			appConfig.Save(appConfigFile);

			var domain = AppDomain.CreateDomain("ServerHost", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = appConfigFile });
			try
			{
				// The port is passed by SetData because the callback is a static method that runs
				// in the other domain and captures nothing.
				domain.SetData("DataServicesPort", dsPort);
				domain.DoCallBack(RunServerHostAndReadBack);
			}
			finally
			{
				// The domain is unloaded before the files are deleted, so nothing inside it still
				// holds them.
				AppDomain.Unload(domain);
				File.Delete(appConfigFile);
				File.Delete(dsSettingsFile);
			}
		}

		private static void RunServerHostAndReadBack()
		{
			int dsPort = (int)AppDomain.CurrentDomain.GetData("DataServicesPort");
			var dsHost = Program.Open($"http://127.0.0.1:{dsPort}/DataServices/Service/v1/Service.svc");
			string preferencesFile = Path.Combine(Path.GetTempPath(), $"ServerConfiguration-{Guid.NewGuid():N}.xml");

			var serviceGraph = new ServiceGraph();
			try
			{
				ServerHostServiceGraphTests.AttachServerHostServices(serviceGraph, preferencesFile, ServerHostServiceGraphTests.FreeLoopbackPort());
				Assert.True(serviceGraph.Connect<IApiService>().IsApiServerRunning);
				string productId = serviceGraph.Connect<IMicroscopeService>().Omp.Configuration.ProductId;

				// The tracker's loop reports once as the server starts, before its first one-minute sleep.
				var readBack = new Service();
				var stopwatch = Stopwatch.StartNew();
				SystemConfigInstrument instrument;
				DataTable definitions = null;
				// Polls for up to 20 seconds until the instrument is saved and at least three
				// event parameter definitions exist. The assertions below then show which part did
				// not arrive.
				while (((instrument = readBack.SystemMethods.GetSystemConfig().Instruments.SingleOrDefault(i => i.InstrumentID == productId)) == null
					|| (definitions = readBack.LoggingMethods.GetEventParmsDefinitions(instrument.DSID)).Rows.Count < 3) && stopwatch.Elapsed < TimeSpan.FromSeconds(20))
				{
					Thread.Sleep(100);
				}

				Assert.NotNull(instrument, "The instrument's system configuration was not saved.");
				Assert.AreEqual("Software BrimeTor TEM 1.12.0.217", string.Join(" ", instrument.Computers[0].Items.Select(i => $"{i.Type} {i.Name} {i.Version}")));
				StringAssert.Contains("<Event Name=\"InProcessParameters\">", readBack.SystemMethods.GetInstrumentEventConfig(instrument.DSID).EventsAndParametersXml);
				Assert.NotNull(DSInstance.SessionHandle);
				var ids = definitions.Rows.Cast<DataRow>().Select(r => (long)r["EventPropertyTypeID"]).ToList();
				var latest = readBack.LoggingMethods.GetEventParmsLatest(ids).Tables[0].Rows.Cast<DataRow>().Select(r => $"{r["EventPropertyTypeName"]}={r["Value"]}");
				// All three health counters are zero because the new server has run no script and
				// processed no command.
				CollectionAssert.AreEquivalent(new[] { "NumberOfExecutedScripts=0", "NumberOfProcessedCommands=0", "NumberOfFailedCommands=0" }, latest);
			}
			finally
			{
				serviceGraph.StopAllServices();
				dsHost.Close();
				File.Delete(preferencesFile);
			}
		}
	}
}
