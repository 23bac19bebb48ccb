/*
 * Lists the automated tuning routines, each with a form that takes its own settings type and
 * returns its own results type. OptiStem, the image corrector, the probe corrector and beam
 * centering also have parameterless overloads, and each such pair returns the same results type as
 * its settings form.
 */
using BrimeTor.Libraries.TemMicroscope;
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers._TemMicroscope
{
    internal interface IAutoFunctionsImplementation
    {
        #region Public interface
        RunBeamTiltAutoFocusResults RunBeamTiltAutoFocus(RunBeamTiltAutoFocusSettings settings);
        RunStemAutoFocusResults RunStemAutoFocus(RunStemAutoFocusSettings settings);
        RunObjectiveAutoStigmatorResults RunObjectiveAutoStigmator(RunObjectiveAutoStigmatorSettings settings);
        RunAutoComaCorrectionResults RunAutoComaCorrection(RunAutoComaCorrectionSettings settings);
        RunOptiStemResults RunOptiStem();
        RunOptiStemResults RunOptiStem(RunOptiStemSettings settings);
        RunImageCorrectorResults RunImageCorrectorAutoTuning();
        RunImageCorrectorResults RunImageCorrectorAutoTuning(RunImageCorrectorSettings settings);
        RunProbeCorrectorResults RunProbeCorrectorAutoTuning(RunProbeCorrectorSettings settings);
        RunProbeCorrectorResults RunProbeCorrectorAutoTuning();
        RunBeamCenteringResults RunBeamCentering(RunBeamCenteringSettings settings);
        RunBeamCenteringResults RunBeamCentering();
        RunApertureCenteringResults RunApertureCentering(RunApertureCenteringSettings settings);
        #endregion Public interface
    }
}
