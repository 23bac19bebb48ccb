/*
 * Answers feature and availability questions about the connected microscope by string key. The
 * constructor fills a dictionary that maps each key to a function, but no hardware is queried at
 * that point. Each function reads the OMP instrument, a UPC interface or a server dependency only
 * when GetValue invokes it. GetValue runs the function for the key and returns its result as text,
 * so flags come back as "True" or "False". Many keys are built from enumeration items, so the set
 * of keys follows those enumerations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrimeTor.Libraries.TemMicroscope.Enumerations;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.Implementation.AutoFunctions;
using BrimeTor.Servers.Implementation.Converters;
using BrimeTor.Servers.Implementation.Detectors;
using BrimeTor.Servers.Implementation.Registry;
using BrimeTor.Upc.Interface;
using Rendario.Applications.AutoFunctions.BusinessLogic.Tasks.AutostarUtilities;
using Rendario.Applications.Common.Omp.Interface;
using TemApp.OneOmp.Generic.Pillar;
using IApertureCentering = BrimeTor.Upc.Interface.IApertureCentering;
using IBeamCentering = BrimeTor.Upc.Interface.IBeamCentering;
using EnergyFilterMode = Rendario.Applications.Common.Omp.Interface.EnergyFilterMode;

namespace BrimeTor.Servers._TemMicroscope._Service._BrimeTor._Server
{
    internal class ConfigurationImplementation : TemMicroscope.ImplementationBase, IConfigurationImplementation
    {
        /// <summary>
        /// Uses the default ordinal, case-sensitive comparer. Add throws on a duplicate key, so two
        /// builders producing the same key would make construction fail.
        /// </summary>
        private readonly Dictionary<string, Func<Object>> functionDictionary = new Dictionary<string, Func<Object>>();

        public ConfigurationImplementation()
        {
            FillFunctionDictionary();
        }

        /// <summary>
        /// Runs from the constructor, before ServerContext is assigned by the object initializer;
        /// it works only because every entry defers its reads to invocation.
        /// </summary>
        private void FillFunctionDictionary()
        {
            CreateApertureMechanismFunctions();
            CreateAutoStarFunctions();
            CreateCameraDetectorFunctions();
            CreateScanningDetectorFunctions();
            CreateAnalyticalDetectorFunctions();
            CreateStigmatorFunctions();
            CreateStageFunctions();
            CreateOpticsFunctions();
            CreateSkyFunctions();
            CreateSimulationCheckFunction();
        }

        private void CreateApertureMechanismFunctions()
        {
            // Three keys per mechanism item: Available, Motorized and Retractable. Each lambda
            // captures the foreach variable, which is a fresh variable per iteration in C# 5 and
            // later.
            foreach (var apertureMechanismId in global::BrimeTor.Libraries.TemMicroscope.Enumerations.ApertureMechanismType.GetAllItems())
            {
                functionDictionary.Add("ApertureMechanism." + apertureMechanismId + ".Available", () =>
                {
                    // Available converts each OMP id to the library enumeration and compares.
                    // Motorized and Retractable convert the other way and look the mechanism up.
                    return Omp.Column.ApertureMechanisms.Any(a => EnumConverter.FromOmpApertureMechanismId(a.Id) == apertureMechanismId);
                });
                functionDictionary.Add("ApertureMechanism." + apertureMechanismId + ".Motorized", () =>
                {
                    IApertureMechanism apertureMechanism = GetApertureMechanism(EnumConverter.ToOmpApertureMechanismId(apertureMechanismId));
                    // A missing mechanism yields false rather than an error; motorized means the
                    // OMP type equals ApertureMechanismBase.
                    return apertureMechanism != null && apertureMechanism.Type == Rendario.Applications.Common.Omp.Interface.ApertureMechanismType.ApertureMechanismBase;
                });
                functionDictionary.Add("ApertureMechanism." + apertureMechanismId + ".Retractable", () =>
                {
                    IApertureMechanism apertureMechanism = GetApertureMechanism(EnumConverter.ToOmpApertureMechanismId(apertureMechanismId));
                    return apertureMechanism != null && apertureMechanism.IsRetractable;
                });
            }

            // All three beam mask keys report the same IsBeamMaskAvailable flag, so they are
            // always true or false together.
            functionDictionary.Add(@"ApertureMechanism.Bm.Available", () => Upc.GetInterface<IApertures>().IsBeamMaskAvailable);
            functionDictionary.Add(@"ApertureMechanism.Bm.Motorized", () => Upc.GetInterface<IApertures>().IsBeamMaskAvailable);
            functionDictionary.Add(@"ApertureMechanism.Bm.Retractable", () => Upc.GetInterface<IApertures>().IsBeamMaskAvailable);
        }
        
        private void CreateAutoStarFunctions()
        {
            // Only these two AutoStar functions get keys; formatting uses the enum name, giving
            // keys such as "AutoStar.VacuumPrepare.Available".
            foreach (AutostarFunction autoStarFunction in new[] { AutostarFunction.VacuumPrepare, AutostarFunction.FilamentPrepare })
            {
                functionDictionary.Add(String.Format(@"AutoStar.{0}.Available", autoStarFunction), () => ServerContext.GetDependency<IAutoStarSupportChecker>().IsFunctionSupported(autoStarFunction));
            }
        }
        
        private void CreateCameraDetectorFunctions()
        {
            foreach (string cameraType in CameraType.GetAllItems())
            {
                functionDictionary.Add("CameraDetector." + cameraType + ".Available", () => ServerContext.GetDependency<ICameraProvider>().IsCameraAvailable(cameraType));
                // Unlike Available, Operational and LinearModeSupported read the camera object
                // returned by GetCamera itself.
                functionDictionary.Add("CameraDetector." + cameraType + ".Operational", () => ServerContext.GetDependency<ICameraProvider>().GetCamera(cameraType).Operational);
                functionDictionary.Add("CameraDetector." + cameraType + ".LinearModeSupported", () =>
                {
                    IDetector ompDetector = ServerContext.GetDependency<ICameraProvider>().GetCamera(cameraType).AsOmpDetector;
                    var countingDetector = ompDetector as ICounting;
                    // A camera that is not counting is an error here, not false, so the query
                    // throws instead of answering.
                    if (countingDetector == null)
                    {
                        throw new ApplicationServerException("Camera detector is not counting.");
                    }

                    return countingDetector.IsLinearModeSupported;
                });
            }

            // True when any camera of any type is available, independent of the per-type keys
            // above.
            functionDictionary.Add(@"CameraDetector.AnyAvailable", () => ServerContext.GetDependency<ICameraProvider>().IsAnyCameraAvailable());
        }

        private void CreateScanningDetectorFunctions()
        {
            foreach (string detectorType in DetectorType.GetAllItems())
            {
                // One Available key per scanning detector type, answered by the scanning detector
                // provider dependency.
                functionDictionary.Add(@"ScanningDetector." + detectorType + ".Available", () => ServerContext.GetDependency<IScanningDetectorProvider>().IsScanningDetectorAvailable(detectorType));
            }

            functionDictionary.Add(@"ScanningDetector.AnyAvailable", () => ServerContext.GetDependency<IScanningDetectorProvider>().IsAnyScanningDetectorAvailable());
        }

        private void CreateAnalyticalDetectorFunctions()
        {
            foreach (string edsDetectorType in EdsDetectorType.GetAllItems())
            {
                // One Available key per EDS detector type, answered by the EDS detector provider
                // dependency.
                functionDictionary.Add(@"EdsDetector." + edsDetectorType + ".Available",
                                       () => ServerContext.GetDependency<IEdsDetectorProvider>().IsEdsDetectorAvailable(edsDetectorType));
            }

            functionDictionary.Add(@"EdsDetector.AnyAvailable", () => ServerContext.GetDependency<IEdsDetectorProvider>().IsAnyEdsDetectorAvailable());
            // EELS has no per-type keys; the answer is true when the OMP EELS detector sequence
            // has at least one element.
            functionDictionary.Add(@"EelsDetector.AnyAvailable", () => Enumerable.Any(Omp.Detectors.EelsDetectors));
        }

        private void CreateStigmatorFunctions()
        {
            functionDictionary.Add(@"Stigmator.Gun.Available", () => Omp.Column.Optics.Illumination.HasGunStigmator);
            functionDictionary.Add(@"Stigmator.Condenser.Available", () => Omp.Column.Optics.Illumination.HasCondenserStigmator);
        }

        private void CreateStageFunctions()
        {
            // Decided by the runtime type of the loading object: true only when it implements
            // IManualSpecimenHolderLoading.
            functionDictionary.Add(@"Stage.ManualSpecimenHolderLoading.Available", () => Omp.Column.Stage.SpecimenHolderLoading is IManualSpecimenHolderLoading);
            // Compares the currently selected holder's type, so the answer changes with the holder
            // in use.
            functionDictionary.Add(@"Stage.DoubleTilt.Available", () => Omp.Column.Stage.SpecimenHolderLoading.SelectedSpecimenHolder.Type == Rendario.SharedObjects.Holder.DoubleTilt);
            functionDictionary.Add(@"Stage.SmartStage.Available", () => Omp.Configuration.StageType == Rendario.Applications.Common.Omp.Interface.Types.StageType.SmartStage);
            // Piezo is present for any configuration except NotAvailable, while the Z-axis key
            // below is true only for ThreeAxis.
            functionDictionary.Add(@"PiezoStage.Available", () => Omp.Configuration.CompuStagePiezoConfiguration != Rendario.Applications.Common.Omp.Interface.CompuStagePiezoConfiguration.NotAvailable);
            functionDictionary.Add(@"PiezoStage.ZAxis.Available", () => Omp.Configuration.CompuStagePiezoConfiguration == Rendario.Applications.Common.Omp.Interface.CompuStagePiezoConfiguration.ThreeAxis);

            functionDictionary.Add(@"SolidStateCooler.Available", () => ServerContext.MicroscopeUpc.GetInterface<ISolidStateCooler>().Available);
        }

        private void CreateOpticsFunctions()
        {
            functionDictionary.Add(@"LorentzMode.Available", () => Omp.Configuration.IsLorentzModeAvailable);
            functionDictionary.Add(@"EftemMode.Available", () => Omp.Configuration.EftemAvailable);
            functionDictionary.Add(@"Stem.Available", () => Omp.Configuration.StemAvailable);
            // Joins the X size of each supported scanning resolution, truncated to int. For
            // example, X values 512, 1024 and 2048 give "512,1024,2048".
            functionDictionary.Add(@"Stem.SupportedSizes", () => String.Join(",", Omp.Scan.GetSupportedScanningResolutions().Select(r => (int)r.X)));
            functionDictionary.Add(@"CondenserLensSystem.ThreeLenses.Available", () => Omp.Configuration.CondenserLensSystem == CondenserLensSystem.ThreeLenses);
            functionDictionary.Add(@"SourceType.FieldEmission.Available", () => Omp.Column.Source.Type == SourceType.FieldEmission);
            functionDictionary.Add(@"BeamStopper.Available", () => Omp.Column.BeamStopper.IsAvailable);
            // Availability is read from the type of the energy filter object rather than from a
            // flag: any type other than UnAvailableEnergyFilter counts as available.
            functionDictionary.Add(@"EnergyFilter.Available", () => !(Omp.Column.Optics.Energyfilter is UnAvailableEnergyFilter));
            // True only when EELS appears among the energy filter's supported modes.
            functionDictionary.Add(@"EnergyFilter.EelsMode.Available", () => Omp.Column.Optics.Energyfilter.SupportedModes.Contains(EnergyFilterMode.EELS));
            functionDictionary.Add(@"Monochromator.Available", () => Omp.Configuration.MonochromatorAvailable);
            functionDictionary.Add(@"XDeflectorRaw.Available", () => ServerContext.MicroscopeUpc.GetInterface<IDeflectorsRaw>().XDeflectorAvailable);
            functionDictionary.Add(@"XDeflector.Available", () => ServerContext.MicroscopeUpc.GetInterface<IDeflectors>().XDeflectorAvailable);
            functionDictionary.Add(@"XStigmatorRaw.Available", () => ServerContext.MicroscopeUpc.GetInterface<IStigmatorsRaw>().XStigmatorAvailable);
            functionDictionary.Add(@"XLMode.Available", () => ServerContext.MicroscopeOmp.Column.IsXLModeAvailable);
            functionDictionary.Add(@"XLensAlignments.Available", () => ServerContext.MicroscopeUpc.GetInterface<IXLensAlignments>().IsAvailable);
        }

        private void CreateSkyFunctions()
        {
            // Each UPC interface is resolved on every call, so the answer reflects the interface
            // current at query time.
            functionDictionary.Add(@"MoveToPixel.Available", () => ServerContext.MicroscopeUpc.GetInterface<IPixelTransformations>().Available);
            functionDictionary.Add(@"OptiSTEM.Available", () => ServerContext.MicroscopeUpc.GetInterface<ICorrectAberrations>().Available);
            functionDictionary.Add(@"ImageCorrector.Available", () => ServerContext.MicroscopeUpc.GetInterface<IImageCorrectorTuning>().Available);
            functionDictionary.Add(@"ProbeCorrector.Available", () => ServerContext.MicroscopeUpc.GetInterface<IProbeCorrectorTuning>().Available);
            functionDictionary.Add(@"AtomProbeTomography.Available", () => ServerContext.MicroscopeUpc.GetInterface<IAptExperimentState>().Available);
            functionDictionary.Add(@"BeamCentering.Available", () => ServerContext.MicroscopeUpc.GetInterface<IBeamCentering>().IsAvailable);
            functionDictionary.Add(@"ApertureCentering.C2.Available", () => ServerContext.MicroscopeUpc.GetInterface<IApertureCentering>().IsC2CenteringAvailable);
        }

        private void CreateSimulationCheckFunction()
        {
            // The same key-to-function scheme also reports whether the server is in simulation
            // mode.
            functionDictionary.Add(@"InSimulationMode", () => SimulationModeChecker.IsInSimulationMode());
        }

        /// <summary>
        /// Both shortcuts resolve from ServerContext on each access, so no instrument reference is
        /// cached by this class.
        /// </summary>
        private IInstrument Omp { get { return ServerContext.MicroscopeOmp; } }
        private IUpcMicroscope Upc { get { return ServerContext.MicroscopeUpc; } }

        private IApertureMechanism GetApertureMechanism(ApertureMechanismId apertureMechanismId)
        {
            // Returns null when no mechanism has the id; the Motorized and Retractable entries
            // turn that null into false.
            return Omp.Column.ApertureMechanisms.FirstOrDefault(a => a.Id == apertureMechanismId);
        }

        public string GetValue(string key)
        {
            // An unknown key throws KeyNotFoundException from the indexer. Boolean results are
            // formatted by ToString as "True" or "False".
            return functionDictionary[key].Invoke().ToString();
        }
    }
}
