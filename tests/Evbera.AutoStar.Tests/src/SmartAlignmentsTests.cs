/*
 * Drives the smart alignments client against services started per test by StandIn.Start, with a
 * SmartAlignmentsFactory connected straight to the service's loopback port. Tests create a
 * center-beam object, give it settings, run or abort its task, and check results, task states and
 * events, which exception types errors arrive as, proxy lifetime, calls on a closed channel, and
 * finding the service through discovery files. Progress and state events come in on another
 * thread, so they are gathered in concurrent queues and awaited with StandIn.WaitFor.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Evbera.AutoStar.CenterBeam;
using Evbera.AutoStar.Common.Exceptions;
using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.Common.Types;
using Evbera.ServiceDiscovery;
using Evbera.StandInServiceHost;
using NUnit.Framework;
using Sky.Exceptions.Infrastructure;
using Sky.Rpc;

namespace Evbera.AutoStar.Tests
{
	[TestFixture]
	public class SmartAlignmentsTests
	{
		/// <summary>
		/// Started fresh in SetUp; TearDown disposes the factory before the services.
		/// </summary>
		StandInServices services;
		SmartAlignmentsFactory factory;

		[SetUp]
		public void SetUp()
		{
			services = StandIn.Start();
			factory = new SmartAlignmentsFactory(ChannelFactory.CreateAndConnectChannel(StandIn.EndPoint(services.SmartAlignments)));
		}

		[TearDown]
		public void TearDown()
		{
			factory.Dispose();
			services.Dispose();
		}

		/// <summary>
		/// The target is fixed; iterations and allowed distance pick the outcome: 4 with 1e-7
		/// succeeds, 2000 with 0 runs long enough to abort, 2 with 1e-9 fails.
		/// </summary>
		static Settings Settings(int iterations, double allowedDistance) => new Settings
		{
			TargetPosition = new Coordinate { X = 1e-7, Y = 0 },
			MaximumNumberOfIterations = iterations,
			MaximumAllowedDistance = allowedDistance
		};

		[Test]
		public void CenterBeamRunsAndReportsProgressStateAndResult()
		{
			ICenterBeam centerBeam = factory.GetDirectAlignments().CreateCenterBeam();
			centerBeam.SetSettings(Settings(4, 1e-7));
			ITask task = centerBeam.Task();
			var progress = new ConcurrentQueue<double>();
			var states = new ConcurrentQueue<TaskState>();
			task.SubscribeProgress += (sender, value) => progress.Enqueue(value);
			task.SubscribeStateChange += (sender, state) => states.Enqueue(state);

			// Execute blocks until the task ends, but the events may still be on their way, hence
			// the waits below.
			task.Execute();

			Result result = centerBeam.GetResult();
			Assert.That(result.Quality, Is.EqualTo(ResultQuality.Final));
			Assert.That(task.GetState(), Is.EqualTo(TaskState.Succeeded));
			// One progress event per iteration, four in all, the last reporting 1.0.
			StandIn.WaitFor(progress, p => p.Count == 4);
			Assert.That(progress.Last(), Is.EqualTo(1.0));
			StandIn.WaitFor(states, s => s.Contains(TaskState.Succeeded));
			Assert.That(states, Is.EqualTo(new[] { TaskState.Running, TaskState.Succeeded }));
		}

		[Test]
		public void AbortingARunningTaskEndsExecuteWithTaskAbortedException()
		{
			ICenterBeam centerBeam = factory.GetDirectAlignments().CreateCenterBeam();
			centerBeam.SetSettings(Settings(2000, 0));
			ITask task = centerBeam.Task();
			// Execute runs on a pool thread so this thread is free to abort; WaitHasStarted makes
			// the abort reach a running task.
			Task execute = Task.Run(() => task.Execute());
			task.WaitHasStarted();

			task.Abort();

			// Wait wraps the task's exception in AggregateException, so the abort exception is its
			// inner one.
			var exception = Assert.Throws<AggregateException>(() => execute.Wait(TimeSpan.FromSeconds(5)));
			Assert.That(exception.InnerException, Is.TypeOf<TaskAbortedException>());
			Assert.That(task.WaitInactive(), Is.EqualTo(TaskState.Aborted));
		}

		[Test]
		public void ServiceErrorsComeBackAsTheirDeclaredTypes()
		{
			ICenterBeam centerBeam = factory.GetDirectAlignments().CreateCenterBeam();
			centerBeam.SetSettings(Settings(2, 1e-9));
			ITask task = centerBeam.Task();

			// 2 iterations cannot reach 1e-9, so the run fails, the result stays Undefined, Resume
			// on the failed task is refused, and CreateFindBeam comes back as a CustomException.
			Assert.Throws<TaskFailedException>(() => task.Execute());
			Assert.That(centerBeam.GetResult().Quality, Is.EqualTo(ResultQuality.Undefined));
			Assert.Throws<TaskInvalidStateException>(() => task.Resume());
			Assert.Throws<Sky.Exceptions.CustomException>(() => factory.GetDirectAlignments().CreateFindBeam());
		}

		[Test]
		public void DestroyingOneProxyOfATaskLeavesTheOtherProxyOfItWorking()
		{
			ICenterBeam centerBeam = factory.GetDirectAlignments().CreateCenterBeam();
			ITask task = centerBeam.Task();
			// A second proxy of the same task, destroyed and dropped on a thread of its own.
			var destroying = new Thread(() => ((IClientObject)centerBeam.Task()).Destroy());
			destroying.Start();
			destroying.Join();

			// Collecting and running finalizers after the second proxy is dropped lets any release
			// tied to it happen before the first proxy is used.
			GC.Collect();
			GC.WaitForPendingFinalizers();

			Assert.That(task.GetState(), Is.EqualTo(TaskState.Idle));
		}

		[Test]
		public void ACallOnAClosedChannelFailsWithInfrastructureException()
		{
			ICenterBeam centerBeam = factory.GetDirectAlignments().CreateCenterBeam();

			// Disposing the factory closes the channel the centerBeam proxy still holds.
			factory.Dispose();

			Assert.Throws<InfrastructureException>(() => centerBeam.GetDefaultSettings());
		}

		[Test]
		public void TheFactoryFindsTheServiceThroughServiceDiscovery()
		{
			// A unique root under the temp directory keeps these discovery files apart from other
			// runs.
			string root = Path.Combine(Path.GetTempPath(), "EvberaServiceDiscoveryTest" + Guid.NewGuid().ToString("N"));
			Environment.SetEnvironmentVariable(FileBasedServiceDiscovery.RootVariable, root);
			try
			{
				// Only smart alignments gets port 0, which picks a free port, and its discovery
				// file goes under root; the factory made without a channel finds the service
				// there.
				using (StandInServices discovered = StandInServices.Start(new StandInOptions
				{
					SmartAlignmentsPort = 0, OpticsAutomationPort = -1, CorrectorPort = -1, CalibrationsPort = -1, WriteDiscoveryFiles = true
				}))
				using (var discoveringFactory = new SmartAlignmentsFactory())
				{
					// 10 is the default maximum iteration count the service returns.
					Assert.That(discoveringFactory.GetDirectAlignments().CreateCenterBeam().GetDefaultSettings().MaximumNumberOfIterations, Is.EqualTo(10));
				}
			}
			finally
			{
				// Clearing the variable and deleting root run even if an assertion fails, so later
				// tests see the environment as before.
				Environment.SetEnvironmentVariable(FileBasedServiceDiscovery.RootVariable, null);
				Directory.Delete(root, true);
			}
		}
	}
}
