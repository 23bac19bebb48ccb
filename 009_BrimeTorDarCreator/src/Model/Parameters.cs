namespace BrimeTor.DarCreator.Model
{
	/// <summary>
	/// Parameters for DarCreator.exe, received through the command line.
	/// </summary>
	public class Parameters
	{
		/// <summary>
		/// Indicates whether AutoRun mode is requested.
		/// </summary>
		public bool AutoRun;

		/// <summary>
		/// Optional description specified in the command line parameters.
		/// </summary>
		public string Description;

		/// <summary>
		/// Indicates whether the process will be restarted.
		/// </summary>
		public bool RestartProcess;

		/// <summary>
		/// Gets the ID of the old process.
		/// </summary>
		public int OldProcessID;

		/// <summary>
		/// Gets the path to the executable of the new process.
		/// </summary>
		public string NewProcessExecutablePath;

		public string ProductName;

		public string ProductDataDirectory;

		public string TargetDirectory;
		
		public string OutputFileName;

		public bool Silent;

		public bool ShowUsage;

		public Parameters()
		{
			AutoRun = false;
			Description = null;
			RestartProcess = false;
			// -1 means no old process was given.
			OldProcessID = -1;
			NewProcessExecutablePath = null;
			TargetDirectory = null;
			OutputFileName = null;
			Silent = false;
			ShowUsage = false;
		}
	}
}
