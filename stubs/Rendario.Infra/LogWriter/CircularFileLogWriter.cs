// Stand-in for the vendor's Rendario.Infra.LogWriter.CircularFileLogWriter (outside code, not here).
// Writes one tab-separated line per entry:
//   sequence \t yyyy-MM-dd HH:mm:ss.fff \t severity \t category \t originator \t process id \t thread id \t message
// Line breaks inside the message are written as "\n" escapes. When the file would pass its size
// limit it is renamed to "<name>.old" (one generation is kept) and a new file is started.
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;

namespace Rendario.Infra.LogWriter
{
	public class CircularFileLogWriter
	{
		public const string DateTimeFormat = "yyyy-MM-dd HH:mm:ss.fff";
		private static readonly string ProcessId = Process.GetCurrentProcess().Id.ToString();
		private readonly string filePath;
		private readonly long maximalSize;
		private readonly object fileLock = new object();
		private long sequence;

		public CircularFileLogWriter(string filePath, uint maximalSize)
		{
			this.filePath = filePath;
			this.maximalSize = maximalSize;
			string directory = Path.GetDirectoryName(Path.GetFullPath(filePath));
			Directory.CreateDirectory(directory);
		}

		public void Report(Severity severity, Category category, string originator, string message)
		{
			string text = (message ?? string.Empty).Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n").Replace("\t", "\\t");
			lock (fileLock)
			{
				sequence++;
				string line = string.Join("\t", sequence.ToString(), DateTime.Now.ToString(DateTimeFormat), severity.ToString(),
					category.ToString(), originator, ProcessId,
					Thread.CurrentThread.ManagedThreadId.ToString(), text) + "\n";
				byte[] bytes = Encoding.UTF8.GetBytes(line);
				FileInfo info = new FileInfo(filePath);
				if (info.Exists && info.Length + bytes.Length > maximalSize)
				{
					string oldPath = filePath + ".old";
					File.Delete(oldPath);
					File.Move(filePath, oldPath);
				}

				using (FileStream stream = new FileStream(filePath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite | FileShare.Delete))
				{
					stream.Write(bytes, 0, bytes.Length);
				}
			}
		}
	}
}
