using System;

namespace BrimeTor.Common.CSharp
{
	/// <summary>
	/// Generic variant of EventArgs, so there is no need to create own class for each typed event argument
	/// </summary>
	public class EventArgs<T> : EventArgs
	{
		/// <summary>
		/// Data is set only here, so it stays fixed once the event is raised.
		/// </summary>
		public EventArgs(T data)
		{
			this.Data = data;
		}

		public T Data { get; private set; }
	}
}
