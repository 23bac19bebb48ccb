/*
 * Exports the Windows Application event log, with all events and their messages, to
 * ApplicationEventLog.evtx in the settings' temporary directory, then adds that file under the
 * Windows environment folder.
 */
using System.Globalization;
using System.IO;
using BrimeTor.DarCreator.Model;
using BrimeTor.DarCreator.Tools;
using System.Diagnostics;
using System.Management;
using System.Diagnostics.Eventing.Reader;


namespace BrimeTor.DarCreator.Steps
{
	/// <summary>
	/// Collects the event logs of the Windows environment.
	/// </summary>
	public class WindowsEventLogsStep : StepBase
	{
		public override string ProgressDescription
		{
			get
			{
				return "Collecting event logs...";
			}
		}

		public override int EstimateDuration()
		{
			return 500;
		}

		public override IStepResult Body(IStepInput input)
		{
			var result = new StepResultBuilder(this);

			// Requires AllowTemporaryDirectory to be true; otherwise TemporaryDirectory is null
			// and Path.Combine throws ArgumentNullException.
			string path = Path.Combine(input.Settings.TemporaryDirectory, "ApplicationEventLog.evtx");
			try
			{
				EventLogSession session = new EventLogSession();
				session.ExportLogAndMessages("Application", PathType.LogName, "*", path, false, CultureInfo.InvariantCulture);
			}
			catch (EventLogException e)
			{
				string msg = string.Format("An error occurred when executing {0}. {1}: {2}", this.GetType().Name, e.GetType().Name, e.Message);
				Trace.WriteLine(msg);
			}

			// The path is added even when the export threw and was only traced; exception types
			// other than EventLogException propagate out of Body.
			result.AddFilePath(path, Folder.EnvironmentWindows);

			return result;
		}
	}
}
