using Evbera.AutoStar.Common.Types;
using Evbera.StandInServiceHost;
using NUnit.Framework;
using Sky.Rpc;

namespace Evbera.AutoStar.Tests
{
	[TestFixture]
	public class OpticsAutomationAndCorrectorTests
	{
		StandInServices services;

		[SetUp]
		public void SetUp() => services = StandIn.Start();

		[TearDown]
		public void TearDown() => services.Dispose();

		[Test]
		public void OptiStemTunesFirstAndSecondOrderAberrations()
		{
			using (var factory = new OptiStemFactory(ChannelFactory.CreateAndConnectChannel(StandIn.EndPoint(services.OpticsAutomation))))
			{
				IOptiStem optiStem = factory.GetOptiStem();
				var firstOrder = optiStem.CreateTuneFirstOrderAberrations();
				var firstSettings = firstOrder.GetDefaultSettings();
				firstSettings.DwellTime = 2e-6;
				firstOrder.SetSettings(firstSettings);
				firstOrder.Task().Execute();
				var secondOrder = optiStem.CreateTuneSecondOrderAberrations();
				secondOrder.SetSettings(new TuneSecondOrderAberrations.Settings { DwellTime = 3e-6 });
				secondOrder.Task().Execute();

				Assert.That(firstOrder.GetResult().Quality, Is.EqualTo(ResultQuality.Final));
				Assert.That(firstOrder.GetResult().Message, Does.Contain("2E-06"));
				Assert.That(secondOrder.GetResult().Message, Does.Contain("3E-06"));
				Assert.That(secondOrder.IsCalibratedAndTrained(), Is.True);
			}
		}

		[Test]
		public void CorrectorTuningTunesImageAndProbeCorrector()
		{
			using (var factory = new CorrectorFactory(ChannelFactory.CreateAndConnectChannel(StandIn.EndPoint(services.Corrector))))
			{
				ICorrectorTuning correctorTuning = factory.GetCorrectorTuning();
				var image = correctorTuning.CreateTuneImageCorrector();
				image.SetSettings(new TuneImageCorrector_Unpublished.Settings { PctfGMaxInverse = 1e-10, PctfTargetPhaseSign = TuneImageCorrector_Unpublished.PctfTargetPhaseSignType.Negative });
				image.Task().Execute();
				var probe = correctorTuning.CreateTuneProbeCorrector();
				probe.SetSettings(new TuneProbeCorrector_Unpublished.Settings { ProbeSemiApertureAngle = 0.02, ProbeCurrent = 0 });
				probe.Task().Execute();

				Assert.That(image.GetResult().Message, Does.Contain("Negative"));
				Assert.That(probe.GetResult().ProbeOptimumD50, Is.EqualTo(1e-10).Within(1e-20));
				Assert.That(probe.GetResult().ProbeTotalD50, Is.EqualTo(probe.GetResult().ProbeOptimumD50));
			}
		}
	}
}
