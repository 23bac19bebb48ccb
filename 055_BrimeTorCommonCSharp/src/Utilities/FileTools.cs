using System.IO;

namespace BrimeTor.Common.CSharp.Utilities
{
	public static class FileTools
	{
		public static void DeleteFileSafe(string path)
		{
			// A missing file is a no-op, and any delete failure is silently swallowed.
			if (File.Exists(path))
			{
				try
				{
					File.Delete(path);
				}
				catch
				{
					// suppressed without even log messages (for the non-project tests we cannot log since there is no log infra)
				}
			}
		}
	}
}
