/*
 * Public entry point that wires together one RecordCollection, the LogFileProcessor that fills it,
 * and an Updater that periodically refreshes that processor. OpenFiles adds files and parses them
 * once. After that, AutoRefresh starts or stops the Updater's background thread, which keeps
 * appending newly logged messages. CloseFiles empties the records so that a new set of files can
 * be opened.
 */
namespace BraroTec.BrimeTor.Orc.CSharp.Diagnostics
{
    public class LogFileProcessingService : ILogFileProcessingService, System.IDisposable
    {
        private readonly RecordCollection records;
        private readonly LogFileProcessor logFileProcessor;
        private readonly Updater updater;

        private bool disposed;
        private bool autoRefresh;

        public LogFileProcessingService()
        {
            records = new RecordCollection();
            disposed = false;
            autoRefresh = false;
            logFileProcessor = new LogFileProcessor(records);
            updater = new Updater();
            updater.RegisterClient(logFileProcessor);
        }

        public bool AutoRefresh
        {
            get
            {
                return autoRefresh;
            }
            set
            {
                // Acting only on a real change keeps the updater's Start and Stop calls paired.
                if (value == autoRefresh)
                {
                    return;
                }
                if (value)
                {
                    updater.Start();
                }
                else
                {
                    updater.Stop();
                }
                autoRefresh = value;
            }
        }

        public IRecordCollection Records
        {
            get
            {
                return records;
            }
        }

        /// <summary>
        /// Parse runs straight after the files are added. Calling OpenFiles again before CloseFiles
        /// makes AddFile throw, because parsing has frozen the file set.
        /// </summary>
        public void OpenFiles(System.Collections.Generic.IEnumerable<string> filePaths)
        {
            foreach(string filePath in filePaths)
            {
                logFileProcessor.AddFile(filePath);
            }
            logFileProcessor.Parse();
        }

        public void CloseFiles()
        {
            logFileProcessor.Close();
        }

        /// <summary>
        /// Stops a running updater thread and disposes the parser.
        /// </summary>
        public void Dispose()
        {
            if (disposed)
            {
                return;
            }
            disposed = true;
            // Going through the property stops and joins the updater thread first, so no Refresh
            // can run while the processor is being disposed.
            AutoRefresh = false;
            logFileProcessor.Dispose();
        }
    }
}
