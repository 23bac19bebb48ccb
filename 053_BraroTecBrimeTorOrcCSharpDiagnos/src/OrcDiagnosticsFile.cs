/*
 * Pairs a reader LogFile handle with its path and a validity flag. LogFileProcessor invalidates
 * the wrapper when it closes the file, and nothing sets the flag back to true.
 */
namespace BraroTec.BrimeTor.Orc.CSharp.Diagnostics
{
    public class OrcDiagnosticsFile
    {
        internal OrcDiagnosticsFile(Rendario.Infra.LogReader.LogFile logFile)
        {
            LogFile = logFile;
            FilePath = logFile.FileName;
            IsValid = true;
        }

        internal Rendario.Infra.LogReader.LogFile LogFile { get; }

        public string FilePath { get; }

        public bool IsValid { get; private set; }

        public void Invalidate()
        {
            IsValid = false;
        }
    }
}
