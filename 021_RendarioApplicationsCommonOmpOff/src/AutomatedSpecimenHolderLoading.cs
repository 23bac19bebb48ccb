/*
 * Simulates automated loading of a specimen holder. BeginInsert and BeginRetract set a
 * transitional state and raise StateChanged. After 200 ms a task continuation sets the final state
 * and raises StateChanged again on a thread-pool thread. WaitForInsert and WaitForRetract poll the
 * state every 100 ms. Repeating the same operation is logged and ignored, while starting the
 * opposite one mid-transition throws.
 */
using System;
using System.Threading.Tasks;
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class AutomatedSpecimenHolderLoading : SpecimenHolderLoading, IAutomatedSpecimenHolderLoading
    {
        public AutomatedSpecimenHolderLoading() : base()
        {
            ClamshellDoor = new UserDoorHatch();
            PresenceDetection = new SpecimenHolderPresenceDetection();
            SpecimenHolderId = new SpecimenHolderId();
        }

        /// <summary>
        /// The empty delegate means the event is never null, even with no subscribers.
        /// </summary>
        public event EventHandler<EventArgs<AutomatedSpecimenHolderLoadingState>> StateChanged = delegate { };

        public void BeginInsert()
        {
            // Every other state, including HolderRetracted, starts an insertion. The ignored cases
            // return without raising StateChanged.
            switch (State)
            {
                case AutomatedSpecimenHolderLoadingState.Retracting:
                    throw new InvalidOperationException($"Cannot insert holder during {State}");
                case AutomatedSpecimenHolderLoadingState.Inserting:
                case AutomatedSpecimenHolderLoadingState.HolderInserted:
                    Log.Developer1.Information($"Holder is already in {State}");
                    return;
            }

            State = AutomatedSpecimenHolderLoadingState.Inserting;
            StateChanged?.Invoke(this, new EventArgs<AutomatedSpecimenHolderLoadingState>(State));

            // ContinueWith runs whatever the outcome of the delay task, so the final state is
            // always set. It is set on a thread-pool thread, not on the caller's thread.
            Task.Run(async () =>
            {
                await Task.Delay(_updateInterval);
            }).ContinueWith(_ =>
            {
                State = AutomatedSpecimenHolderLoadingState.HolderInserted;
                StateChanged?.Invoke(this, new EventArgs<AutomatedSpecimenHolderLoadingState>(State));
            });
        }

        public void WaitForInsert()
        {
            // Returns at once unless the state is Inserting, so call it after BeginInsert. The
            // wait lasts about 200 ms, plus up to 100 ms of polling slack.
            while (State == AutomatedSpecimenHolderLoadingState.Inserting)
            {
                System.Threading.Thread.Sleep(100);
            }
        }

        public void BeginRetract()
        {
            switch (State)
            {
                case AutomatedSpecimenHolderLoadingState.Retracting:
                case AutomatedSpecimenHolderLoadingState.HolderRetracted:
                    Log.Developer1.Information($"Holder is already in {State}");
                    return;
                case AutomatedSpecimenHolderLoadingState.Inserting:
                    // Retracting is refused while an insertion is still pending. Inserting while a
                    // retraction is pending is refused the same way.
                    throw new InvalidOperationException($"Cannot retract holder during {State}");
            }

            State = AutomatedSpecimenHolderLoadingState.Retracting;
            StateChanged?.Invoke(this, new EventArgs<AutomatedSpecimenHolderLoadingState>(State));

            Task.Run(async () =>
            {
                await Task.Delay(_updateInterval);
            }).ContinueWith(_ =>
            {
                State = AutomatedSpecimenHolderLoadingState.HolderRetracted;
                StateChanged?.Invoke(this, new EventArgs<AutomatedSpecimenHolderLoadingState>(State));
            });
        }

        public void WaitForRetract()
        {
            while (State == AutomatedSpecimenHolderLoadingState.Retracting)
            {
                System.Threading.Thread.Sleep(100);
            }
        }

        public AutomatedSpecimenHolderLoadingState State { get; private set; }

        public IUserDoorHatch ClamshellDoor { get; }

        public ISpecimenHolderPresenceDetection PresenceDetection { get; }

        public ISpecimenHolderId SpecimenHolderId { get; }

        /// <summary>
        /// Both insertion and retraction use this same 200 ms duration.
        /// </summary>
        private static readonly TimeSpan _updateInterval = TimeSpan.FromMilliseconds(200);
    }
}
