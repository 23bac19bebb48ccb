using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Types;
using Rendario.Applications.Common.Types;
using System;

namespace Rendario.Applications.Common.Omp.Offline
{
    public class Biprism : IBiprism
    {
        private bool _enabled = false;
        private double _angle;

        public event EventHandler<BiprismState> BiprismStateChanged;
        public event EventHandler<BiprismRotationState> BiprismRotationStateChanged;
        public event EventHandler<BiprismVoltageState> BiprismVoltageStateChanged;

        /// <summary>
        /// Both enabling and disabling raise BiprismStateChanged with the resulting state.
        /// </summary>
        public void Enable(bool value)
        {
            _enabled = value;
            BiprismStateChanged?.Invoke(this, State);
        }

        public bool IsMotorizedRotationAvailable => true;

        /// <summary>
        /// Enables without raising any event.
        /// </summary>
        public void Recover()
        {
            _enabled = true;
        }

        /// <summary>
        /// Gets the biprism state.
        /// </summary>
        public BiprismState State
        {
            get
            {
                // State, RotationState and VoltageState all follow the single enabled flag.
                if (_enabled) return BiprismState.On;
                return BiprismState.Off;
            }
        }

        /// <summary>
        /// Gets the biprism rotation state of this biprism.
        /// </summary>
        public BiprismRotationState RotationState
        {
            get
            {
                if (_enabled) return BiprismRotationState.Ready;
                return BiprismRotationState.Invalid;
            }
        }

        /// <summary>
        /// Gets or sets the rotation angle of the biprism in radiants.
        /// </summary>
        public double Angle
        {
            get
            {
                return _angle;
            }
            set
            {
                _angle = value;
                // Any value is stored; AngleRange is reported but not enforced, and the event
                // always reports Ready.
                BiprismRotationStateChanged?.Invoke(this, BiprismRotationState.Ready);
            }
        }

        /// <summary>
        /// Gets the rotation angle range of the biprism in radiants.
        /// </summary>
        public Rendario.Applications.Common.Types.RangeData<double> AngleRange
        {
            get
            {
                // About ±105 degrees expressed in radians.
                return new Rendario.Applications.Common.Types.RangeData<double>(-1.8326, 1.8326);
            }
        }

        public void CancelRotation()
        {
        }

        /// <summary>
        /// Gets the state of this biprism voltage.
        /// </summary>
        public BiprismVoltageState VoltageState
        {
            get
            {
                if (_enabled) return BiprismVoltageState.Ready;
                return BiprismVoltageState.Invalid;
            }
        }

        private double _voltage = 100;

        /// <summary>
        /// Gets or sets the voltage of the biprism in V (-1000 - +1000 V).
        /// </summary>
        public double Voltage
        {
            get { return _voltage; }
            set
            {
                // VoltageRange is not enforced here; any value is stored and Ready reported.
                _voltage = value;
                BiprismVoltageStateChanged?.Invoke(this, BiprismVoltageState.Ready);
            }
        }

        /// <summary>
        /// Gets the voltage range of the biprism.
        /// </summary>
        public Rendario.Applications.Common.Types.RangeData<double> VoltageRange
        {
            get
            {
                return new Rendario.Applications.Common.Types.RangeData<double>(-1000, 1000);
            }
        }
    }
}
