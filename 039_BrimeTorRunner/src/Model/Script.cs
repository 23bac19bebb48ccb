/*
 * Holds what a scan learned about one script file: its path and working directory, the entry
 * point, client and archive flags, and the annotation texts. Only FileName and FileNameFull change
 * after construction, through AddRelativePathToName.
 */
using System.IO;

namespace BrimeTor.Runner.Model
{
    public class Script
    {
        public string FilePath { get; }

        public string FileName { get; private set; }
        public string WorkingDirectory { get; }

        public bool IsAnnotated { get; }
        public bool IsEntryPoint { get; }
        
        public bool IsBrimeTor { get; }
        public bool IsZipArchive { get; }

        public string FileNameFull { get; private set; }
        public string ImagePath { get; }
        public string Name { get; }
        public string Description { get; }
        public string Comment { get; }

        public Script(string filePath, string workingDirectory, bool isAnnotated, bool isEntryPoint, bool isBrimeTor, bool isZipArchive, string imagePath, string name, string description, string comment)
        {
            FilePath = filePath;

            // Example: a path ending in run.py gives FileName run and FileNameFull run.py.
            FileName = Path.GetFileNameWithoutExtension(FilePath);
            FileNameFull = Path.GetFileName(FilePath);

            WorkingDirectory = workingDirectory;

            IsAnnotated = isAnnotated;
            IsEntryPoint = isEntryPoint;
            IsBrimeTor = isBrimeTor;
            IsZipArchive = isZipArchive;

            ImagePath = imagePath;
            Name = name;
            Description = description;
            Comment = comment;
        }

        /// <summary>
        /// Prepends the prefix exactly as given, so the caller supplies the trailing separator:
        /// sub\ turns run into sub\run. A second call adds the prefix again.
        /// </summary>
        public void AddRelativePathToName(string relativePath)
        {
            FileName = relativePath + FileName;
            FileNameFull = relativePath + FileNameFull;
        }
    }
}
