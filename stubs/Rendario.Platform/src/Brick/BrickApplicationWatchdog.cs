// Stand-in for the vendor's Common.Brick.BrickApplicationWatchdog (outside code, not here): tells
// whether a BrickBox application (a process of that name) runs on this machine.
using System.Diagnostics;

namespace Common.Brick
{
	public class BrickApplicationWatchdog
	{
		public bool IsBrickBoxApplicationRunning(string applicationName)
		{
			var processes = Process.GetProcessesByName(applicationName);
			foreach (var process in processes)
				process.Dispose();
			return processes.Length > 0;
		}
	}
}
