/*
 * Follows a growing text file and raises LineAdded once for each complete line appended since the
 * last read. Start sets up a FileSystemWatcher for last-write changes, and each Changed event
 * reopens the file, reads from the byte offset in lastPosition and advances it. Start and Stop
 * must alternate; each throws when called in the wrong state.
 */
using BrimeTor.TestsRunnerUI.Base;
using BrimeTor.TestsRunnerUI.Base.EventArgs;
using System;
using System.IO;

namespace BrimeTor.TestsRunnerUI.FileIO
{
    public class TextFileWatcher
    {
        private string filePath;
        private bool isRunning = false;
        /// <summary>
        /// Byte offset of the first unread byte; Stop leaves it as is, so a later Start resumes
        /// there.
        /// </summary>
        private long lastPosition = 0;

        private FileSystemWatcher fileSystemWatcher;

        public event LineAddedEventHandler LineAdded;

        public void Start(string location, string fileName)
        {
            this.filePath = Path.Combine(location, fileName);

            if (isRunning)
            {
                throw new InvalidOperationException("Cannot start TextFileWatcher because it is already running.");
            }

            this.isRunning = true;

            // An empty location watches the current directory; fileName acts as the watcher's
            // filter.
            this.fileSystemWatcher = new FileSystemWatcher(string.IsNullOrEmpty(location) ? "." : location, fileName);
            this.fileSystemWatcher.NotifyFilter = NotifyFilters.LastWrite;
            this.fileSystemWatcher.EnableRaisingEvents = true;
            this.fileSystemWatcher.Changed += FileSystemWatcher_FileChanged;
        }

        public void Stop()
        {
            if (!isRunning)
            {
                throw new InvalidOperationException("Cannot stop TextFileWatcher which is not running.");
            }

            this.isRunning = false;

            this.fileSystemWatcher.Changed -= FileSystemWatcher_FileChanged;
        }

        private void FileSystemWatcher_FileChanged(object source, FileSystemEventArgs e)
        {
            // ReadWrite sharing lets the file be opened while the writing process still has it
            // open.
            using (FileStream fs = new FileStream(this.filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                using (var reader = new StreamReader(fs))
                {
                    // The reader has buffered nothing yet, so seeking the underlying stream sets
                    // where ReadToEnd starts.
                    fs.Seek(this.lastPosition, SeekOrigin.Begin);

                    string line;
                    string text = reader.ReadToEnd();
                    // Cuts after the last line break. Example: a\nb\nc gives end 4, raises a and b
                    // and holds back c; with no line break, end is 0 and nothing is raised.
                    int end = text.LastIndexOf('\n') + 1;

                    using (var lines = new StringReader(text.Substring(0, end)))
                    {
                        while ((line = lines.ReadLine()) != null)
                        {
                            // Handlers run on the thread that raises the watcher's Changed event,
                            // since no SynchronizingObject is set.
                            LineAdded?.Invoke(this, new LineAddedEventArgs(line));
                        }
                    }

                    // The stream position follows the reader's buffer, so it ends at end of file.
                    // A last line without a line break is held back and read again, whole, once
                    // its line break has been written.
                    this.lastPosition = fs.Position - reader.CurrentEncoding.GetByteCount(text.Substring(end));
                }
            }
        }
    }  
}
