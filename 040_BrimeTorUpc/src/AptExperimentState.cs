/*
 * Holds a single experiment state that starts as Unknown and is checked against a transition table
 * on each assignment.
 */
using System;
using System.Collections.Generic;
using BrimeTor.Upc.Interfaces;
using BrimeTor.Upc.Interfaces.Enumerations;

namespace BrimeTor.Upc
{
    public class AptExperimentState : IAptExperimentState
    {
        private UpcAptExperimentState state = UpcAptExperimentState.Unknown;

        /// <summary>
        /// Each key names the only state it may switch to directly: Ready goes only to Active and
        /// Active only to Ready, so even reassigning Ready while in Ready throws. States missing
        /// from the table may switch to anything.
        /// </summary>
        private readonly Dictionary<UpcAptExperimentState, UpcAptExperimentState> allowedDirectTransitions =
            new Dictionary<UpcAptExperimentState, UpcAptExperimentState>
            {
                {UpcAptExperimentState.Ready, UpcAptExperimentState.Active},
                {UpcAptExperimentState.Active, UpcAptExperimentState.Ready}
            };

        public UpcAptExperimentState Value
        {
            get => state;
            set
            {
                // Moving to or from Unknown skips the table, so Unknown can be entered from any
                // state and left for any state.
                if (state != UpcAptExperimentState.Unknown &&
                    value != UpcAptExperimentState.Unknown &&
                    allowedDirectTransitions.TryGetValue(state, out var targetState) &&
                    targetState != value)
                {
                    throw new InvalidOperationException(
                        $"Switching Atom Probe Tomography state from '{state}' to '{value}' is not allowed.");
                }

                state = value;
            }
        }

        public bool Available => true;
    }
}
