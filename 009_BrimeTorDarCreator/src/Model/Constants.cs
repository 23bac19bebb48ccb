using System;
using System.IO;

namespace BrimeTor.DarCreator.Model
{
	/// <summary>
	/// Fixed filesystem locations of the SEM and TEM products; special folders are resolved once,
	/// when the class is first used.
	/// </summary>
	public static class Constants
	{
		/// <summary>
		/// Gets the program files folder on the current drive, as determined by the system.
		/// </summary>
		public static string ProgramFilesDirectory { get; } = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);

		/// <summary>
		/// Gets the path to the per-machine programdata folder on the current drive, as determined by the system.
		/// </summary>
		public static string ProgramDataDirectory { get; } = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

		/// <summary>
		/// Gets the path to the temp folder.
		/// </summary>
		public static string TempDirectory { get; } = Path.GetTempPath();

		/// <summary>
		/// Gets the path to the DAR temporary directory.
		/// </summary>
		public static string DarTempDirectory { get; } = Path.Combine(TempDirectory, "BrimeTorDarSandbox");

		/// <summary>
		/// Gets the path to the SEM product data directory.
		/// </summary>
		public static string SemProductDataDirectory { get; } = Path.Combine(ProgramDataDirectory, "Brimerel Scientific BrimeTor");

		/// <summary>
		/// Gets the path to the SEM product log directory.
		/// </summary>
		public static string SemProductLogDirectory { get; } = Path.Combine(SemProductDataDirectory, "Log");

		/// <summary>
		/// Gets the path to the SEM product install log directory.
		/// </summary>
		public static string SemProductInstallLogDirectory { get; } = Path.Combine(SemProductLogDirectory, "Install");

		/// <summary>
		/// Gets the path to the SEM product client log directory.
		/// </summary>
		public static string SemProductClientLogDirectory { get; } = Path.Combine(SemProductLogDirectory, "Client");

		/// <summary>
		/// Gets the path to the SEM product install directory.
		/// </summary>
		public static string SemProductInstallDirectory { get; } = Path.Combine(ProgramFilesDirectory, "Brimerel Scientific BrimeTor");

		/// <summary>
		/// Gets the path to the SEM product server log directory.
		/// </summary>
		public static string SemProductServerLogDirectoryOld { get; } = Path.Combine(ProgramFilesDirectory, "RENDARIO", "Log");

		/// <summary>
		/// Gets the path to the SEM product server log directory.
		/// </summary>
		public static string SemProductServerLogDirectoryNew { get; } = Path.Combine(ProgramFilesDirectory, "Brimerel Scientific Microscope", "Log");

		/// <summary>
		/// Gets the path to the SEM product crash dump directory.
		/// </summary>
		public static string SemProductCrashDumpDirectory { get; } = Path.Combine(SemProductDataDirectory, "CrashDumps");

		/// <summary>
		/// Gets the path to the SEM product PIP executable.
		/// </summary>
		public static string SemProductPipPath { get; } = @"c:\Program Files\Enthought\Python\envs\BrimeTor\Scripts\pip.exe";

		/// <summary>
		/// Gets the path to the SEM product EDM directory.
		/// </summary>
		public static string SemProductEdmRootDirectory { get; } = @"c:\Program Files\Enthought\Python";


		/// <summary>
		/// Gets the path to the TEM product data directory.
		/// </summary>
		public static string TemProductDataDirectory { get; } = Path.Combine(ProgramDataDirectory, "Brimerel Scientific BrimeTor TEM");

		/// <summary>
		/// Gets the path to the TEM product log directory.
		/// </summary>
		public static string TemProductLogDirectory { get; } = Path.Combine(TemProductDataDirectory, "Log");

		/// <summary>
		/// Gets the path to the TEM product install log directory.
		/// </summary>
		public static string TemProductInstallLogDirectory { get; } = Path.Combine(TemProductLogDirectory, "Install");

		/// <summary>
		/// Gets the path to the TEM product client log directory.
		/// </summary>
		public static string TemProductClientLogDirectory { get; } = Path.Combine(TemProductLogDirectory, "Client");

		/// <summary>
		/// Gets the path to the TEM product diagnostic data folder which is used to store exported MMF recordings.
		/// </summary>
		public static string TemProductDiagnosticDataDirectory { get; } = Path.Combine(TemProductDataDirectory, "DiagnosticData");

		/// <summary>
		/// Gets the path to the TEM product install directory.
		/// </summary>
		public static string TemProductInstallDirectory { get; } = Path.Combine(ProgramFilesDirectory, "Brimerel Scientific BrimeTor TEM");

		/// <summary>
		/// Gets the path to the TEM product crash dump directory.
		/// </summary>
		public static string TemProductCrashDumpDirectory { get; } = Path.Combine(TemProductDataDirectory, "CrashDumps");

		/// <summary>
		/// Gets the path to the TEM product log directory which contains the OMP logs.
		/// </summary>
		public static string TemProductOmpLogDirectory { get; } = Path.Combine(TemProductLogDirectory, "OMP");

		/// <summary>
		/// Gets the path to the TEM product PIP executable.
		/// </summary>
		public static string TemProductPipPath { get; } = @"c:\RENDARIO\Python\EDM\envs\BrimeTor\Scripts\pip.exe";

		/// <summary>
		/// Gets the path to the TEM product EDM directory.
		/// </summary>
		public static string TemProductEdmRootDirectory { get; } = @"c:\RENDARIO\Python\EDM";
	}
}
