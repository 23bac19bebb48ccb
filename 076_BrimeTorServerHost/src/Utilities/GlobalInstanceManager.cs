using System;
using System.Threading;

namespace BrimeTor.ServerHost.Utilities
{
	/// <summary>
	/// Cross-process coordination of server host instances through named kernel objects: the main instance lock, the
	/// stop and show-control-panel requests sent to the main instance, and the signal that it is fully started.
	/// </summary>
	public class GlobalInstanceManager
	{
		private const string MainInstanceLockName = @"Global\BrimeTor.ServerHost.MainInstance";
		private const string ExitRequestName = @"Global\BrimeTor.ServerHost.ExitRequest";
		private const string ShowControlPanelRequestName = @"Global\BrimeTor.ServerHost.ShowControlPanelRequest";
		private const string FullyStartedSignalName = @"Global\BrimeTor.ServerHost.FullyStarted";

		private readonly Mutex mainInstanceLock = new Mutex(false, MainInstanceLockName);
		private readonly EventWaitHandle exitRequest = new EventWaitHandle(false, EventResetMode.AutoReset, ExitRequestName);
		private readonly EventWaitHandle showControlPanelRequest = new EventWaitHandle(false, EventResetMode.AutoReset, ShowControlPanelRequestName);
		private readonly EventWaitHandle fullyStartedSignal = new EventWaitHandle(false, EventResetMode.ManualReset, FullyStartedSignalName);
		private RegisteredWaitHandle exitRequestWait;
		private RegisteredWaitHandle showControlPanelRequestWait;
		private bool isMainInstance;

		public GlobalInstanceManager()
		{
			Instance = this;
		}

		/// <summary>
		/// The manager created last in this process.
		/// </summary>
		public static GlobalInstanceManager Instance { get; private set; }

		/// <summary>
		/// Raised on a thread-pool thread in the main instance.
		/// </summary>
		public event EventHandler ApplicationExitRequested;

		public event EventHandler ShowControlPanelRequested;

		/// <summary>
		/// Takes the lock without waiting; false when another instance holds it. A lock left by an instance that
		/// ended without releasing it is taken over. The holder then receives the requests of other processes.
		/// </summary>
		public bool AcquireMainInstanceLock()
		{
			try
			{
				isMainInstance = mainInstanceLock.WaitOne(0);
			}
			catch (AbandonedMutexException)
			{
				isMainInstance = true;
			}

			if (isMainInstance)
			{
				exitRequestWait = ThreadPool.RegisterWaitForSingleObject(exitRequest, (state, timedOut) => ApplicationExitRequested?.Invoke(this, EventArgs.Empty), null, Timeout.Infinite, false);
				showControlPanelRequestWait = ThreadPool.RegisterWaitForSingleObject(showControlPanelRequest, (state, timedOut) => ShowControlPanelRequested?.Invoke(this, EventArgs.Empty), null, Timeout.Infinite, false);
			}

			return isMainInstance;
		}

		public void RequestAllInstancesToStop()
		{
			exitRequest.Set();
		}

		public void RequestMainInstanceToShowControlPanel()
		{
			showControlPanelRequest.Set();
		}

		/// <summary>
		/// Stays set until this process ends, for whoever waits for the host to be fully started.
		/// </summary>
		public void SignalApplicationIsFullyStarted()
		{
			fullyStartedSignal.Set();
		}

		/// <summary>
		/// Stops receiving requests and releases the lock; must run on the thread that acquired it. The waits are
		/// over before the handles close, so no request meant for a later instance is taken here.
		/// </summary>
		public void CleanUp()
		{
			if (isMainInstance)
			{
				using (var exitRequestWaitEnded = new ManualResetEvent(false))
				using (var showControlPanelRequestWaitEnded = new ManualResetEvent(false))
				{
					exitRequestWait.Unregister(exitRequestWaitEnded);
					showControlPanelRequestWait.Unregister(showControlPanelRequestWaitEnded);
					exitRequestWaitEnded.WaitOne();
					showControlPanelRequestWaitEnded.WaitOne();
				}

				mainInstanceLock.ReleaseMutex();
				isMainInstance = false;
			}

			mainInstanceLock.Dispose();
			exitRequest.Dispose();
			showControlPanelRequest.Dispose();
			fullyStartedSignal.Dispose();
		}
	}
}
