using System;
using BrimeTor.Common.CSharp;

namespace BrimeTor.Libraries.TemMicroscope._StructuresShell
{
    /// <summary><p>The structure represents the results of the Instrument.AutomatedTasks.TuneImageCorrector command. The structure has no constructor and should be initialized only using the field assignment list below.</p></summary>
    public class TuneImageCorrectorResults : BrimeTor.Serialization.CSharp.StructureBase
    {
        /// <param name="quality">Quality metrics, as one of the Enumeration.TuneImageCorrectorQualityMetricType Enumeration types.</param>
        public TuneImageCorrectorResults(string quality) : base("TuneImageCorrectorResults")
        {
            // Quality is a required string item; the default constructor stores null under it.
            InitItem(1, DataType.String, quality, false); //str
        }
        /// <param name="quality">Quality metrics, as one of the Enumeration.TuneImageCorrectorQualityMetricType Enumeration types.</param>
        public TuneImageCorrectorResults() : base("TuneImageCorrectorResults")
        {
            InitItem(1, DataType.String, null, false); //str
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
    }
}
