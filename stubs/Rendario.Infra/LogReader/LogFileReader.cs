// Stand-in for the vendor's Rendario.Infra.LogReader.LogFileReader (outside code, not here).
// Reads back the files of the CircularFileLogWriter stand-in (one tab-separated line per entry:
// sequence, time, severity, category, originator, process id, thread id, escaped message), keeps
// the messages that pass each file's filter and orders the messages of all files by time.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Rendario.Infra.LogReader
{
	public class LogFileReader : IDisposable
	{
		private readonly List<LogFile> files = new List<LogFile>();
		private FilterSpec filter = new FilterSpec();
		private List<LogMessage> messages = new List<LogMessage>();

		public class RefreshResult
		{
			internal RefreshResult(int numOfMessages)
			{
				NumOfMessages = numOfMessages;
			}

			public int NumOfMessages { get; }
		}

		public int NumOfMessages => messages.Count;

		/// <summary>A copy of the current filters; change it and hand it to SetFilter.</summary>
		public FilterSpec Filter => filter.Copy();

		public LogFile Open(string filePath)
		{
			if (!File.Exists(filePath))
			{
				throw new FileNotFoundException("Log file not found.", filePath);
			}
			var logFile = new LogFile(filePath);
			files.Add(logFile);
			return logFile;
		}

		public void SetFilter(FilterSpec filterSpec)
		{
			filter = filterSpec.Copy();
		}

		/// <summary>
		/// Reads all opened files again. This stand-in supports only the whole content (0, 0).
		/// </summary>
		public RefreshResult Refresh(int maxNumOfMessages, int maxAge)
		{
			if (maxNumOfMessages != 0 || maxAge != 0)
			{
				throw new NotSupportedException("Only Refresh(0, 0) (whole content) is supported.");
			}
			var read = new List<LogMessage>();
			foreach (LogFile logFile in files)
			{
				read.AddRange(ReadFile(logFile).Where(m => filter[logFile].Passes(m.Message)));
			}
			messages = read.OrderBy(m => m.DateTime).ToList();
			return new RefreshResult(messages.Count);
		}

		public LogMessage GetMessage(int index)
		{
			List<LogMessage> current = messages;
			return index >= 0 && index < current.Count ? current[index] : LogMessage.Null;
		}

		public void Close(LogFile logFile)
		{
			files.Remove(logFile);
			messages = messages.Where(m => m.File != logFile).ToList();
		}

		public void Dispose()
		{
			files.Clear();
			messages = new List<LogMessage>();
		}

		private static IEnumerable<LogMessage> ReadFile(LogFile logFile)
		{
			string content;
			using (var stream = new FileStream(logFile.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
			using (var streamReader = new StreamReader(stream, Encoding.UTF8))
			{
				content = streamReader.ReadToEnd();
			}
			// Only whole lines: the last one may still be being written.
			string[] lines = content.Substring(0, content.LastIndexOf('\n') + 1).Split('\n');
			foreach (string line in lines)
			{
				string[] fields = line.Split('\t');
				if (fields.Length != 8 || !ulong.TryParse(fields[0], out ulong sequence) ||
				    !DateTime.TryParseExact(fields[1], LogWriter.CircularFileLogWriter.DateTimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dateTime))
				{
					continue;
				}
				yield return new LogMessage(sequence, dateTime, Unescape(fields[7]), logFile);
			}
		}

		private static string Unescape(string text)
		{
			var builder = new StringBuilder(text.Length);
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (c == '\\' && i + 1 < text.Length)
				{
					char next = text[++i];
					builder.Append(next == 'n' ? '\n' : next == 'r' ? '\r' : next == 't' ? '\t' : next);
				}
				else
				{
					builder.Append(c);
				}
			}
			return builder.ToString();
		}
	}
}
