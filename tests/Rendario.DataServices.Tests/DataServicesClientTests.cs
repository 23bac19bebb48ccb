/*
 * Checks the Data Services client against an in-memory host opened once for the fixture by
 * Program.Open and closed after all tests. One test saves an instrument configuration, an event
 * with one integer parameter and a system configuration through DSInstance.Service and reads each
 * back; the others check how a service fault and an unreachable host surface. The fixture-wide
 * 30-second timeout ends any call that hangs.
 */
namespace Rendario.DataServices.Tests
{
    using System.Collections.Generic;
    using System.Net.Sockets;
    using System.ServiceModel;
    using NUnit.Framework;
    using Rendario.DataServices;
    using Rendario.DataServices.StandIn;
    using Rendario.DataServices.Types;

    /// <summary>
    /// The Data Services client (DSAL) against the in-memory Data Services stand-in on loopback TCP, with
    /// the client settings of Rendario.DataServices.dll.config (127.0.0.1, tcp).
    /// </summary>
    [TestFixture]
    [Timeout(30000)]
    public class DataServicesClientTests
    {
        /// <summary>
        /// One host serves every test, so data saved in one test stays in it for the later ones.
        /// </summary>
        private ServiceHost host;

        [OneTimeSetUp]
        public void StartStandIn()
        {
            host = Program.Open(Program.DefaultAddress);
        }

        [OneTimeTearDown]
        public void StopStandIn()
        {
            host.Close();
        }

        [Test]
        public void SessionEventAndSystemConfig_SavedThroughDSInstance_AreReadBack()
        {
            var service = DSInstance.Service;
            service.TestMethods.TestConnection(true);
            DSInstance.BeginSession();
            // The returned InstrumentID ties the later event and system configuration to the same
            // instrument.
            var instrumentId = service.SystemMethods.SaveInstrumentConfigWithResult("<Config><Instrument InstrumentClass=\"TEM\" InstrumentModel=\"Talos\" InstrumentID=\"D1234\"/></Config>").InstrumentID;
            var healthEvent = new InstrumentEvent { Name = "InProcessParameters" };
            healthEvent.Parameters.Add(new InstrumentParameterInt("NumberOfExecutedScripts", 3));
            service.LoggingMethods.SaveEvent(healthEvent, instrumentId);
            var saved = service.SystemMethods.SaveSystemConfig("<SystemConfiguration><Instrument InstrumentID=\"D1234\"><Computer NetworkName=\"tem-pc\"><Item Type=\"Software\" Name=\"BrimeTor TEM\" Version=\"1.12.0.217\"/></Computer></Instrument></SystemConfiguration>");

            Assert.That(DSInstance.SessionHandle, Is.Not.Null);
            Assert.That(saved.InstrumentID, Is.EqualTo(instrumentId));
            var definitions = service.LoggingMethods.GetEventParmsDefinitions(instrumentId);
            // The first definition row gives the property type ID used to fetch the latest value;
            // with one parameter saved that is NumberOfExecutedScripts with value 3.
            var latest = service.LoggingMethods.GetEventParmsLatest(new List<long> { (long)definitions.Rows[0]["EventPropertyTypeID"] }).Tables[0].Rows[0];
            Assert.That(latest["EventPropertyTypeName"] + "=" + latest["Value"], Is.EqualTo("NumberOfExecutedScripts=3"));
            var item = service.SystemMethods.GetSystemConfig().Instruments[0].Computers[0].Items[0];
            Assert.That(item.Type + " " + item.Name + " " + item.Version, Is.EqualTo("Software BrimeTor TEM 1.12.0.217"));
        }

        [Test]
        public void ServiceFault_IsRaisedAsTheDSExceptionItCarries()
        {
            // Id 999 has no stored event configuration, so the service fault comes back as
            // DSDataNotFoundException.
            var service = new Service();

            Assert.Throws<DSDataNotFoundException>(() => service.SystemMethods.GetInstrumentEventConfig(new DSID(999)));
        }

        [Test]
        public void WrongServerAddress_FailsWithTheSocketError()
        {
            // Names under .invalid never resolve, so the call fails with the socket error before
            // any service call is made.
            Assert.Throws<SocketException>(() => new Service("nosuchhost.invalid", ServiceBindingType.Tcp).TestMethods.TestConnection(true));
        }
    }
}
