using System;
using System.IO;
using System.Reflection;

namespace BrimeTor.TemCommon.Tools
{
	/// <summary>
	/// Product name, version and directories of the running TEM application.
	/// </summary>
	public static class EnvironmentHelper
	{
		public const string ProductNameFull = "BrimeTor TEM";

		/// <summary>
		/// The assembly version, which all product assemblies share.
		/// </summary>
		public static string ApplicationVersion => typeof(EnvironmentHelper).Assembly.GetName().Version.ToString();

		/// <summary>
		/// The informational version (version with branch label) where the assembly carries one, else the version.
		/// </summary>
		public static string ApplicationVersionWithLabel =>
			typeof(EnvironmentHelper).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion ?? ApplicationVersion;

		public static string ApplicationDataDirectory =>
			Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Brimerel Scientific " + ProductNameFull);

		public static string ApplicationInstallDirectory => AppDomain.CurrentDomain.BaseDirectory;
	}
}
