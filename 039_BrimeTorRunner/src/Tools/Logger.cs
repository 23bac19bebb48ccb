/*
 * Appends one line to a log file, creating the file and any missing parent folders on first use.
 * Every exception is swallowed, so logging never interrupts the caller.
 */
using System;
using System.IO;

namespace BrimeTor.Runner.Tools
{
    public static class Logger
    {
        public static void Log(string filePath, string message)
        {
            try
            {
                if (!File.Exists(filePath))
                {
                    DirectoryTools.EnsureDirectoryExistsForFile(filePath);
                    File.WriteAllText(filePath, message + Environment.NewLine);
                }
                else
                {
                    File.AppendAllText(filePath, message + Environment.NewLine);
                }
            }
            catch
            {
                // Ignore
            }
        }
    }
}
