using System;
using BrimeTor.Common.CSharp;

namespace BrimeTor.Libraries.TemMicroscope._StructuresShell
{
    /// <summary><p>The structure represents the results of the Instrument.AutomatedTasks.TuneProbeCorrector command. The structure has no constructor and should be initialized only using the field assignment list below.</p></summary>
    public class TuneProbeCorrectorResults : BrimeTor.Serialization.CSharp.StructureBase
    {
        /// <param name="quality">Quality metrics one Enumeration of TuneProbeCorrectorQualityMetricType Python enumeration types.</param>
        /// <param name="probeOptimumD50">Optimum probe D50 value.</param>
        /// <param name="probeTotalD50">Optimum probe total D50 value during the optimization stage, in nanometers (nm).</param>
        public TuneProbeCorrectorResults(string quality, double probeOptimumD50, double probeTotalD50) : base("TuneProbeCorrectorResults")
        {
            // All three result items are required, unlike the optional settings items.
            InitItem(1, DataType.String, quality, false); //str
            InitItem(2, DataType.Double, probeOptimumD50, false); //float64
            InitItem(3, DataType.Double, probeTotalD50, false); //float64
        }
        /// <param name="quality">Quality metrics one Enumeration of TuneProbeCorrectorQualityMetricType Python enumeration types.</param>
        /// <param name="probeOptimumD50">Optimum probe D50 value.</param>
        /// <param name="probeTotalD50">Optimum probe total D50 value during the optimization stage, in nanometers (nm).</param>
        public TuneProbeCorrectorResults() : base("TuneProbeCorrectorResults")
        {
            InitItem(1, DataType.String, null, false); //str
            // The default constructor stores 0.0 for both D50 values, so a zero read from an
            // unfilled result cannot be told apart from a real zero.
            InitItem(2, DataType.Double, 0.0, false); //float64
            InitItem(3, DataType.Double, 0.0, false); //float64
        }
        /// <summary>quality</summary>
        public bool HasQuality()
        {
            return base.HasItem(1);
        }
        /// <summary>quality</summary>
        public string Quality
        {
            get
            {
                return (string)base.GetItem(1);
            }
            set
            {
                base.SetItem(1, value);
            }
        }
        /// <summary>probeOptimumD50</summary>
        public bool HasProbeOptimumD50()
        {
            return base.HasItem(2);
        }
        /// <summary>probeOptimumD50</summary>
        public double ProbeOptimumD50
        {
            get
            {
                return (double)base.GetItem(2);
            }
            set
            {
                base.SetItem(2, value);
            }
        }
        /// <summary>probeTotalD50</summary>
        public bool HasProbeTotalD50()
        {
            return base.HasItem(3);
        }
        /// <summary>probeTotalD50</summary>
        public double ProbeTotalD50
        {
            get
            {
                return (double)base.GetItem(3);
            }
            set
            {
                base.SetItem(3, value);
            }
        }
    }
}
