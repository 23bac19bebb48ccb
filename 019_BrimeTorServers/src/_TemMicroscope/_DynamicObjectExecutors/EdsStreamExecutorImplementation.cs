/*
 * Serves a saved EDS stream file in fixed-size chunks. A handle is resolved to a file path through
 * IEmdFileCache, and the file splitter counts or reads parts of EmdPartSizeInBytes bytes, which is
 * 4 MiB.
 */
using System.IO;

using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Servers.Implementation.Files;
using BrimeTor.Servers.Implementation.Files.Emd;

namespace BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors
{
	internal partial class EdsStreamExecutorImplementation : ImplementationBase, IEdsStreamExecutor
	{
		private const int EmdPartSizeInBytes = 4194304;

		#region IEdsStreamExecutor

		public int GetNumberOfFileParts(EdsStreamHandle handle)
		{
			return WrapFileNotFoundException(() => GetNumberOfFileParts(GetFilePath(handle)));
		}

		private int GetNumberOfFileParts(string filePath)
		{
			return FileSplitter.GetNumberOfParts(filePath, EmdPartSizeInBytes);
		}

		public byte[] GetFilePart(EdsStreamHandle handle, int partIndex)
		{
			return WrapFileNotFoundException(() => GetFilePart(GetFilePath(handle), partIndex));
		}

		private byte[] GetFilePart(string filePath, int partIndex)
		{
			return FileSplitter.GetFilePart(filePath, EmdPartSizeInBytes, partIndex);
		}

		#endregion

		/// <summary>
		/// Dependencies are looked up from ServerContext on each access rather than kept in a
		/// field.
		/// </summary>
		private IFileSplitter FileSplitter => ServerContext.GetDependency<IFileSplitter>();

		private string GetFilePath(EdsStreamHandle handle) => ServerContext.GetDependency<IEmdFileCache>().GetFilePath(handle.Id);

		/// <summary>
		/// The path lookup also runs inside the wrapped function, so a FileNotFoundException from
		/// either the lookup or the splitter becomes InvalidOperationException. Other exceptions
		/// pass through unchanged.
		/// </summary>
		private T WrapFileNotFoundException<T>(System.Func<T> function)
		{
			try
			{
				return function();
			}
			catch (FileNotFoundException)
			{
				throw new System.InvalidOperationException("Eds stream file was deleted or is no longer valid.");
			}
		}
	}
}
