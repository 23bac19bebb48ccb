/*
 * Runs auto functions by resolving a factory from ServerContext, creating the requested function
 * and passing it the settings, after per-function guard checks. The focus, stigmator and coma
 * routines clear diagnostic data first. Stigmator and coma correction also require AutoStar
 * support for that function. The corrector, beam-centering and aperture routines require a
 * JointPrototype license, and some routines refuse the camera detector named "Flucam". Every guard
 * runs before the function object is created, and the parameterless overloads pass null settings
 * to Run.
 */
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.Implementation.AutoFunctions;
using BrimeTor.Servers.Implementation.AutoFunctions.DiagnosticData;
using BrimeTor.Servers.TemMicroscope.Engines.Licensing;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Licensing;
using BrimeTor.Libraries.TemMicroscope.Structures;
using Rendario.Applications.AutoFunctions.BusinessLogic.Tasks.AutostarUtilities;
using BrimeTor.Servers.TemMicroscope;

namespace BrimeTor.Servers._TemMicroscope
{
    internal class AutoFunctionsImplementation : ImplementationBase, IAutoFunctionsImplementation
    {
        /// <summary>
        /// Resolved from ServerContext on each access.
        /// </summary>
        private ILicenseChecker LicenseChecker
        {
            get { return ServerContext.GetDependency<ILicenseChecker>(); }
        }
    
        public RunBeamTiltAutoFocusResults RunBeamTiltAutoFocus(RunBeamTiltAutoFocusSettings settings)
        {
            // Diagnostic data is cleared before validation, so it is cleared even when the Flucam
            // check then throws.
            ServerContext.GetDependency<IDiagnosticDataCleaner>().CleanDiagnosticData();
            CheckFlucam(settings.CameraDetector);
            var beamTiltAutoFocus = ServerContext.GetDependency<IAutoFunctionsFactory>().CreateBeamTiltAutoFocus();
            return beamTiltAutoFocus.Run(settings);
        }
        
        public RunStemAutoFocusResults RunStemAutoFocus(RunStemAutoFocusSettings settings)
        {
            ServerContext.GetDependency<IDiagnosticDataCleaner>().CleanDiagnosticData();
            var stemAutoFocus = ServerContext.GetDependency<IAutoFunctionsFactory>().CreateStemAutoFocus();
            return stemAutoFocus.Run(settings);
        }
        
        public RunObjectiveAutoStigmatorResults RunObjectiveAutoStigmator(RunObjectiveAutoStigmatorSettings settings)
        {
            ServerContext.GetDependency<IDiagnosticDataCleaner>().CleanDiagnosticData();
            // Order: diagnostics cleared, then AutoStar support checked, then the camera name
            // checked; the first failing check throws.
            CheckAutoStarLicense(AutostarFunction.ObjectiveAutoStigmator);
            CheckFlucam(settings.CameraDetector);

            var objectiveAutoStigmator = ServerContext.GetDependency<IAutoFunctionsFactory>().CreateObjectiveAutoStigmator();
            return objectiveAutoStigmator.Run(settings);
        }

        public RunAutoComaCorrectionResults RunAutoComaCorrection(RunAutoComaCorrectionSettings settings)
        {
            ServerContext.GetDependency<IDiagnosticDataCleaner>().CleanDiagnosticData();
            CheckAutoStarLicense(AutostarFunction.AutoComaCorrection);
            CheckFlucam(settings.CameraDetector);

            var autoComaCorrection = ServerContext.GetDependency<IAutoFunctionsFactory>().CreateAutoComaCorrection();
            return autoComaCorrection.Run(settings);
        }
        
        /// <summary>
        /// Passes null settings; OptiStem has no license or diagnostic step.
        /// </summary>
        public RunOptiStemResults RunOptiStem()
        {
            return RunOptiStem(null);
        }

        public RunOptiStemResults RunOptiStem(RunOptiStemSettings settings)
        {
            var optiStem = ServerContext.GetDependency<IAutoFunctionsFactory>().CreateOptiStem();
            return optiStem.Run(settings);
        }
        
        public RunImageCorrectorResults RunImageCorrectorAutoTuning()
        {
            return RunImageCorrectorAutoTuning(null);
        }

        public RunImageCorrectorResults RunImageCorrectorAutoTuning(RunImageCorrectorSettings settings)
        {
            // Throws unless a JointPrototype license is valid, and this happens before the
            // corrector is created.
            LicenseChecker.ThrowIfNotValidLicense(LicenseType.JointPrototype);
            var imageCorrector = ServerContext.GetDependency<IAutoFunctionsFactory>().CreateImageCorrector();
            return imageCorrector.Run(settings);
        }

        public RunBeamCenteringResults RunBeamCentering()
        {
            return RunBeamCentering(null);
        }

        public RunBeamCenteringResults RunBeamCentering(RunBeamCenteringSettings settings)
        {
            LicenseChecker.ThrowIfNotValidLicense(LicenseType.JointPrototype);
            var beamCentering = ServerContext.GetDependency<IAutoFunctionsFactory>().CreateBeamCentering();
            return beamCentering.Run(settings);
        }

        /// <summary>
        /// Exact, case-sensitive comparison: "Flucam" is rejected, but "flucam" or null passes.
        /// </summary>
        private static void CheckFlucam(string cameraDetector)
        {
            if(cameraDetector == "Flucam")
            {
                throw new ApplicationServerException("Flucam camera is not supported for this auto function.");
            }
        }
        
        /// <summary>
        /// Throws with the name of the enum value in the message when the support checker reports
        /// the function as unsupported.
        /// </summary>
        private void CheckAutoStarLicense(AutostarFunction autoStarFunction)
        {
            if (!ServerContext.GetDependency<IAutoStarSupportChecker>().IsFunctionSupported(autoStarFunction))
            {
                throw new ApplicationServerException($"{autoStarFunction} function is not supported.");
            }
        }

        /// <summary>
        /// Forwards null settings to the overload below, which applies the same JointPrototype
        /// check.
        /// </summary>
        public RunProbeCorrectorResults RunProbeCorrectorAutoTuning()
        {
            return RunProbeCorrectorAutoTuning(null);
        }

        public RunProbeCorrectorResults RunProbeCorrectorAutoTuning(RunProbeCorrectorSettings settings)
        {
            LicenseChecker.ThrowIfNotValidLicense(LicenseType.JointPrototype);
            var probeCorrector = ServerContext.GetDependency<IAutoFunctionsFactory>().CreateProbeCorrector();
            return probeCorrector.Run(settings);
        }

        /// <summary>
        /// Gated by the JointPrototype license, like the corrector and beam-centering routines.
        /// </summary>
        public RunApertureCenteringResults RunApertureCentering(RunApertureCenteringSettings settings)
        {
            LicenseChecker.ThrowIfNotValidLicense(LicenseType.JointPrototype);
            var apertureCentering = ServerContext.GetDependency<IAutoFunctionsFactory>().CreateApertureCentering();
            return apertureCentering.Run(settings);
        }
    }
}
