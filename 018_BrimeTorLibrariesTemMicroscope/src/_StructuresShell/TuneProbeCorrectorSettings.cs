using System;
using BrimeTor.Common.CSharp;

namespace BrimeTor.Libraries.TemMicroscope._StructuresShell
{
    /// <summary><p>The structure represents the settings of the Libraries.TemMicroscope.Instrument.AutomatedTasks.TuneProbeCorrector command.
    /// <br/><br/>The structure has no constructor and should be initialized only using the fields assignment list below.</p></summary>
    public class TuneProbeCorrectorSettings : BrimeTor.Serialization.CSharp.StructureBase
    {
        /// <param name="probeSemiApertureAngle">(optional) Actual probe semi-aperture angle, in radians.</param>
        /// <param name="probeCurrent">(optional) Actual probe current.</param>
        public TuneProbeCorrectorSettings(double? probeSemiApertureAngle, double? probeCurrent) : base("TuneProbeCorrectorSettings")
        {
            // Both probe values are optional; null means the value is not supplied.
            InitItem(1, DataType.Double, probeSemiApertureAngle, true); //float64
            InitItem(2, DataType.Double, probeCurrent, true); //float64
        }
        /// <param name="probeSemiApertureAngle">(optional) Actual probe semi-aperture angle, in radians.</param>
        /// <param name="probeCurrent">(optional) Actual probe current.</param>
        public TuneProbeCorrectorSettings() : base("TuneProbeCorrectorSettings")
        {
            InitItem(1, DataType.Double, null, true); //float64
            InitItem(2, DataType.Double, null, true); //float64
        }
        /// <summary>probeSemiApertureAngle</summary>
        public bool HasProbeSemiApertureAngle()
        {
            return base.HasItem(1);
        }
        /// <summary>probeSemiApertureAngle</summary>
        public double? ProbeSemiApertureAngle
        {
            get
            {
                return (double?)base.GetItem(1);
            }
            set
            {
                base.SetItem(1, value);
            }
        }
        /// <summary>probeCurrent</summary>
        public bool HasProbeCurrent()
        {
            return base.HasItem(2);
        }
        /// <summary>probeCurrent</summary>
        public double? ProbeCurrent
        {
            get
            {
                return (double?)base.GetItem(2);
            }
            set
            {
                base.SetItem(2, value);
            }
        }
    }
}
