/*
 * Gathers a snapshot of the Windows machine into text files in the shared Windows environment
 * folder: the operating system name and version, machine name, user and administrator details,
 * environment variables, running processes and running services. Body wraps each file in its own
 * try block, so a failing query is only written to the trace and the remaining files are still
 * produced. The data comes from WMI queries, the Process and ServiceController classes, and
 * console commands run through ProcessTools.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.ServiceProcess;
using System.Text;
using BrimeTor.DarCreator.Model;
using BrimeTor.DarCreator.Tools;
using System.Management;
using System.Security.Principal;

namespace BrimeTor.DarCreator.Steps
{
	/// <summary>
	/// Collects environment information from the client.
	/// </summary>
	public class WindowsEnvironmentStep : StepBase
	{
		public override string ProgressDescription
		{
			get
			{
				return "Collecting Windows environment information...";
			}
		}

		public override int EstimateDuration()
		{
			return 250;
		}

		public override IStepResult Body(IStepInput input)
		{
			var result = new StepResultBuilder(this);

			try
			{
				result.AddVirtualFile("SystemNameAndVersion.txt", Folder.EnvironmentWindows, Encoding.UTF8.GetBytes(this.DetermineSystemNameAndVersion()));
			}
			catch (Exception e)
			{
				// The trace line names this step and the exception type, as in "An error occurred
				// when executing WindowsEnvironmentStep. ManagementException: ...", and that file
				// is left out of the result.
				string msg = string.Format("An error occurred when executing {0}. {1}: {2}", this.GetType().Name, e.GetType().Name, e.Message);
				Trace.WriteLine(msg);
			}

			try
			{
				result.AddVirtualFile("MachineName.txt", Folder.EnvironmentWindows, Encoding.UTF8.GetBytes(this.DetermineMachineName()));
			}
			catch (Exception e)
			{
				string msg = string.Format("An error occurred when executing {0}. {1}: {2}", this.GetType().Name, e.GetType().Name, e.Message);
				Trace.WriteLine(msg);
			}

			try
			{
				result.AddVirtualFile("UserInfo.txt", Folder.EnvironmentWindows, Encoding.UTF8.GetBytes(this.DetermineUserInfo()));
			}
			catch (Exception e)
			{
				string msg = string.Format("An error occurred when executing {0}. {1}: {2}", this.GetType().Name, e.GetType().Name, e.Message);
				Trace.WriteLine(msg);
			}

			try
			{
				// The environment variables are taken from the output of the 'set' command run
				// through ProcessTools, not from the Environment class.
				result.AddVirtualFile("EnvironmentVariables.txt", Folder.EnvironmentWindows, Encoding.UTF8.GetBytes(ProcessTools.CollectExternalProgramOutput("set")));
			}
			catch (Exception e)
			{
				string msg = string.Format("An error occurred when executing {0}. {1}: {2}", this.GetType().Name, e.GetType().Name, e.Message);
				Trace.WriteLine(msg);
			}

			try
			{
				result.AddVirtualFile("RunningProcesses.txt", Folder.EnvironmentWindows, Encoding.UTF8.GetBytes(this.DetermineRunningProcesses()));
			}
			catch (Exception e)
			{
				string msg = string.Format("An error occurred when executing {0}. {1}: {2}", this.GetType().Name, e.GetType().Name, e.Message);
				Trace.WriteLine(msg);
			}

			try
			{
				result.AddVirtualFile("RunningServices.txt", Folder.EnvironmentWindows, Encoding.UTF8.GetBytes(this.DetermineRunningServices()));
			}
			catch (Exception e)
			{
				string msg = string.Format("An error occurred when executing {0}. {1}: {2}", this.GetType().Name, e.GetType().Name, e.Message);
				Trace.WriteLine(msg);
			}
			return result;
		}

		private string DetermineSystemNameAndVersion()
		{
			string query = "SELECT * FROM Win32_OperatingSystem";
			var searcher = new ManagementObjectSearcher(query);
			// First throws when WMI returns no operating system object, and a property whose value
			// is null throws on ToString; both cases land in the catch around this file in Body.
			var item = searcher.Get().Cast<ManagementObject>().First();
			string name = item.Properties["Caption"].Value.ToString();
			string architecture = item.Properties["OSArchitecture"].Value.ToString();
			string version = item.Properties["Version"].Value.ToString();
			string servicePackMajor = item.Properties["ServicePackMajorVersion"].Value.ToString();
			string servicePackMinor = item.Properties["ServicePackMinorVersion"].Value.ToString();

			var builder = new StringBuilder();
			builder.AppendFormat("Name: {0}", name).AppendLine();
			builder.AppendFormat("Architecture: {0}", architecture).AppendLine();
			builder.AppendFormat("Version: {0}", version).AppendLine();
			// Written as major.minor; for example, major 1 and minor 0 give "Service pack version:
			// 1.0".
			builder.AppendFormat("Service pack version: {0}.{1}", servicePackMajor, servicePackMinor).AppendLine();

			return builder.ToString();
		}

		private string DetermineMachineName()
		{
			return Environment.MachineName;
		}

		private string DetermineUserInfo()
		{
			// Determine logged in user
			var searcher = new ManagementObjectSearcher("SELECT UserName FROM Win32_ComputerSystem");
			ManagementObjectCollection collection = searcher.Get();
			// The first Win32_ComputerSystem object supplies UserName; a null value prints as
			// nothing after "Logged in user:".
			var username = (string)collection.Cast<ManagementBaseObject>().First()["UserName"];

			string output = ProcessTools.CollectExternalProgramOutput("net user");
			string query = ProcessTools.CollectExternalProgramOutput("query user");

			var principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());

			var builder = new StringBuilder();
			builder.AppendFormat("Logged in user: {0}", username).AppendLine();
			// IsInRole checks the identity running this process, which can differ from the
			// logged-in user read from WMI.
			builder.AppendFormat("Is Administrator: {0}", principal.IsInRole(WindowsBuiltInRole.Administrator)).AppendLine();
			builder.Append("Output of 'net user':").AppendLine().Append(output);
			builder.Append("Output of 'query user':").AppendLine().Append(query);

			return builder.ToString();
		}

		private string DetermineRunningProcesses()
		{
			Process[] processes = Process.GetProcesses();

			var result = new StringBuilder(1024);

			foreach (var process in processes)
			{
				string processName = null;
				try
				{
					// Reading ProcessName throws when the process has exited since the snapshot;
					// such processes are skipped, together with svchost and Idle.
					processName = process.ProcessName;
				}
				catch
				{
				}

				if (processName == null || processName == "svchost" || processName == "Idle")
				{
					continue;
				}

				string path = null;
				try
				{
					// MainModule can throw for a process this one cannot inspect; that row is then
					// written with the name only.
					path = process.MainModule.FileName;
				}
				catch
				{
				}

				// The .exe suffix is added after the filter above, so the filter compares bare
				// names such as svchost.
				processName += ".exe";
				result.Append(processName);
				if (path != null)
				{
					// StringTools.GetPadding with the name and 60 supplies the gap before the
					// path; rows without a path end right after the name.
					result.Append(StringTools.GetPadding(processName, 60));
					result.Append(path);
				}
				result.AppendLine("");
			}

			return result.ToString();
		}

		private string DetermineRunningServices()
		{
			ServiceController[] services = ServiceController.GetServices();

			var result = new StringBuilder(1024);

			foreach (var serviceController in services)
			{
				// Only services whose status is Running are listed, one per line: service name,
				// padding computed with width 80, then display name.
				if (serviceController.Status != ServiceControllerStatus.Running)
				{
					continue;
				}

				string serviceName = serviceController.ServiceName;
				string serviceDisplayName = serviceController.DisplayName;

				result.Append(serviceName);
				result.Append(StringTools.GetPadding(serviceName, 80));
				result.Append(serviceDisplayName);
				result.AppendLine();
			}

			return result.ToString();
		}
	}
}
