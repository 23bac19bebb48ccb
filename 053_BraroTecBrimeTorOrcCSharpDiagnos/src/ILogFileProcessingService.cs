/*
 * Contract for opening and closing log files, reading the parsed records and switching periodic
 * refresh on or off.
 */
namespace BraroTec.BrimeTor.Orc.CSharp.Diagnostics
{
    public interface ILogFileProcessingService
    {
        bool AutoRefresh { get; set; }

        IRecordCollection Records { get; }

        void OpenFiles(System.Collections.Generic.IEnumerable<string> filePaths);

        void CloseFiles();
    }
}
