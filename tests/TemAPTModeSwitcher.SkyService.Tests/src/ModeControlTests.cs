using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using Evbera.StandInServiceHost;
using NUnit.Framework;
using Sky.Rpc;

namespace TemAPTModeSwitcher.SkyService.Tests
{
	[TestFixture]
	public class ModeControlTests
	{
		StandInServices services;
		IChannel channel;

		[SetUp]
		public void SetUp()
		{
			services = StandInServices.Start(new StandInOptions
			{
				SmartAlignmentsPort = -1, OpticsAutomationPort = -1, CorrectorPort = -1, CalibrationsPort = -1, TemAptModeSwitcherPort = 0
			});
			// The address uses the port the host reports, not a fixed one.
			channel = ChannelFactory.CreateAndConnectChannel("127.0.0.1:" + services.TemAptModeSwitcher.Port);
		}

		[TearDown]
		public void TearDown()
		{
			channel.Disconnect();
			services.Dispose();
		}

		[Test]
		public void SwitchModeSwitchesAndReportsTheNewMode()
		{
			IModeControl modeControl = ClientTemAPTModeSwitcherFactory.CreateTemAPTModeSwitcher(channel).GetModeControl();
			var changes = new ConcurrentQueue<TAMSMode>();
			// A concurrent queue is used because the handler may run on another thread.
			modeControl.ActiveModeChanged += (sender, mode) => changes.Enqueue(mode);

			Assert.That(modeControl.SwitchMode(TAMSMode.LoadableItemExchange), Is.EqualTo(TAMSResult.Ok));
			Assert.That(modeControl.SwitchMode(TAMSMode.APT), Is.EqualTo(TAMSResult.Ok));

			Assert.That(modeControl.GetActiveMode(), Is.EqualTo(TAMSMode.APT));
			var watch = Stopwatch.StartNew();
			// Events can arrive after SwitchMode returns, so this waits up to five seconds for
			// both.
			while (changes.Count < 2 && watch.Elapsed < TimeSpan.FromSeconds(5))
			{
				Thread.Sleep(10);
			}
			// If the wait timed out, fewer than two entries are here and the assertion fails.
			Assert.That(changes, Is.EqualTo(new[] { TAMSMode.LoadableItemExchange, TAMSMode.APT }));
		}
	}
}
