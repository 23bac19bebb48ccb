using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;

namespace BrimeTor.Common.CSharp.CrashHandler
{
	/// <summary>
	/// Reports problems of the process: each one is traced, and fatal ones (or all, when installed as
	/// AlwaysStoreCrashDetails) are stored as a crash details file in the temporary directory.
	/// </summary>
	public static class CrashHandler
	{
		private static CrashHandlerType? installedType;

		private static string CrashDetailsDirectory => Path.Combine(Path.GetTempPath(), "BrimeTorCrashDetails");

		/// <summary>
		/// Reports unhandled exceptions of the process and unobserved task exceptions; a second call only changes the type.
		/// </summary>
		public static void Install(CrashHandlerType crashHandlerType)
		{
			if (installedType == null)
			{
				AppDomain.CurrentDomain.UnhandledException += (sender, e) => ReportProblem(e.ExceptionObject as Exception, e.IsTerminating);
				TaskScheduler.UnobservedTaskException += (sender, e) => ReportProblem(e.Exception, false);
			}

			installedType = crashHandlerType;
		}

		public static void ReportProblem(Exception exception, bool isFatal)
		{
			string details = $"{DateTime.Now:O} {Process.GetCurrentProcess().ProcessName} ({installedType}): " +
			                 $"{(isFatal ? "fatal" : "non-fatal")} problem{Environment.NewLine}{exception}";
			Trace.WriteLine(details);

			if (!isFatal && installedType != CrashHandlerType.AlwaysStoreCrashDetails)
			{
				return;
			}

			Directory.CreateDirectory(CrashDetailsDirectory);
			string path = Path.Combine(CrashDetailsDirectory, $"{Process.GetCurrentProcess().ProcessName}_{DateTime.Now:yyyyMMdd_HHmmss_fff}.txt");
			File.WriteAllText(path, details);
		}
	}
}
