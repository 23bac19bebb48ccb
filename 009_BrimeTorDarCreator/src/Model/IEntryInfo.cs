namespace BrimeTor.DarCreator.Model
{
	/// <summary>
	/// A file or folder to put into the archive: its source path and its folder inside the archive.
	/// </summary>
	public interface IEntryInfo
	{
		string Path { get; }

		string ToDirectory { get; }
	}
}
