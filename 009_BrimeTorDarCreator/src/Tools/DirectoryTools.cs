/*
 * Static file-system helpers used by the report tool. TestDirectoryAccess checks that the process
 * can write to a folder. The Delete and Create helpers swallow delete failures. DirectoryCopy
 * copies a directory tree recursively and refuses to overwrite existing files.
 */
using System;
using System.IO;

namespace BrimeTor.DarCreator.Tools
{
    public static class DirectoryTools
    {
        /// <summary>
        /// Returns true only if a probe file can be both created and deleted; any exception in
        /// either step, including a failed delete, yields false.
        /// </summary>
        public static bool TestDirectoryAccess(string directory)
        {
            string tempFilePath = Path.Combine(directory, Guid.Empty.ToString() + ".tmp");

            try
            {
                // The using block closes the new file's handle at once; without it File.Delete
                // would fail on the still-open file.
                using (File.Create(tempFilePath))
                {
                }

                File.Delete(tempFilePath);
                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// Deletion failures are swallowed by DeleteDirectorySafe, and CreateDirectory succeeds on
        /// an existing folder, so a failed delete can leave old contents in place.
        /// </summary>
        public static void CreateEmptyDirectory(string directory)
        {
            DeleteDirectorySafe(directory);
            Directory.CreateDirectory(directory);
        }

        public static void EnsureDirectoryExistsForFile(string pathFile)
        {
            string dir = Path.GetDirectoryName(pathFile);
            // CreateDirectory creates every missing level of the path and does nothing if the
            // folder already exists.
            Directory.CreateDirectory(dir);
        }

        public static string GetDesktopPath() => Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

        public static string GetProgramFilesPath() => Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);

        public static void DeleteDirectorySafe(string directory)
        {
            if (!Directory.Exists(directory))
            {
                return;
            }

            try
            {
                // Recursive delete; any failure is swallowed, so a directory may be left partly
                // deleted.
                Directory.Delete(directory, true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies files first, then recurses depth-first into each subdirectory. With copySubDirs
        /// false, only the top-level files are copied.
        /// </summary>
        public static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs = true)
        {
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);
            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException("Source directory does not exist or could not be found: " + sourceDirName);
            }

            Directory.CreateDirectory(destDirName);

            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                string tempPath = Path.Combine(destDirName, file.Name);
                // overwrite is false, so a file that already exists at the destination makes
                // CopyTo throw IOException and stops the copy partway.
                file.CopyTo(tempPath, false);
            }

            if (copySubDirs)
            {
                DirectoryInfo[] dirs = dir.GetDirectories();
                foreach (DirectoryInfo subdir in dirs)
                {
                    string tempPath = Path.Combine(destDirName, subdir.Name);
                    DirectoryCopy(subdir.FullName, tempPath, copySubDirs);
                }
            }
        }
    }
}
