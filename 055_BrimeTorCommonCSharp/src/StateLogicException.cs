using System;

namespace BrimeTor.Common.CSharp
{
	/// <summary>
	/// Exception that can occur during state logic usage.
	/// May be thrown by State.TryToGetLeavingTransition
	/// (More frequent exceptions are reported via return code)
	/// </summary>
	public class StateLogicException : Exception
	{
		/// <summary>
		/// Creates instance of the StateLogicException exception
		/// </summary>
		/// <param name="message">Description of the problem</param>
		public StateLogicException(string message) : base(message)
		{
		}


		/// <summary>
		/// Creates instance of the StateLogicException exception with information about problematic state/transition
		/// </summary>
		/// <param name="message">Description of the problem</param>
		/// <param name="state">Optional state that was involved in the problem</param>
		/// <param name="transition">Optional transition that was involved in the problem</param>
		public StateLogicException(string message, string state, string transition) : base(message)
		{
			// Either value may be null when the problem has no state or no transition.
			this.State = state;
			this.Transition = transition;
		}


		/// <summary>
		/// Source state involved in the problem (if any) For example if transition is not defined for state.
		/// </summary>
		public string State { get; private set; }


		/// <summary>
		/// Transition involved in the problem (if any) For example if target state for transition is not defined.
		/// </summary>
		public string Transition { get; private set; }
	}
}
