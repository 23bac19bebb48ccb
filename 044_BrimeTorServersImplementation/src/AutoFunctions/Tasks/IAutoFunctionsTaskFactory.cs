/*
 * Turns request settings for beam-tilt focus, STEM focus, objective stigmation and coma correction
 * into the matching Rendario auto-function tasks; each method takes its own settings type and
 * returns a concrete task class.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;
using Rendario.Applications.AutoFunctions.BusinessLogic.Tasks;
using Rendario.Applications.AutoFunctions.BusinessLogic.Tasks.AutoComa;
using Rendario.Applications.AutoFunctions.BusinessLogic.Tasks.AutoStigmate;

namespace BrimeTor.Servers.Implementation.AutoFunctions.Tasks
{
    public interface IAutoFunctionsTaskFactory
    {
        AutoFocusBeamTiltTask CreateAutoFocusBeamTiltTask(RunBeamTiltAutoFocusSettings settings);
        StemAutoFocusTask CreateStemAutoFocusTask(RunStemAutoFocusSettings settings);
        AutoStigmateTask CreateAutoStigmateTask(RunObjectiveAutoStigmatorSettings settings);
        AutoComaTask CreateAutoComaTask(RunAutoComaCorrectionSettings settings);
    }
}
