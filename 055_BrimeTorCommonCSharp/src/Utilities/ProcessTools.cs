/*
 * Helpers to start processes, wait for one to end, and hand a restart of the current process to a
 * separate helper executable, which gets this process ID and the path to launch.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace BrimeTor.Common.CSharp.Utilities
{
	public static class ProcessTools
	{
		public static int ProcessId
		{
			get { return Process.GetCurrentProcess().Id; }
		}

		public static bool WaitForProcessExit(int processID, int timeoutInSeconds = 10)
		{
			int waitInterval = 500;
			// Polls every 500 ms, so the default 10 seconds gives 20 checks; GetProcessById
			// throwing ArgumentException means the process is gone.
			int iterationCount = (timeoutInSeconds * 1000) / waitInterval;
			for (int i = 0; i < iterationCount; i++)
			{
				try
				{
					Process.GetProcessById(processID).Dispose();
					Thread.Sleep(waitInterval);
				}
				catch (ArgumentException)
				{
					// it means that the process is not running anymore
					return true;
				}
			}

			// The process was still running after the last check.
			return false;
		}


		public static void Execute(string pathExecutable, string arguments = null)
		{
			Process newProcess = new Process()
			{
				StartInfo = new ProcessStartInfo()
				{
					FileName = pathExecutable,
					Arguments = arguments,
					UseShellExecute = false
				}
			};
			newProcess.Start();
		}


		/// <summary>
		/// Starts the new executable only once the old process has exited; a timeout or any
		/// exception yields false.
		/// </summary>
		public static bool RestartOtherProcess(int oldProcessID, string newProcessExecuteblePath)
		{
			try
			{
				bool exited = ProcessTools.WaitForProcessExit(oldProcessID);
				if (exited)
				{
					ProcessTools.Execute(newProcessExecuteblePath);
					return true;
				}
			}
			catch
			{
			}

			return false;
		}
		

		public static void ScheduleThisProcessRestart(string installDirectory, string executableName)
		{
			int pid = Process.GetCurrentProcess().Id;
			string updateProcessExecutablePath = Path.Combine(installDirectory, executableName);
			string restartProcessExecPath = Path.Combine(installDirectory, "BrimeTor.DarCreator.exe");
			// Without the helper executable no restart is scheduled, and the method returns
			// silently.
			if (!File.Exists(restartProcessExecPath))
			{
				return; // darcreator not available, can't schedule restart
			}

			string updateProcessArguments = $"-Restart -OldProcessID {pid} -Path \"{updateProcessExecutablePath}\"";
			ProcessTools.Execute(restartProcessExecPath, updateProcessArguments);
		}
	}
}
