/*
 * Single place to obtain each auto-function runner, from coma correction and stigmation through
 * focus and corrector tuning to beam and aperture centering.
 */
namespace BrimeTor.Servers.Implementation.AutoFunctions
{
    public interface IAutoFunctionsFactory
    {
        IAutoComaCorrection CreateAutoComaCorrection();
        IObjectiveAutoStigmator CreateObjectiveAutoStigmator();
        IStemAutoFocus CreateStemAutoFocus();
        IBeamTiltAutoFocus CreateBeamTiltAutoFocus();
        IOptiStem CreateOptiStem();
        IImageCorrector CreateImageCorrector();
        IProbeCorrector CreateProbeCorrector();
        IBeamCentering CreateBeamCentering();
        IApertureCentering CreateApertureCentering();
    }
}
