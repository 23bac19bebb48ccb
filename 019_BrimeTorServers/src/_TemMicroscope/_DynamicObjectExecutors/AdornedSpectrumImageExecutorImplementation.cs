/*
 * Serves the file behind an adorned spectrum image handle: the handle's Id is looked up in the EMD
 * file cache to get a path, and that path is used to report the file's creation time or to hand
 * out the file in fixed-size parts. A caller first asks for the number of parts and then fetches
 * each part by index, with the part size fixed by EmdPartSizeInBytes. Each public getter runs
 * through WrapFileNotFoundException, so a file that has gone missing is reported as
 * InvalidOperationException.
 */
using BrimeTor.Servers.Implementation.Files;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Serialization.CSharp;
using BrimeTor.Servers.Implementation.Files.Emd;
using BrimeTor.Servers.TemMicroscope;
using System;
using System.IO;

namespace BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors
{
	internal class AdornedSpectrumImageExecutorImplementation : ImplementationBase, IAdornedSpectrumImageExecutor
	{
		// EMD files are served in parts of 4 MB each.
		private const int EmdPartSizeInBytes = 4 * 1024 * 1024;

		/// <summary>
		/// These dependencies are resolved from ServerContext again on every access.
		/// </summary>
		private IFileSplitter FileSplitter => ServerContext.GetDependency<IFileSplitter>();
		private IEmdFileCache EmdFileCache => ServerContext.GetDependency<IEmdFileCache>();
		private IFileSystem FileSystem => ServerContext.GetDependency<IFileSystem>();

		public void Save(AdornedSpectrumImageHandle handle, string path)
		{
			throw new NotImplementedException($"Method '{nameof(Save)}' is not implemented.");
		}

		public string AcquisitionStartDateTime_GET(AdornedSpectrumImageHandle handle)
		{
			return WrapFileNotFoundException(() =>
			{
				var filePath = GetFilePath(handle);
				// The "s" format gives yyyy-MM-ddTHH:mm:ss with no time zone offset.
				return FileSystem.GetFileCreationTime(filePath).ToString("s");
			});
		}

		public int GetNumberOfFileParts(AdornedSpectrumImageHandle handle)
		{
			return WrapFileNotFoundException(() => GetNumberOfFileParts(GetFilePath(handle)));
		}

		private int GetNumberOfFileParts(string filePath)
		{
			return FileSplitter.GetNumberOfParts(filePath, EmdPartSizeInBytes);
		}
		public byte[] GetFilePart(AdornedSpectrumImageHandle handle, int partIndex)
		{
			return WrapFileNotFoundException(() => GetFilePart(GetFilePath(handle), partIndex));
		}

		private byte[] GetFilePart(string filePath, int partIndex)
		{
			return FileSplitter.GetFilePart(filePath, EmdPartSizeInBytes, partIndex);
		}

		private string GetFilePath(AdornedSpectrumImageHandle handle)
		{
			return EmdFileCache.GetFilePath(handle.Id);
		}

		/// <summary>
		/// Only FileNotFoundException is translated, and the original is not attached; every other
		/// exception passes through unchanged.
		/// </summary>
		private T WrapFileNotFoundException<T>(Func<T> function)
		{
			try
			{
				return function();
			}
			catch (FileNotFoundException)
			{
				throw new InvalidOperationException("Adorned spectrum image file was deleted or is no longer valid.");
			}
		}
	}
}
