// Stand-in for the vendor's Rendario.Infra.LogReader.FilterSpec (outside code, not here): the
// filters of a LogFileReader, one FileFilter per opened file.
using System.Collections.Generic;

namespace Rendario.Infra.LogReader
{
	public class FilterSpec
	{
		private readonly Dictionary<LogFile, FileFilter> fileFilters = new Dictionary<LogFile, FileFilter>();

		public FileFilter this[LogFile logFile]
		{
			get
			{
				if (!fileFilters.TryGetValue(logFile, out FileFilter fileFilter))
				{
					fileFilter = new FileFilter();
					fileFilters[logFile] = fileFilter;
				}
				return fileFilter;
			}
		}

		internal FilterSpec Copy()
		{
			var copy = new FilterSpec();
			foreach (KeyValuePair<LogFile, FileFilter> pair in fileFilters)
			{
				copy.fileFilters[pair.Key] = new FileFilter { ApplicationMsgFilter = pair.Value.ApplicationMsgFilter };
			}
			return copy;
		}

		/// <summary>Filter of one file; a null ApplicationMsgFilter keeps every message.</summary>
		public class FileFilter
		{
			public MessageTextFilter ApplicationMsgFilter { get; set; }

			internal bool Passes(string message)
			{
				return ApplicationMsgFilter == null || ApplicationMsgFilter.Passes(message);
			}
		}
	}
}
