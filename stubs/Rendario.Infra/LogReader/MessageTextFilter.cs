// Stand-in for the vendor's Rendario.Infra.LogReader.MessageTextFilter (outside code, not here):
// matches the message text against a plain text or a regular expression.
using System.Text.RegularExpressions;

namespace Rendario.Infra.LogReader
{
	public class MessageTextFilter
	{
		private readonly Regex regex;
		private readonly FilterType filterType;

		public MessageTextFilter(string text, bool matchCase, bool isRegularExpression, FilterType filterType)
		{
			string pattern = isRegularExpression ? text : Regex.Escape(text);
			regex = new Regex(pattern, matchCase ? RegexOptions.None : RegexOptions.IgnoreCase);
			this.filterType = filterType;
		}

		internal bool Passes(string message)
		{
			return filterType == FilterType.IncludeAll && regex.IsMatch(message);
		}
	}
}
