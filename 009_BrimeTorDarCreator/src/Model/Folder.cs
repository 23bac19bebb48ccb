/*
 * Names the folders, relative to the output's root, under which the collection steps file what
 * they gather: one group per product line plus a shared Windows environment folder. Steps pass
 * these values as the destination folder when they add virtual files or file paths to their
 * result.
 */
namespace BrimeTor.DarCreator.Model
{
	public static class Folder
	{
		// SEM folders
		public static string SemLogsClient { get; } = @"BrimeTorSEM\LogsClient";

		public static string SemLogsInstall { get; } = @"BrimeTorSEM\LogsInstall";

		public static string SemLogsServer { get; } = @"BrimeTorSEM\LogsServer";

		public static string SemLogsTests { get; } = @"BrimeTorSEM\LogsTests";

		public static string SemCrashDumps { get; } = @"BrimeTorSEM\CrashDumps";

		public static string SemEnvironmentServer { get; } = @"BrimeTorSEM\EnvironmentServer";

		public static string SemEnvironmentPython { get; } = @"BrimeTorSEM\EnvironmentPython";

		// XTLib folders
		public static string XTLibLogsClient { get; } = @"XTLib4\LogsClient";

		public static string XTLibLogsInstall { get; } = @"XTLib4\LogsInstall";

		public static string XTLibLogsServer { get; } = @"XTLib4\LogsServer";

		public static string XTLibLogsTests { get; } = @"XTLib4\LogsTests";

		public static string XTLibCrashDumps { get; } = @"XTLib4\CrashDumps";

		public static string XTLibEnvironmentServer { get; } = @"XTLib4\EnvironmentServer";


		// TEM folders
		public static string TemLogsClient { get; } = @"BrimeTorTEM\LogsClient";

		public static string TemLogsInstall { get; } = @"BrimeTorTEM\LogsInstall";

		public static string TemLogsServer { get; } = @"BrimeTorTEM\LogsServer";

		/// <summary>
		/// Built from TemLogsServer, so the OMP logs sit one level below the TEM server logs, as
		/// BrimeTorTEM\LogsServer\OMP; changing TemLogsServer moves this folder too.
		/// </summary>
		public static string TemLogsOmp { get; } = TemLogsServer + @"\OMP";

		public static string TemLogsTests { get; } = @"BrimeTorTEM\LogsTests";

		public static string TemDiagnosticData { get; } = @"BrimeTorTEM\DiagnosticData";

		public static string TemCrashDumps { get; } = @"BrimeTorTEM\CrashDumps";

		public static string TemEnvironmentServer { get; } = @"BrimeTorTEM\EnvironmentServer";

		public static string TemEnvironmentPython { get; } = @"BrimeTorTEM\EnvironmentPython";

		/// <summary>
		/// Carries no product prefix, so the Windows environment, network, installed-software and
		/// event-log steps all write into one shared top-level folder.
		/// </summary>
		public static string EnvironmentWindows { get; } = "EnvironmentWindows";
	}
}
