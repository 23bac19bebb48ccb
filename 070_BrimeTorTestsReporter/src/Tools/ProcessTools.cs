/*
 * Opens a document through the shell's open verb, so its associated program starts; the call
 * returns without waiting for that program.
 */
namespace BrimeTor.TestsReporter.Tools
{
    using System.Diagnostics;

    public static class ProcessTools
    {
        public static void Open(string pathDocument)
        {
            Process p = new Process();
            p.StartInfo = new ProcessStartInfo();
            p.StartInfo.FileName = pathDocument;
            p.StartInfo.UseShellExecute = true;
            p.StartInfo.Verb = "open";
            p.Start();
        }
    }
}
