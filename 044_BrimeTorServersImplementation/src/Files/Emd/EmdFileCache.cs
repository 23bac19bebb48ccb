using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BrimeTor.Servers.Implementation.Services;
using static System.IO.Path;

namespace BrimeTor.Servers.Implementation.Files.Emd
{
    /// <summary>
    ///     Caches already written EMD files for later Image Service access via API.
    /// </summary>
    public class EmdFileCache : IEmdFileCache
    {
        public EmdFileCache(IConfigurationService configurationService, IFileSystem fileSystem)
        {
            this.configurationService = configurationService;
            this.fileSystem = fileSystem;

            EnsureEmdFilesDirectoryExists();
            DeleteOldEmdFiles();
        }

        private string EmdFilesDirectoryPath => configurationService.EmdFilesDirectoryPath;

        /// <summary>
        ///     Gets a new file path at which the new file has to be stored.
        /// </summary>
        /// <returns>The new file path.</returns>
        public string GetNextFilePath() => Combine(EmdFilesDirectoryPath, GetNextFileName());

        /// <summary>
        ///     Gets all currently unique file identifiers.
        /// </summary>
        /// <returns>The unique file identifiers.</returns>
        public IEnumerable<string> GetAllFileIds() => GetEmdFilePaths().Select(GetFileId);

        /// <summary>
        /// The date keeps names sorting by time, and the GUID keeps names made in the same second
        /// unique.
        /// </summary>
        private string GetNextFileName() => $"{GetDateTimeForFileName()}_{Guid.NewGuid()}.{EmdFileExtension}";

        /// <summary>
        /// The sortable format contains colons, which are not allowed in Windows file names, so
        /// they become dashes.
        /// </summary>
        private string GetDateTimeForFileName() => DateTime.Now.ToString("s").Replace(":", "-");

        /// <summary>
        ///     Gets the unique file identifier for the given file path.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <returns>The unique file identifier.</returns>
        public string GetFileId(string filePath) => GetFileName(filePath);

        /// <summary>
        ///     Gets the file path for the given file identifier.
        /// </summary>
        /// <param name="fileId">The unique file identifier.</param>
        /// <returns>The file path.</returns>
        /// <exception cref="System.ArgumentException">
        /// The file identifier does not name a file in the EMD files directory.
        /// </exception>
        public string GetFilePath(string fileId)
        {
            // Combine on an absolute or ".." identifier can resolve outside the cache directory,
            // which the parent check below rejects.
            var filePath = Combine(EmdFilesDirectoryPath, fileId);
            var directoryPath = TrimDirectorySeparators(GetFullPath(EmdFilesDirectoryPath));
            // Comparing full, trimmed parents allows only a file directly in the cache directory,
            // not in a subfolder.
            var parentPath = TrimDirectorySeparators(GetDirectoryName(GetFullPath(filePath)));

            // Windows paths ignore case, so the compare does too.
            if (!string.Equals(parentPath, directoryPath, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException($"File identifier '{fileId}' is not valid.", nameof(fileId));
            }

            return filePath;
        }

        private static string TrimDirectorySeparators(string path) =>
            path?.TrimEnd(DirectorySeparatorChar, AltDirectorySeparatorChar);

        private void EnsureEmdFilesDirectoryExists()
        {
            fileSystem.CreateDirectory(EmdFilesDirectoryPath);
        }

        private IEnumerable<string> GetEmdFilePaths()
        {
            return fileSystem.GetFiles(EmdFilesDirectoryPath, $"*.{EmdFileExtension}")
                .OrderByDescending(fileSystem.GetFileCreationTime);
        }

        private void DeleteOldEmdFiles()
        {
            foreach (var emdFilePath in GetEmdFilePaths())
            {
                var fileCreationTime = fileSystem.GetFileCreationTime(emdFilePath);
                // Files older than one day are removed when the cache is created; a locked file is
                // left for a later start.
                if (fileCreationTime < DateTime.Now.AddDays(-1))
                {
                    fileSystem.TryDeleteFile(emdFilePath);
                }
            }
        }

        #region Fields

        private const string EmdFileExtension = "emd";

        private readonly IConfigurationService configurationService;
        private readonly IFileSystem fileSystem;

        #endregion
    }
}
