using System.Collections.Generic;

namespace BrimeTor.DarCreator.Model
{
	/// <summary>
	/// What a step adds to the archive: existing files and folders, and files made from bytes.
	/// </summary>
	public interface IStepResult
	{
		IStep Step { get; }

		IEnumerable<IEntryInfo> Files { get; }

		IEnumerable<IEntryInfo> Directories { get; }

		/// <summary>
		/// Path is the file name inside ToDirectory; the value is the file's content.
		/// </summary>
		IEnumerable<KeyValuePair<IEntryInfo, byte[]>> VirtualFiles { get; }
	}
}
