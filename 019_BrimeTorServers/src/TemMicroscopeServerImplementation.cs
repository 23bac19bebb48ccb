/*
 * Wraps every incoming server call with a check that the TEM server is running and a check that
 * the license is valid, turns certain failures into ApplicationServerException, and counts
 * processed and failed calls. Starting builds the dependency tree and starts a repeating timer
 * that asks the microscope service to synchronize TEM server state. It also starts a background
 * thread that, while the TEM server runs, sends a health snapshot once a minute to the data
 * services tracker. Stopping halts the timer, flags the thread to exit and interrupts it, then
 * waits for it to finish. The services must be assigned, for example through InjectServices,
 * before start.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading;
using System.Timers;
using BrimeTor.ComUtilities.Extensions;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.Implementation.Services;
using BrimeTor.Servers.TemMicroscope.Engines.Licensing;
using BrimeTor.Servers.TemMicroscope.Engines.Services;
using BrimeTor.Servers.TemMicroscope.Engines.Services.DataServices;

namespace BrimeTor.Servers
{
	public abstract class TemMicroscopeServerImplementation : TemMicroscope.ApplicationServerBase
	{
		#region Fields

		private ILicensingService licensingService;
		private TemMicroscope.IMicroscopeService microscopeService;
		private IDataServicesTrackerService dataServicesTrackerService;
		private IClientSessionService clientSessionService;
		private IConfigurationService configurationService;

		private Thread dataServicesThread;
		/// <summary>
		/// Set by StopImplementation before the interrupt; the loop reads it only after its sleep
		/// is interrupted.
		/// </summary>
		private bool shouldDataServicesThreadExit;

		private readonly TimeSpan dataServicesInterval = TimeSpan.FromMinutes( 1d );

		/// <summary>
		/// Written on calling threads and read by the background loop when it builds health data.
		/// </summary>
		private volatile int processedCommands;

		private volatile int failedCommands;

		private readonly System.Timers.Timer synchronizeTimer;
		#endregion

		protected TemMicroscopeServerImplementation()
		{
			// AutoReset keeps the timer firing each interval until it is stopped; the interval is
			// assigned in StartImplementation.
			this.synchronizeTimer = new System.Timers.Timer { AutoReset = true };
			this.synchronizeTimer.Elapsed += this.SynchronizeTimer_Elapsed;
		}

		/// <summary>
		/// Used only for unit testing, to inject microscope services manually instead of using Mef.
		/// </summary>
		public void InjectServices(
			ILicensingService licensingService,
			TemMicroscope.IMicroscopeService microscopeService,
			IClientSessionService clientSessionService,
			IDataServicesTrackerService dataServicesTrackerService,
			IConfigurationService configurationService)
		{
			this.licensingService = licensingService;
			this.microscopeService = microscopeService;
			this.clientSessionService = clientSessionService;
			this.dataServicesTrackerService = dataServicesTrackerService;
			this.configurationService = configurationService;

			Context.InjectServices( licensingService, microscopeService, configurationService );
		}

		protected override void StartImplementation()
		{
			Context.InitializeDependencyTree();

			// Initialize and start sync timer
			this.synchronizeTimer.Interval = this.configurationService.TemServerStateSyncPeriod.TotalMilliseconds;
			// The interval comes from configuration, so a 30-second sync period gives 30000 ms.
			this.synchronizeTimer.Start();

			dataServicesThread = new Thread( this.DataServicesLoop ) { IsBackground = true, Name = "BackgroundTasksThread" };
			dataServicesThread.Start();
		}

		protected override void StopImplementation()
		{
			// Stop synchronization timer
			this.synchronizeTimer.Stop();

			// Indicate that the Data Services thread should exit
			shouldDataServicesThreadExit = true;

			// The interrupt wakes the thread from its sleep of up to one minute, so Join returns
			// promptly instead of waiting out the interval.
			dataServicesThread.Interrupt();
			dataServicesThread.Join();
		}

		protected override CallResponse PerformCallImplementation( CallRequest callRequest )
		{
			// These checks sit outside the try, so a call they reject is counted as neither
			// processed nor failed.
			CheckTemServerState();
			CheckLicenseValidity();

			try
			{
				return base.PerformCallImplementation( callRequest );
			}
			catch (Exception ex)
			{
				this.failedCommands++;

				// The not-running mapping runs first, then message extraction; if neither throws,
				// the original exception is rethrown with its stack intact.
				HandleTemServerNotRunning( ex );

				HandleHResultException( ex );
				throw;
			}
			finally
			{
				// Counts every call that reached the base implementation, whether it succeeded or
				// failed.
				this.processedCommands++;
			}
		}

		private void HandleTemServerNotRunning( Exception ex )
		{
			uint hResult = ex.GetHResult();
			if (hResult == 0x80010108u
				|| hResult == 0x800706B5u)
			{
				throw new ApplicationServerException( "TEM microscope server is not running.", ex );
			}
		}

		private void HandleHResultException( Exception ex )
		{
			// Captures everything after "HRESULT", decimal digits, a colon and an optional
			// whitespace character, across line breaks. For example, "Failed HRESULT 42: Stage
			// busy" yields "Stage busy".
			var regex = new Regex( @"HRESULT \d+:[\s]?(?<hresult_text>[\s\S]*)" );

			Match match = regex.Match( ex.Message );

			if (match.Success)
			{
				string hResultMessage = match.Groups["hresult_text"].Value;

				// An empty or whitespace-only capture falls through, so the caller rethrows the
				// original exception.
				if (!string.IsNullOrWhiteSpace( hResultMessage ))
				{
					throw new ApplicationServerException( hResultMessage, ex );
				}
			}
		}

		private void CheckTemServerState()
		{
			if (!microscopeService.IsTemServerRunning)
			{
				throw new ApplicationServerException( "TEM microscope server is not running." );
			}
		}

		private void CheckLicenseValidity()
		{
			// A missing licensing service is treated the same as an invalid license.
			if (this.licensingService == null || !this.licensingService.IsPrimaryLicenseValid)
			{
				throw new ApplicationServerException( "BrimeTor TEM product is not activated properly." );
			}
		}

		private void DataServicesLoop()
		{
			while (true)
			{
				// Health data is sent only while the TEM server runs, but the sleep happens on
				// every pass.
				if (microscopeService.IsTemServerRunning)
				{
					int numberOfExecutedScripts = clientSessionService.NumberOfExecutedScripts;
					var healthMonitoringData = new HealthMonitoringData( numberOfExecutedScripts, processedCommands, failedCommands );

					dataServicesTrackerService.UpdateHealthMonitoringData( healthMonitoringData );
				}

				try
				{
					Thread.Sleep( dataServicesInterval );
				}
				catch (ThreadInterruptedException)
				{
					// An interrupt without the exit flag simply resumes the loop.
					if (shouldDataServicesThreadExit)
					{
						break;
					}
				}
			}
		}

		private void SynchronizeTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			// Elapsed is raised on a thread-pool thread, so this runs concurrently with calls and
			// with the data services loop.
			this.microscopeService.SynchronizeTemServerState();
		}
	}
}
