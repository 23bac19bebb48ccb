/*
 * Dumps bytes to Trace as a hex listing, 16 bytes per line, with the hex column and a
 * printable-character column side by side.
 */
using System.Text;
using System.Diagnostics;

namespace BrimeTor.Common.CSharp.Utilities
{
	public static class BinaryDataHelper
	{
		public static void WriteTraceSegments16(byte[] bytes)
		{
			int i = 0;
			var sbHeader = new StringBuilder();
			var sbData = new StringBuilder();
			foreach (var val in bytes)
			{
				string sH = string.Format("{0:X2}", val);
				string sD = ByteToPrintableCharacter(val);
				sbHeader.Append(sH + " ");
				sbData.Append(sD);

				i++;
				// After every 16th byte the line is flushed; after the 8th an extra space splits
				// it into two groups of eight.
				if (i > 0 && i % 16 == 0)
				{
					string s = sbHeader.ToString().TrimEnd() + "    " + sbData.ToString().TrimEnd();
					Trace.WriteLine(s);
					sbHeader = new StringBuilder();
					sbData = new StringBuilder();
				}
				else if (i > 0 && i % 8 == 0)
				{
					sbHeader.Append(" ");
					sbData.Append(" ");
				}
			}

			if (sbHeader.Length > 0)
			{
				// The last, partial line is padded to full width, so 20 bytes give one full line
				// and a four-byte line aligned under it.
				string s = sbHeader.ToString().TrimEnd().PadRight(16 * 3) + "    " + sbData.ToString().TrimEnd().PadRight(16);
				Trace.WriteLine(s);
			}
		}

		public static string ByteToPrintableCharacter(byte b)
		{
			if (b >= 32 && b <= 126)
				return "" + (char)b;
			else
				return ".";
		}
	}
}
