/*
 * Holds the atom probe tomography experiment state, which starts as Unknown, and refuses some
 * direct changes between known states.
 */
using System;
using System.Collections.Generic;

using BrimeTor.Upc.Interface;
using BrimeTor.Upc.Interface.Enumerations;


// ReSharper disable once CheckNamespace
namespace BrimeTor.Upc.Offline
{
	public class AptExperimentState: IAptExperimentState
	{
		public UpcAptExperimentState Value
		{
			get {
				return state;
			}
			set
			{
				// A change is refused only when neither side is Unknown and the current state has
				// a listed target other than the new value; e.g. Idle to Idle throws because Idle
				// allows only ReadyForBlanking, while anything to or from Unknown passes.
				if (state != UpcAptExperimentState.Unknown &&
					value != UpcAptExperimentState.Unknown &&
					allowedDirectTransitions.TryGetValue(state, out var allowedState) &&
					allowedState != value)
					throw new InvalidOperationException(
						$"Switching Atom Probe Tomography state from '{state}' to '{value}' is not allowed.");
				state = value;
			}
		}

		private UpcAptExperimentState state = UpcAptExperimentState.Unknown;

		/// <summary>
		/// Each key maps to its single permitted next state; states without an entry may switch to
		/// anything.
		/// </summary>
		private readonly Dictionary<UpcAptExperimentState, UpcAptExperimentState> allowedDirectTransitions =
			new Dictionary<UpcAptExperimentState, UpcAptExperimentState>
			{
				{
					UpcAptExperimentState.Idle, UpcAptExperimentState.ReadyForBlanking
				},
				{
					UpcAptExperimentState.ReadyForBlanking, UpcAptExperimentState.Idle
				},
			};
		public bool Available => true;
	}
}
