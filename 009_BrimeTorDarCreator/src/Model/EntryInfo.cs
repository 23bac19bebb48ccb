namespace BrimeTor.DarCreator.Model
{
	/// <summary>
	/// A container for a single entry (file or folder) with its entry path and its destination directory.
	/// </summary>
	public class EntryInfo : IEntryInfo
	{
		/// <summary>
		/// Source path of the entry; ToDirectory is its folder inside the archive.
		/// </summary>
		public string Path { get; set; }

		public string ToDirectory { get; set; }

		public EntryInfo()
		{
		}

		public EntryInfo(IEntryInfo entry)
		{
			this.Path = entry.Path;
			this.ToDirectory = entry.ToDirectory;
		}

		public override string ToString()
		{
			// The tab separates the destination folder from the path, with the folder written
			// first.
			return this.ToDirectory + "\t" + this.Path;
		}
	}
}
