// Stand-in for the vendor's Rendario.Infra.LogReader.LogMessage (outside code, not here): one entry
// read back from a file of the CircularFileLogWriter stand-in. An index outside the reader's
// messages gives the null message (IsNull, id 0, DateTime.MinValue).
using System;

namespace Rendario.Infra.LogReader
{
	public class LogMessage
	{
		internal static readonly LogMessage Null = new LogMessage(0, DateTime.MinValue, string.Empty, null);

		internal LogMessage(ulong messageId, DateTime dateTime, string message, LogFile file)
		{
			MessageID = messageId;
			DateTime = dateTime;
			Message = message;
			File = file;
		}

		public ulong MessageID { get; }

		public DateTime DateTime { get; }

		public string Message { get; }

		public LogFile File { get; }

		public bool IsNull => File == null;
	}
}
