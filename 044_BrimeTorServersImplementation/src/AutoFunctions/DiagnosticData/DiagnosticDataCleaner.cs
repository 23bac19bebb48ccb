/*
 * Trims the diagnostic-data folder so that only the newest subdirectories are kept, up to the
 * configured maximum. CleanDiagnosticData reads the base path and the folder limit from the
 * configuration service, picks the oldest surplus subdirectories by creation time, and hands them
 * to RemoveSubDirectories. RemoveSubDirectories then deletes each of them through DirectoryTools.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BrimeTor.Common.CSharp;
using BrimeTor.Servers.Implementation.Services;
using BrimeTor.TemCommon.Tools;

namespace BrimeTor.Servers.Implementation.AutoFunctions.DiagnosticData
{
    /// <summary>
    /// Cleans diagnostic data.
    /// </summary>
    public class DiagnosticDataCleaner : IDiagnosticDataCleaner
    {
        private readonly IConfigurationService configurationService;
        /// <summary>
        /// The logger is looked up in the shared logger table on every access rather than cached in
        /// a field.
        /// </summary>
        private ILogger log => BrimeTor.Common.CSharp.Logging.Loggers[LogDomain.BrimeTor];

        /// <summary>
        /// Constructs a DiagnosticDataCleaner
        /// </summary>
        public DiagnosticDataCleaner(IConfigurationService configurationService)
        {
            this.configurationService = configurationService ?? throw new ArgumentNullException(nameof(configurationService));
        }

        /// <inheritdoc/>
        public void CleanDiagnosticData()
        {
            var baseDirectory = new DirectoryInfo(configurationService.DiagnosticDataDirectoryPath);
            // A missing base directory means there is nothing to trim, and it is not created here.
            if (!baseDirectory.Exists)
            {
                return;
            }
            var subDirectories = baseDirectory.EnumerateDirectories().ToList();
            // For example, 12 subdirectories with a limit of 10 gives 2 to delete; a count at or
            // below the limit gives zero or a negative number, and Take then yields nothing.
            var dirsToDelete = subDirectories.Count - configurationService.DiagnosticDataMaxFolders;
            // Sorting by creation time ascending makes the oldest folders the ones removed.
            RemoveSubDirectories(subDirectories.OrderBy(s => s.CreationTime).Take(dirsToDelete));
        }

        private void RemoveSubDirectories(IEnumerable<DirectoryInfo> directoriesToDelete)
        {
            foreach (var dir in directoriesToDelete)
            {
                // A warning is written for each directory where the delete helper returns true.
                if (DirectoryTools.DeleteDirectoryAndContentsSafe(dir))
                {
                    log.LogWarning($"There was an error in cleaning diagnostic data.");
                }
            }
        }
    }
}
