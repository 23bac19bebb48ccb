using System;
using System.Diagnostics;
using System.Threading;

namespace BrimeTor.TemCommon.Tools
{
	public static class Retry
	{
		private static readonly TimeSpan PollingPeriod = TimeSpan.FromMilliseconds(100);

		/// <summary>
		/// Evaluates the condition until it holds or the timeout has passed; the result tells whether it held.
		/// </summary>
		public static bool RetryUntil(Func<bool> condition, TimeSpan timeout)
		{
			var stopwatch = Stopwatch.StartNew();
			while (!condition())
			{
				if (stopwatch.Elapsed >= timeout)
				{
					return false;
				}

				Thread.Sleep(PollingPeriod);
			}

			return true;
		}
	}
}
