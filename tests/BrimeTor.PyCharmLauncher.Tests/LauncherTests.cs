/*
 * Calls the PyCharmLauncher entry point in-process with a missing folder followed by a folder
 * holding bin/pycharm64.exe, which here is a shell script that writes a marker file. The test
 * expects the launcher to skip the missing folder and start the executable in the second one. It
 * polls for up to about five seconds for the marker, because the script may finish after Main
 * returns.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using NUnit.Framework;

namespace BrimeTor.PyCharmLauncher.Tests
{
	[TestFixture]
	public class LauncherTests
	{
		[Test]
		public void Main_FolderArgumentWithPyCharm_StartsItsExecutable()
		{
			string folder = Path.Combine(Path.GetTempPath(), "PyCharmLauncherTest-" + Guid.NewGuid().ToString("N"));
			string binFolder = Path.Combine(folder, "bin");
			string marker = Path.Combine(folder, "started.txt");
			Directory.CreateDirectory(binFolder);
			string executable = Path.Combine(binFolder, "pycharm64.exe");
			File.WriteAllText(executable, "#!/bin/sh\necho started > \"" + marker + "\"\n");
			// chmod makes the script executable so it can be started despite its .exe name.
			Process.Start("chmod", "+x \"" + executable + "\"").WaitForExit();

			var entryPoint = Assembly.Load("BrimeTor.PyCharmLauncher").EntryPoint;
			entryPoint.Invoke(null, new object[] { new[] { Path.Combine(folder, "missing"), folder } });

			for (int i = 0; i < 50 && !File.Exists(marker); i++)
			{
				Thread.Sleep(100);
			}
			Assert.That(File.Exists(marker), Is.True);
			Directory.Delete(folder, true);
		}
	}
}
