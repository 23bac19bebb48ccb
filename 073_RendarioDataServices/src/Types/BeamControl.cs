using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
    /// <summary>
    /// Represents the attributes required to control the beam.
    /// </summary>
    [DataContract]
    public class BeamControl
    {
        /// <summary>
        /// Backing field.  Backs the public BeamCurrent.
        /// </summary>
        [DataMember]
        private double _beamCurrent;

        /// <summary>
        /// Backing field.  Backs the public AccelerationVoltage.
        /// </summary>
        [DataMember]
        private double _accelerationVoltage;

        /// <summary>
        /// Gets/Sets the beam type.  This can be Electron or Ion.
        /// </summary>
        [DataMember]
        public BeamType BeamType { get; set; }

        /// <summary>
        /// Represents a boolean which indicates whether the BeamCurrent was set.
        /// BeamCurrent contains a valid value only if BeamCurrentIsSet is true;
        /// </summary>
        [DataMember]
        internal bool BeamCurrentIsSet { get; set; }

        /// <summary>
        /// Gets/Sets the beamCurrent in Amps.  
        /// BeamCurrent contains a valid value only if BeamCurrentIsSet is true;
        /// </summary>
        [DataMember]
        public double BeamCurrent
        {
            // The value is meaningful only while BeamCurrentIsSet is true; an unset value reads as
            // 0.
            get => _beamCurrent;
            set
            {
                _beamCurrent = value;
                // Any assignment marks the value as set, including 0, so the flag is the only way
                // to tell an unset value from zero.
                BeamCurrentIsSet = true;
            }
        }

        /// <summary>
        /// Represents a boolean which indicates whether the AccelerationVoltage was set.
        /// AccelerationVoltage contains a valid value only if AccelerationVoltageIsSet is true;
        /// </summary>
        [DataMember]
        internal bool AccelerationVoltageIsSet { get; set; }

        /// <summary>
        /// Gets/Sets the accelerationVoltage in Volts.
        /// AccelerationVoltage contains a valid value only if AccelerationVoltageIsSet is true;
        /// </summary>
        [DataMember]
        public double AccelerationVoltage
        {
            get => _accelerationVoltage;
            set
            {
                _accelerationVoltage = value;
                // Just like BeamCurrent, assigning any value, 0 included, sets the flag.
                AccelerationVoltageIsSet = true;
            }
        }
    }
}
