/*
 * Times a using block: the stopwatch starts on construction, and Dispose passes the elapsed
 * milliseconds to the callback. With isInUse false nothing is timed and Dispose does nothing.
 */
using System;
using System.Diagnostics;

namespace BrimeTor.Common.CSharp.Utilities
{
	public class HandyStopwatch : IDisposable
	{
		private readonly bool isInUse;
		private readonly Stopwatch stopwatch;
		private readonly Action<double> evaluationAction;


		public HandyStopwatch(Action<double> evaluationAction, bool isInUse = true)
		{
			this.isInUse = isInUse;
			if (!this.isInUse)
			{
				return;
			}

			this.evaluationAction = evaluationAction;
			this.stopwatch = new Stopwatch();
			this.stopwatch.Start();
		}

		public HandyStopwatch(string prefix, bool isInUse = true) : this(d => WriteTrace(prefix, d), isInUse)
		{
		}


		public void Dispose()
		{
			if (this.isInUse)
			{
				this.stopwatch.Stop();
				evaluationAction(this.stopwatch.Elapsed.TotalMilliseconds);
			}
		}


		public static void WriteTrace(string prefix, double durationInMilliseconds)
		{
			// Example: prefix "Load: " and 12.3456 ms are traced as "Load: 12.346".
			Trace.WriteLine(prefix + $"{durationInMilliseconds:F3}");
		}
	}
}
