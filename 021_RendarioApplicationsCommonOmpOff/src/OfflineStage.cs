/*
 * Simulates a stage whose moves take effect at once. Move requires the Ready state, switches to
 * Moving, updates the axes selected by the mask and then returns to Ready. SetState raises
 * StateChanged for each of these transitions. Position returns a clone of the stored position
 * rather than the field itself. Jogging changes only the state and moves no axis, and Enable
 * brings the stage to Ready only from Disabled or Initialised.
 */
using System;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Types;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Omp.Offline
{
    /// <summary>
    /// Simulated stage: a move sets the position at once, passing through Moving and back to Ready
    /// and raising StateChanged on each change.
    /// </summary>
    internal class OfflineStage : OmpBaseOffline, IStage, IDisposable
    {
        /// <summary>
        /// Only Move changes it: an absolute move overwrites an axis, and a relative move adds to
        /// it.
        /// </summary>
        private readonly StagePosition _position = new StagePosition();
        /// <summary>
        /// The stage starts Ready, so Move works without calling Enable first.
        /// </summary>
        private StageState _state = StageState.Ready;

        public OfflineStage()
        {
            SpecimenHolderLoading = new AutomatedSpecimenHolderLoading();
        }

        public event EventHandler<EventArgs<StageState>> StateChanged;

        public StageState State
        {
            get
            {
                CheckIfDisposed();
                return _state;
            }
        }

        public void Enable()
        {
            CheckIfDisposed();
            // In any other state, such as Jogging, Enable leaves the state unchanged and raises no
            // event.
            if (_state == StageState.Disabled || _state == StageState.Initialised)
                SetState(StageState.Ready);
        }

        public StagePosition Position
        {
            get
            {
                CheckIfDisposed();
                return _position.Clone();
            }
        }

        public void Move(StagePosition position, bool relative, StageAxisMask axisMask)
        {
            CheckIfDisposed();
            // Moving while Jogging, or in any state other than Ready, throws, so StopJogging must
            // come first.
            if (_state != StageState.Ready)
                throw new InvalidOperationException($"Cannot move because the stage is {_state}.");
            // Subscribers see Moving before any axis changes and Ready after all of them have. For
            // example, a relative X move of 1e-4 from 2e-4 leaves X at 3e-4.
            SetState(StageState.Moving);
            // Each axis is tested separately, so a combined mask such as AxisX | AxisY moves both,
            // and axes outside the mask keep their values.
            if (axisMask.HasFlag(StageAxisMask.AxisX)) _position.X = relative ? _position.X + position.X : position.X;
            if (axisMask.HasFlag(StageAxisMask.AxisY)) _position.Y = relative ? _position.Y + position.Y : position.Y;
            if (axisMask.HasFlag(StageAxisMask.AxisZ)) _position.Z = relative ? _position.Z + position.Z : position.Z;
            if (axisMask.HasFlag(StageAxisMask.AxisA)) _position.A = relative ? _position.A + position.A : position.A;
            if (axisMask.HasFlag(StageAxisMask.AxisB)) _position.B = relative ? _position.B + position.B : position.B;
            SetState(StageState.Ready);
        }

        public void SafeMove(StagePosition position, bool relative, StageAxisMask axisMask)
        {
            // Calls Move directly, so it has the same Ready check and the same immediate result.
            Move(position, relative, axisMask);
        }

        /// <summary>
        /// X and Y ±1 mm, Z ±0.375 mm, A ±70°, B ±30° (lengths in m, angles in rad).
        /// </summary>
        public RangeData<double> GetAxesLimits(StageAxisMask axis)
        {
            CheckIfDisposed();
            // Only a single-axis value matches a case; a combined mask falls through to default
            // and throws.
            switch (axis)
            {
                case StageAxisMask.AxisX:
                case StageAxisMask.AxisY:
                    return new RangeData<double>(-1e-3, 1e-3);
                case StageAxisMask.AxisZ:
                    return new RangeData<double>(-0.375e-3, 0.375e-3);
                case StageAxisMask.AxisA:
                    // 70° is about 1.2217 rad and 30° about 0.5236 rad.
                    return new RangeData<double>(-70 * Math.PI / 180, 70 * Math.PI / 180);
                case StageAxisMask.AxisB:
                    return new RangeData<double>(-30 * Math.PI / 180, 30 * Math.PI / 180);
                default:
                    throw new ArgumentException($"Axis mask '{axis}' is not a single axis.");
            }
        }

        public void StartJogging(StageAxisMask axis, double velocity)
        {
            CheckIfDisposed();
            // Velocity and axis are ignored and the current state is not checked, so jogging can
            // start from any state, including Disabled.
            SetState(StageState.Jogging);
        }

        public void StopJogging(StageAxisMask axis)
        {
            CheckIfDisposed();
            if (_state == StageState.Jogging)
                SetState(StageState.Ready);
        }

        public ISpecimenHolderLoading SpecimenHolderLoading { get; }

        /// <summary>
        /// The offline instrument has no piezo stage (its configuration says NotAvailable).
        /// </summary>
        public IPiezoStage PiezoStage => null;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void SetState(StageState state)
        {
            _state = state;
            // Handlers run synchronously before SetState returns, and they receive the new state
            // even when it equals the old one.
            StateChanged?.Invoke(this, new EventArgs<StageState>(state));
        }
    }
}
