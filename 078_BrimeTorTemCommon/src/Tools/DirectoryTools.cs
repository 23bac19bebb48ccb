using System;
using System.IO;

namespace BrimeTor.TemCommon.Tools
{
	public static class DirectoryTools
	{
		public static void EnsureDirectoryExists(string directory)
		{
			if (!Directory.Exists(directory))
			{
				Directory.CreateDirectory(directory);
			}
		}

		/// <summary>
		/// Deletes the directory with all its contents without throwing.
		/// </summary>
		/// <returns>True if an error occurred, otherwise false.</returns>
		public static bool DeleteDirectoryAndContentsSafe(DirectoryInfo directory)
		{
			try
			{
				directory.Delete(true);
				return false;
			}
			catch (Exception)
			{
				return true;
			}
		}
	}
}
