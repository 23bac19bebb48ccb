/*
 * Keeps the configured diagnostic data folder at or below the configured maximum number of
 * immediate subfolders by deleting the oldest ones, judged by creation time. CleanDiagnosticData
 * counts and orders the subfolders and passes the surplus to RemoveSubDirectories.
 * RemoveSubDirectories deletes each one through DirectoryTools and logs a warning depending on
 * that helper's result.
 */
using System;
using System.IO;
using System.Linq;
using BrimeTor.Common.CSharp;
using BrimeTor.Servers.TemMicroscope.Engines.Configuration;
using BrimeTor.TemCommon.Tools;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.AutoFunctions.DiagnosticData
{
    /// <summary>
    /// Diagnostic Data cleaner
    /// </summary>
    public class DiagnosticDataCleaner: IDiagnosticDataCleaner
    {
        private readonly IConfigurationService configurationService;

        public DiagnosticDataCleaner(IConfigurationService configurationService)
        {
            this.configurationService = configurationService ?? throw new ArgumentNullException(nameof(configurationService));
        }

        /// <summary>
        /// Looked up from the shared logger table on every access rather than cached in a field.
        /// </summary>
        private ILogger log { get { return Logging.Loggers[LogDomain.Data]; } }

        /// <summary>
        /// Clean diagnostic folders.
        /// </summary>
        public void CleanDiagnosticData()
        {
            var directoryInfo = new DirectoryInfo(configurationService.DiagnosticDataDirectoryPath);
            // A missing folder is left alone: nothing is created and nothing is deleted.
            if (directoryInfo.Exists)
            {
                var directories = directoryInfo.EnumerateDirectories().ToList();
                int diagnosticFoldersCount = directories.Count;
                // This is zero or negative when the folder is within the limit, and Take then
                // yields nothing. Example: 12 subfolders with a maximum of 10 gives 2, so the two
                // with the earliest CreationTime are removed.
                int excessFoldersCount = diagnosticFoldersCount - configurationService.DiagnosticDataMaxFolders;

                RemoveSubDirectories(directories.OrderBy(s => s.CreationTime).Take(excessFoldersCount));
            }
        }

        private void RemoveSubDirectories(System.Collections.Generic.IEnumerable<DirectoryInfo> directoriesToDelete)
        {
            // OrderBy and Take are deferred, so the ordering and selection are evaluated only as
            // this loop runs.
            foreach (var directory in directoriesToDelete)
                if (DirectoryTools.DeleteDirectoryAndContentsSafe(directory))
                    log.LogWarning("There was an error in cleaning diagnostic data.");
        }
    }
}
