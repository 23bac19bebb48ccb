// Stand-in for the vendor's Sky RPC framework (assembly Sky): call context data that a caller
// puts in force for the calls made on its thread.
using System;

namespace Sky.CallContext
{
	/// <summary>
	/// Context data a caller attaches to the calls it makes.
	/// </summary>
	public class PublicCallContextData
	{
		[ThreadStatic]
		static PublicCallContextData current;

		/// <summary>
		/// The context in force on this thread, or null.
		/// </summary>
		public static PublicCallContextData Current
		{
			get { return current; }
			internal set { current = value; }
		}
	}
}

namespace Sky.CallContext.Clients
{
	/// <summary>
	/// Puts a context in force on this thread until disposed, then restores the one before.
	/// </summary>
	public sealed class CallContextSetting : IDisposable
	{
		readonly PublicCallContextData previous;

		public CallContextSetting(PublicCallContextData context)
		{
			previous = PublicCallContextData.Current;
			PublicCallContextData.Current = context;
		}

		public void Dispose()
		{
			PublicCallContextData.Current = previous;
		}
	}
}
