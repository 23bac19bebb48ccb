/*
 * Collects one step's entries in three lists. The engine reads them through IStepResult after Body
 * returns, in the order they were added.
 */
using System.Collections.Generic;

namespace BrimeTor.DarCreator.Model
{
	/// <summary>
	/// Gathers the entries of one step run; a null folder means the archive root.
	/// </summary>
	public class StepResultBuilder : IStepResult
	{
		private readonly List<IEntryInfo> files = new List<IEntryInfo>();
		private readonly List<IEntryInfo> directories = new List<IEntryInfo>();
		private readonly List<KeyValuePair<IEntryInfo, byte[]>> virtualFiles = new List<KeyValuePair<IEntryInfo, byte[]>>();

		public StepResultBuilder(IStep step)
		{
			this.Step = step;
		}

		public IStep Step { get; }

		/// <summary>
		/// The lists are exposed as they are, so entries added later still show through these
		/// properties.
		/// </summary>
		public IEnumerable<IEntryInfo> Files => this.files;

		public IEnumerable<IEntryInfo> Directories => this.directories;

		public IEnumerable<KeyValuePair<IEntryInfo, byte[]>> VirtualFiles => this.virtualFiles;

		public void AddFilePath(string path, string toDirectory)
		{
			this.files.Add(new EntryInfo { Path = path, ToDirectory = toDirectory });
		}

		/// <summary>
		/// Every path gets the same archive folder; nothing here checks that the files exist, and
		/// the engine skips missing ones.
		/// </summary>
		public void AddFilePaths(IEnumerable<string> paths, string toDirectory)
		{
			foreach (var path in paths)
			{
				this.AddFilePath(path, toDirectory);
			}
		}

		public void AddDirectoryPaths(IEnumerable<string> paths, string toDirectory)
		{
			foreach (var path in paths)
			{
				this.directories.Add(new EntryInfo { Path = path, ToDirectory = toDirectory });
			}
		}

		/// <summary>
		/// fileName becomes the entry name under toDirectory. content is stored without a copy
		/// until the archive is written.
		/// </summary>
		public void AddVirtualFile(string fileName, string toDirectory, byte[] content)
		{
			this.virtualFiles.Add(new KeyValuePair<IEntryInfo, byte[]>(new EntryInfo { Path = fileName, ToDirectory = toDirectory }, content));
		}
	}
}
