/*
 * Holds one EELS exposure entry: a required exposure time and two nullable values, each kept in a
 * StructureBase item slot keyed by an EelsExposureSettingsMembers value. Each constructor
 * registers all three slots through InitItem with their serialized type, a starting value and a
 * flag, and the properties only read and write those slots.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.Serialization.CSharp;

namespace BrimeTor.Libraries.TemMicroscope._StructuresShell
{
    public class EelsExposureSettings : StructureBase
    {
        public EelsExposureSettings()
            : base("EelsExposureSettings")
        {
            // ExposureTime starts at 0.0 rather than null, so the double unboxing in its getter
            // has a value to read. Its flag is false, while the two nullable members below pass
            // true.
            InitItem((int)EelsExposureSettingsMembers.ExposureTime, DataType.Double, (object)0.0, false);
            // These two start as null, which the Nullable casts in their getters turn back into a
            // null value.
            InitItem((int)EelsExposureSettingsMembers.FramesToAverage, DataType.Int32, null, true);
            InitItem((int)EelsExposureSettingsMembers.DriftTubeEnergyOffset, DataType.Double, null, true);
        }

        public EelsExposureSettings(
            double exposureTime,
            System.Nullable<int> framesToAverage,
            System.Nullable<double> driftTubeEnergyOffset
        ) : base("EelsExposureSettings")
        {
            InitItem((int)EelsExposureSettingsMembers.ExposureTime, DataType.Double, (object)exposureTime, false);
            InitItem((int)EelsExposureSettingsMembers.FramesToAverage, DataType.Int32, (object)framesToAverage, true);
            InitItem((int)EelsExposureSettingsMembers.DriftTubeEnergyOffset, DataType.Double, (object)driftTubeEnergyOffset, true);
        }

        public bool HasExposureTime()
        {
            return HasItem((int)EelsExposureSettingsMembers.ExposureTime);
        }

        public double ExposureTime
        {
            get
            {
                // The cast unboxes the stored object and needs a boxed double, so the
                // DataType.Double given to InitItem and this cast must be changed together.
                return (double) GetItem((int)EelsExposureSettingsMembers.ExposureTime);
            }
            set
            {
                SetItem((int)EelsExposureSettingsMembers.ExposureTime, (object) value);
            }
        }

        public bool HasFramesToAverage()
        {
            return HasItem((int)EelsExposureSettingsMembers.FramesToAverage);
        }

        /// <summary>
        /// Gets the number of exposures to average.
        /// </summary>
        /// <value>
        /// The frames to average.
        /// </value>
        public System.Nullable<int> FramesToAverage
        {
            get
            {
                return (System.Nullable<int>) GetItem((int)EelsExposureSettingsMembers.FramesToAverage);
            }
            set
            {
                // Assigning null boxes to a null reference, and assigning 4 stores a boxed int,
                // which the getter's cast returns as 4.
                SetItem((int)EelsExposureSettingsMembers.FramesToAverage, (object) value);
            }
        }

        public bool HasDriftTubeEnergyOffset()
        {
            return HasItem((int)EelsExposureSettingsMembers.DriftTubeEnergyOffset);
        }

        /// <summary>
        /// This value will be added to the energy to be set for the EELS. Negative values are decreasing energy. The maximal allowed value is 5000 eV.
        /// </summary>
        /// <value>
        /// The drift tube energy offset.
        /// </value>
        public System.Nullable<double> DriftTubeEnergyOffset
        {
            get
            {
                return (System.Nullable<double>) GetItem((int)EelsExposureSettingsMembers.DriftTubeEnergyOffset);
            }
            set
            {
                SetItem((int)EelsExposureSettingsMembers.DriftTubeEnergyOffset, (object) value);
            }
        }
    }
}
