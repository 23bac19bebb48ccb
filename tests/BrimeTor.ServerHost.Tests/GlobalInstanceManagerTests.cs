/*
 * Checks that a GlobalInstanceManager holding the main-instance lock receives show-control-panel
 * and stop requests sent by another manager. It also checks that a second manager cannot take the
 * lock while the first holds it. SetUp creates and locks each test's main instance, and TearDown
 * releases it through CleanUp.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BrimeTor.ServerHost.Utilities;
using NUnit.Framework;

namespace BrimeTor.ServerHost.Tests
{
	/// <summary>
	/// Two managers in one process stand for two server host processes; the lock is held per thread, so the second
	/// one runs on another thread.
	/// </summary>
	[TestFixture]
	public class GlobalInstanceManagerTests
	{
		private GlobalInstanceManager mainInstance;

		[SetUp]
		public void SetUp()
		{
			mainInstance = new GlobalInstanceManager();
			Assert.That(mainInstance.AcquireMainInstanceLock(), Is.True);
		}

		[TearDown]
		public void TearDown()
		{
			mainInstance.CleanUp();
		}

		[Test]
		public void SecondInstanceSeesTheLockAndItsShowRequestReachesTheMainInstance()
		{
			var showRequested = new ManualResetEventSlim();
			mainInstance.ShowControlPanelRequested += (sender, e) => showRequested.Set();

			// Result blocks until the second manager has tried the lock, sent its request and
			// cleaned up, so the request is sent before the wait below begins.
			bool secondAcquired = Task.Run(() =>
			{
				var secondInstance = new GlobalInstanceManager();
				bool acquired = secondInstance.AcquireMainInstanceLock();
				secondInstance.RequestMainInstanceToShowControlPanel();
				secondInstance.CleanUp();
				return acquired;
			}).Result;

			Assert.That(secondAcquired, Is.False);
			// The handler can run after the request call has returned, so the test waits up to
			// five seconds for the event.
			Assert.That(showRequested.Wait(TimeSpan.FromSeconds(5)), Is.True);
		}

		[Test]
		public void StopRequestOfAnotherInstanceReachesTheMainInstance()
		{
			var exitRequested = new ManualResetEventSlim();
			mainInstance.ApplicationExitRequested += (sender, e) => exitRequested.Set();

			Task.Run(() =>
			{
				var stoppingInstance = new GlobalInstanceManager();
				// This manager never tries to take the lock, yet its stop request still reaches
				// the lock holder.
				stoppingInstance.RequestAllInstancesToStop();
				stoppingInstance.CleanUp();
			}).Wait();

			Assert.That(exitRequested.Wait(TimeSpan.FromSeconds(5)), Is.True);
		}
	}
}
