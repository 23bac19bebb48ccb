// Stand-in for the vendor's Rendario.Infra.LogReader.LogFile (outside code, not here): one log file
// opened by a LogFileReader.
namespace Rendario.Infra.LogReader
{
	public class LogFile
	{
		internal LogFile(string fileName)
		{
			FileName = fileName;
		}

		public string FileName { get; }
	}
}
