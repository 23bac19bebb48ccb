using System;
using BrimeTor.Common.CSharp;

namespace BrimeTor.Libraries.TemMicroscope._StructuresShell
{
    /// <summary><p>The structure represents the settings of the Instrument.AutomatedTasks.TuneImageCorrector command.</p></summary>
    public class TuneImageCorrectorSettings : BrimeTor.Serialization.CSharp.StructureBase
    {
        /// <param name="phaseContrastTransferFunctionTargetGMaxInverse">(optional) Target PCTF G max inverse.</param>
        /// <param name="phaseContrastTransferFunctionTargetPhaseSign">(optional) Target PCTF phase sign. Possible values are defined in the ImageCorrectorTargetPhaseSignType enumeration type associated with the structure.</param>
        public TuneImageCorrectorSettings(double? phaseContrastTransferFunctionTargetGMaxInverse, string phaseContrastTransferFunctionTargetPhaseSign) : base("TuneImageCorrectorSettings")
        {
            // Both items are optional, so either may be left null and omitted from the request.
            InitItem(1, DataType.Double, phaseContrastTransferFunctionTargetGMaxInverse, true); //float64
            // The phase sign is a plain string; the allowed values are the constants in
            // TuneImageCorrectorTargetPhaseSignType, and nothing here checks them.
            InitItem(2, DataType.String, phaseContrastTransferFunctionTargetPhaseSign, true); //str
        }
        /// <param name="phaseContrastTransferFunctionTargetGMaxInverse">(optional) Target PCTF G max inverse.</param>
        /// <param name="phaseContrastTransferFunctionTargetPhaseSign">(optional) Target PCTF phase sign. Possible values are defined in the ImageCorrectorTargetPhaseSignType enumeration type associated with the structure.</param>
        public TuneImageCorrectorSettings() : base("TuneImageCorrectorSettings")
        {
            InitItem(1, DataType.Double, null, true); //float64
            InitItem(2, DataType.String, null, true); //str
        }
        /// <summary>phaseContrastTransferFunctionTargetGMaxInverse</summary>
        public bool HasPhaseContrastTransferFunctionTargetGMaxInverse()
        {
            return base.HasItem(1);
        }
        /// <summary>phaseContrastTransferFunctionTargetGMaxInverse</summary>
        public double? PhaseContrastTransferFunctionTargetGMaxInverse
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
        /// <summary>phaseContrastTransferFunctionTargetPhaseSign</summary>
        public bool HasPhaseContrastTransferFunctionTargetPhaseSign()
        {
            return base.HasItem(2);
        }
        /// <summary>phaseContrastTransferFunctionTargetPhaseSign</summary>
        public string PhaseContrastTransferFunctionTargetPhaseSign
        {
            get
            {
                return (string)base.GetItem(2);
            }
            set
            {
                base.SetItem(2, value);
            }
        }
    }
}
