/*
 * Builds a CSV inventory of installed programs from the Windows uninstall registry entries and
 * stores it as InstalledSoftware.csv in the shared Windows environment folder.
 * CollectInstalledSoftwareInformation chooses which registry views to read from the OS and process
 * bitness, merges the rows, sorts them and puts the header first. GetInstalledAppsFromRegistry
 * turns each uninstall subkey that has a DisplayName into one row of program, version, publisher
 * and architecture.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Win32;
using BrimeTor.DarCreator.Model;

namespace BrimeTor.DarCreator.Steps
{
	public class ListInstalledSoftwareStep : StepBase
	{
		public override string ProgressDescription
		{
			get
			{
				return "Collecting installed SW information...";
			}
		}

		public override int EstimateDuration()
		{
			return 100;
		}

		public override IStepResult Body(IStepInput input)
		{
			var result = new StepResultBuilder(this);

			string installedSoftware = this.CollectInstalledSoftwareInformation();
			result.AddVirtualFile("InstalledSoftware.csv", Folder.EnvironmentWindows, Encoding.UTF8.GetBytes(installedSoftware));

			return result;
		}

		private string CollectInstalledSoftwareInformation()
		{
			List<string> installedApps = new List<string>();
			string uninstallRootKey = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall";
			// A 32-bit process on 64-bit Windows is redirected to the 32-bit view, so the plain
			// key path means the 32-bit node there and the 64-bit view is opened explicitly
			// for the other view.
			if (Environment.Is64BitOperatingSystem)
			{
				if (Environment.Is64BitProcess)
				{
					// Look in 64-bit node
					installedApps.AddRange(this.GetInstalledAppsFromRegistry(uninstallRootKey, true));

					// Look in 32-bit node
					installedApps.AddRange(this.GetInstalledAppsFromRegistry(uninstallRootKey.Replace("SOFTWARE", "SOFTWARE\\Wow6432Node"), false));
				}
				else
				{
					// Look in 32-bit node
					installedApps.AddRange(this.GetInstalledAppsFromRegistry(uninstallRootKey, false));

					// Look in 64-bit node
					installedApps.AddRange(this.GetInstalledAppsFromRegistry(uninstallRootKey, true));
				}
			}
			else
			{
				// Look in 32-bit node
				installedApps.AddRange(this.GetInstalledAppsFromRegistry(uninstallRootKey, false));
			}

			// Rows are sorted as whole strings, which begin with the program name; a program
			// registered in both views stays listed twice, once per architecture label.
			installedApps = installedApps.OrderBy(s => s).ToList();
			var builder = new StringBuilder();
			builder.Append("Program,Version,Publisher,Architecture");
			builder.Append(Environment.NewLine);
			foreach (string app in installedApps)
			{
				if (app != null)
				{
					builder.Append(app);
					builder.Append(Environment.NewLine);
				}
			}

			return builder.ToString();
		}

		private List<string> GetInstalledAppsFromRegistry(string registryKey, bool is64Bit)
		{
			var applications = new List<string>();

			try
			{
				// RegistryView.Default is the calling process's own view, so is64Bit false means
				// the 32-bit view only for a 32-bit process; the architecture label comes from the
				// flag alone.
				using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, is64Bit ? RegistryView.Registry64 : RegistryView.Default))
				using (RegistryKey key = baseKey.OpenSubKey(registryKey))
				{
					// If the uninstall key is absent, OpenSubKey returns null and this call
					// throws; the catch below then ends the scan and returns the rows already
					// collected.
					string[] keyNames = key.GetSubKeyNames();
					foreach (string keyName in keyNames)
					{
						using (RegistryKey subkey = key.OpenSubKey(keyName))
						{
							// may return null if application was uninstalled
							if (subkey == null)
							{
								continue;
							}

							// We do not need apps if the registry entry DisplayName is not defined
							var displayName = subkey.GetValue("DisplayName") as string;
							if (!string.IsNullOrEmpty(displayName))
							{
								string architecture = is64Bit ? "x64" : "x32";
								// A field that contains a comma is wrapped in double quotes so the
								// row keeps four CSV columns; for example, the name Tools, Extra
								// becomes "Tools, Extra". Quotes inside a value are not escaped.
								var productName = ((string)subkey.GetValue("DisplayName")).Contains(",") ? "\"" + subkey.GetValue("DisplayName") + "\"" : subkey.GetValue("DisplayName") as string;
								var productVersion = (string)subkey.GetValue("DisplayVersion");
								if (!string.IsNullOrEmpty(productVersion))
								{
									productVersion = productVersion.Contains(",") ? "\"" + subkey.GetValue("DisplayVersion") + "\"" : subkey.GetValue("DisplayVersion") as string;
								}
								else
								{
									// A missing or empty version or publisher becomes <not
									// specified>, so every row has all four columns filled.
									productVersion = "<not specified>";
								}

								var publisherName = (string)subkey.GetValue("Publisher");
								if (!string.IsNullOrEmpty(publisherName))
								{
									publisherName = publisherName.Contains(",") ? "\"" + subkey.GetValue("Publisher") + "\"" : subkey.GetValue("Publisher") as string;
								}
								else
								{
									publisherName = "<not specified>";
								}

								applications.Add(productName + "," + productVersion + "," + publisherName + "," + architecture);
							}
						}
					}
				}
			}
			catch (Exception)
			{
			}

			return applications;
		}
	}
}
