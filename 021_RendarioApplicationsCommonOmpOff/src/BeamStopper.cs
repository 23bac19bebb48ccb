/*
 * Simulates a beam stopper that starts Retracted. Each command blocks the caller for two seconds
 * and then stores the new state, with no transition checks and no events.
 */
using System.Threading;
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class BeamStopper : OmpBaseOffline, IBeamStopper
    {
        public bool IsAvailable => true;

        public BeamStopperState State { get; private set; } = BeamStopperState.Retracted;

        public void Insert()
        {
            ChangeState(BeamStopperState.Inserted);
        }

        public void InsertHalfway()
        {
            ChangeState(BeamStopperState.HalfInserted);
        }

        public void Retract()
        {
            ChangeState(BeamStopperState.Retracted);
        }

        private void ChangeState(BeamStopperState newState)
        {
            // The sleep comes before the assignment, so State still reports the old position while
            // the move is simulated.
            Thread.Sleep(2000);
            State = newState;
        }
    }
}
