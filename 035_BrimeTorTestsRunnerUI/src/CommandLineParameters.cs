namespace BrimeTor.TestsRunnerUI
{
	/// <summary>
	/// Command line setup.
	/// </summary>
	public struct CommandLineParameters
	{
		/// <summary>
		/// Each field is null unless set, as for any struct field.
		/// </summary>
		public string ConfigurationFilePath;
		public string DirectoryPath;
	}
}
