using System.Threading;

namespace BrimeTor.Common.CSharp
{
	/// <summary>
	/// Helpers shared by the state machines of the transport and ORC layers
	/// </summary>
	public static class StateLogicHelper
	{
		public static string ProvideTransitionErrorMessage(string state, string transition)
		{
			return string.Format("Transition '{0}' is not allowed in state '{1}'", transition, state);
		}

		public static bool IsMonitorEntered(object stateLock)
		{
			return Monitor.IsEntered(stateLock);
		}
	}
}
