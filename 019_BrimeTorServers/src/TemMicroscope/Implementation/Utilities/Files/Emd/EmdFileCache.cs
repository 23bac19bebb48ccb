/*
 * Manages the directory of EMD files named by the configuration service. On construction it
 * creates the directory if needed and removes .emd files created more than a day earlier. It hands
 * out new unique file paths. A file's id is its bare file name, and GetFileId and GetFilePath
 * convert between id and full path.
 */
using BrimeTor.Servers.TemMicroscope.Engines.Configuration;
using System;
using System.IO;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Files.Emd
{
    public class EmdFileCache : IEmdFileCache
    {
        private readonly IConfigurationService configurationService;

        /// <summary>
        /// Stored without the dot, which GetNextFileName adds.
        /// </summary>
        private const string EmdFileExtension = "emd";


        public EmdFileCache(IConfigurationService configurationService)
        {
            this.configurationService = configurationService;
            // The directory must exist before DeleteOldEmdFiles lists it, so these two calls stay
            // in this order.
            EnsureEmdFilesDirectoryExists();
            DeleteOldEmdFiles();
        }


        private string EmdFilesDirectoryPath
        {
            get
            {
                // Read from configuration on every access rather than cached.
                return configurationService.EmdFilesDirectoryPath;
            }
        }


        public string GetNextFilePath()
        {
            return Path.Combine(EmdFilesDirectoryPath, GetNextFileName());
        }

        private string GetNextFileName()
        {
            // Gives names of the form "yyyy-MM-ddTHH-mm-ss_<guid>.emd". The GUID separates files
            // created within the same second.
            return $"{GetDateTimeForFileName()}_{Guid.NewGuid().ToString()}.{EmdFileExtension}";
        }

        private string GetDateTimeForFileName()
        {
            // The sortable "s" format contains colons, which Windows file names do not allow, so
            // they become hyphens.
            return DateTime.Now.ToString("s")
                .Replace(":", "-");
        }

        public string GetFileId(string filePath)
        {
            return Path.GetFileName(filePath);
        }

        public string GetFilePath(string fileId)
        {
            // Only bare file names are accepted. "a.emd" passes, while "sub\a.emd", "." and ".."
            // are rejected. A null id skips the check and reaches Path.Combine, which throws
            // ArgumentNullException.
            if (fileId != null &&
                (Path.GetFileName(fileId) != fileId || fileId == "." || fileId == ".."))
            {
                throw new ArgumentException($"Emd file id '{fileId}' is not a file name.", nameof(fileId));
            }

            return Path.Combine(EmdFilesDirectoryPath, fileId);
        }

        private void EnsureEmdFilesDirectoryExists()
        {
            if (!Directory.Exists(EmdFilesDirectoryPath))
            {
                Directory.CreateDirectory(EmdFilesDirectoryPath);
            }
        }

        private void DeleteOldEmdFiles()
        {
            // Only files with the .emd extension in the top level of the directory are considered.
            string[] emdFiles = Directory.GetFiles(EmdFilesDirectoryPath, "*.emd");
            foreach (string emdFile in emdFiles)
            {
                DateTime creationDate = File.GetCreationTime(emdFile);
                // The cutoff is local time now minus one day, compared with the file's local
                // creation time.
                if (creationDate < DateTime.Now.AddDays(-1))
                {
                    // A file that cannot be deleted because of an IOException is logged and
                    // skipped. Other exceptions propagate out of the constructor.
                    try
                    {
                        File.Delete(emdFile);
                    }
                    catch (IOException)
                    {
                        Common.CSharp.Logging.Loggers[Common.CSharp.LogDomain.Custom].LogEvent(
                            $"Emd file ('{emdFile}') was supposed to be deleted but it is locked.",
                            Common.CSharp.LogEntrySeverity.Error,
                            Common.CSharp.LogEntryCategory.Application);
                    }
                }
            }
        }
    }
}
