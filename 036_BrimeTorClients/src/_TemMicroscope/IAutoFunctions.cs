/*
 * Declares automatic tuning routines, each returning its own results type. OptiStem, image
 * corrector and probe corrector tuning also have parameterless overloads, so callers may omit
 * settings. Which settings those overloads use is not set by this interface.
 */
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies;

namespace BrimeTor.Clients._TemMicroscope
{
    public interface IAutoFunctions
    {
        RunBeamTiltAutoFocusResults RunBeamTiltAutoFocus(RunBeamTiltAutoFocusSettings settings);
        RunStemAutoFocusResults RunStemAutoFocus(RunStemAutoFocusSettings settings);
        RunObjectiveAutoStigmatorResults RunObjectiveAutoStigmator(RunObjectiveAutoStigmatorSettings settings);
        RunAutoComaCorrectionResults RunAutoComaCorrection(RunAutoComaCorrectionSettings settings);
        RunOptiStemResults RunOptiStem();
        RunOptiStemResults RunOptiStem(RunOptiStemSettings settings);
        RunImageCorrectorResults RunImageCorrectorAutoTuning();
        RunImageCorrectorResults RunImageCorrectorAutoTuning(RunImageCorrectorSettings settings);
        /// <summary>
        /// Here the settings overload comes before the parameterless one, the reverse of the pairs
        /// above; declaration order has no effect on overload choice in C#.
        /// </summary>
        RunProbeCorrectorResults RunProbeCorrectorAutoTuning(RunProbeCorrectorSettings settings);
        RunProbeCorrectorResults RunProbeCorrectorAutoTuning();
    }
}
