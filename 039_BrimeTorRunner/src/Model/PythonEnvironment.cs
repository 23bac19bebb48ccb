/*
 * Describes a Python interpreter from its executable path. The version comes from the file's
 * version info and the name from the containing folder or its parent; the product name replaces
 * that name for the BrimeTor environment folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using BrimeTor.Common.CSharp.Utilities;

namespace BrimeTor.Runner.Model
{
    public class PythonEnvironment : IPythonEnvironment
    {
        public PythonEnvironment(string fullPath, bool useParentName = false)
        {
            FullPath = fullPath;
            // Example: FileVersion 3.8.10 gives "Python 3.8". A missing file, a null FileVersion
            // or one that Version cannot parse makes the constructor throw.
            Version = "Python "+new Version(FileVersionInfo.GetVersionInfo(fullPath).FileVersion).ToString(2);
            Name = useParentName ? (new DirectoryInfo(Path.GetDirectoryName(fullPath)).Parent.Name):(new DirectoryInfo(Path.GetDirectoryName(fullPath)).Name);
            DirectoryPath = Path.GetDirectoryName(fullPath);
            SetNameForDefaultEnvironment();
        }
        private void SetNameForDefaultEnvironment()
        {
            if (DirectoryPath.Equals(InfraConfiguration.BrimeTorEnvironmentDirectory,StringComparison.OrdinalIgnoreCase))
            {
                Name = InfraConfiguration.ProductName;
            }
        }

        public string Name { get; set; }
        public string DirectoryPath { get; }
        public string FullPath { get; }
        public string ToolTip => FullPath;

        public string Version { get; set; }
    }
}
