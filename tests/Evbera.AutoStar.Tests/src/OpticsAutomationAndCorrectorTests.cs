using Evbera.AutoStar.Common.Exceptions;
using Evbera.StandInServiceHost;
using NUnit.Framework;
using Sky.Rpc;

namespace Evbera.AutoStar.Tests
{
	/// <summary>
	/// OptiStem's and the corrector's tunings run, with their results, through 020's CorrectAberrations
	/// and corrector tuning tests in tests/BrimeTor.Upc.Implementation.Tests; task events and Execute
	/// errors take 004's ClientTask, tested in SmartAlignmentsTests.
	/// </summary>
	[TestFixture]
	public class OpticsAutomationAndCorrectorTests
	{
		[Test]
		public void ATuningThatHasNotRunRefusesItsResultAsTaskResultNotAvailable()
		{
			using (StandInServices services = StandIn.Start())
			using (var factory = new OptiStemFactory(ChannelFactory.CreateAndConnectChannel(StandIn.EndPoint(services.OpticsAutomation))))
			{
				var secondOrder = factory.GetOptiStem().CreateTuneSecondOrderAberrations();

				Assert.Throws<TaskResultNotAvailableException>(() => secondOrder.GetResult());
			}
		}
	}
}
