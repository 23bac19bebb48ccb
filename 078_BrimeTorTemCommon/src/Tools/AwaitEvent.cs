using System;
using System.Threading;

namespace BrimeTor.TemCommon.Tools
{
	public static class AwaitEvent
	{
		/// <summary>
		/// Subscribes before running the action, so an event raised inside the action counts, then waits until an
		/// event whose argument meets the condition arrives. Exceptions of the action propagate unchanged.
		/// </summary>
		/// <exception cref="TimeoutException">No matching event arrived within the timeout.</exception>
		public static void RunAndWaitForEvent<T>(Action action, Action<EventHandler<T>> subscribe, Action<EventHandler<T>> unsubscribe,
			Func<T, bool> condition, TimeSpan timeout, string timeoutMessage)
		{
			using (var received = new ManualResetEventSlim(false))
			{
				EventHandler<T> handler = (sender, args) =>
				{
					if (condition(args))
					{
						received.Set();
					}
				};
				subscribe(handler);
				try
				{
					action();
					if (!received.Wait(timeout))
					{
						throw new TimeoutException(timeoutMessage);
					}
				}
				finally
				{
					unsubscribe(handler);
				}
			}
		}
	}
}
