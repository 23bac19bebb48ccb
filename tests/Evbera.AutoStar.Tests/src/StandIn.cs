using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using Evbera.StandInServiceHost;
using NUnit.Framework;

namespace Evbera.AutoStar.Tests
{
	/// <summary>
	/// The stand-in services on free loopback ports, and waiting for events that arrive on the
	/// channel's event thread.
	/// </summary>
	internal static class StandIn
	{
		public static StandInServices Start() => StandInServices.Start(new StandInOptions
		{
			SmartAlignmentsPort = 0,
			OpticsAutomationPort = 0,
			CorrectorPort = 0,
			CalibrationsPort = -1,
			StepDuration = TimeSpan.FromMilliseconds(5)
		});

		public static string EndPoint(Sky.Rpc.ServiceHost host) => "127.0.0.1:" + host.Port;

		public static void WaitFor<T>(ConcurrentQueue<T> events, Func<ConcurrentQueue<T>, bool> done)
		{
			var watch = Stopwatch.StartNew();
			while (!done(events) && watch.Elapsed < TimeSpan.FromSeconds(5))
			{
				Thread.Sleep(10);
			}
			Assert.That(done(events), Is.True, "the expected events did not arrive");
		}
	}
}
