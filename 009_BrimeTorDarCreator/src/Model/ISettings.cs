namespace BrimeTor.DarCreator.Model
{
	/// <summary>
	/// Settings a step can read while it runs.
	/// </summary>
	public interface ISettings
	{
		/// <summary>
		/// Folder for files a step generates before they go into the archive; null when not allowed.
		/// </summary>
		string TemporaryDirectory { get; }
	}
}
