/*
 * Builds a dependency dictionary for the microscope server by constructing service objects and
 * registering each under its interface. The objects are wired from two microscope interfaces (one
 * exposing column, detectors, scan and acquisition, the other handing out interfaces through
 * GetInterface) plus the configuration, microscope and licensing services. Build calls eight
 * Add*Nodes methods in a fixed order, and later groups look up objects registered by earlier ones,
 * so the dictionary is the shared state passed through every step. Every object is created on each
 * Build call, and the filled dictionary is returned to the caller.
 */
using BrimeTor.ComUtilities;
using BrimeTor.Libraries.Spectroscopy.DataAccess;
using BrimeTor.Libraries.Spectroscopy.Metadata;
using BrimeTor.Libraries.Spectroscopy.Metadata.DataTransport;
using BrimeTor.Libraries.Spectroscopy.Pipeline;
using BrimeTor.Libraries.Spectroscopy.Scan;
using BrimeTor.Libraries.Spectroscopy.Scan.DriftCompensation;
using BrimeTor.Libraries.Spectroscopy.Scan.DriftCompensation.Task;
using BrimeTor.Libraries.Spectroscopy.Serialization;
using BrimeTor.Servers.Implementation.Acquisition;
using BrimeTor.Servers.Implementation.AutoFunctions;
using BrimeTor.Servers.Implementation.AutoFunctions.DiagnosticData;
using BrimeTor.Servers.Implementation.Files;
using BrimeTor.Servers.Implementation.Files.Emd;
using BrimeTor.Servers.Implementation.State;
using BrimeTor.Servers.Implementation.AutoFunctions.Tasks;
using BrimeTor.Servers.Implementation.Detectors;
using BrimeTor.Servers.Implementation.Detectors.MultiSegment;
using BrimeTor.Servers.Implementation.Imaging;
using BrimeTor.Servers.Implementation.Imaging.Offline;
using BrimeTor.Servers.Implementation.Logging;
using BrimeTor.Servers.Implementation.Metadata;
using BrimeTor.Servers.Implementation.Offline;
using BrimeTor.Servers.Implementation.Optics;
using BrimeTor.Servers.Implementation.Optics.BiPrisms;
using BrimeTor.Servers.Implementation.Optics.Deflectors;
using BrimeTor.Servers.Implementation.Optics.Lenses;
using BrimeTor.Servers.Implementation.Services;
using BrimeTor.Servers.Implementation.Specimen;
using BrimeTor.Servers.Implementation.Analysis;
using BrimeTor.Servers.Implementation.Analysis.Eds;
using BrimeTor.Servers.Implementation.Analysis.Eels;
using BrimeTor.Servers.Implementation.Analysis.Storage;
using BrimeTor.TemCommon.DependencyInjection;
using BrimeTor.Servers.TemMicroscope.Engines.Licensing;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Licensing;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Offline;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Tasks;
using BrimeTor.Upc.Interface;
using IApertureCentering = BrimeTor.Upc.Interface.IApertureCentering;
using IBeamCentering = BrimeTor.Upc.Interface.IBeamCentering;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities
{
    /// <summary>
    /// Keeps only the five references given to its constructor and turns them into a populated
    /// DependencyDictionary on demand.
    /// </summary>
    public class DependencyTreeBuilder
    {
        /// <summary>
        /// Source of the Column, Detectors, Scan, Acquisition, Configuration and
        /// MetadataConverterHelper objects passed into many of the constructed services.
        /// </summary>
        private readonly IInstrument ompMicroscope;
        /// <summary>
        /// Queried through GetInterface&lt;T&gt; for optics, deflector, focus, corrector and
        /// system-state interfaces, each at the call site that needs it.
        /// </summary>
        private readonly IUpcMicroscope upcMicroscope;
        private readonly IConfigurationService configurationService;
        private readonly IMicroscopeService microscopeService;
        private readonly ILicensingService licensingService;

        /// <summary>
        /// Only stores the references; nothing is constructed or queried until Build runs.
        /// </summary>
        public DependencyTreeBuilder(IInstrument ompMicroscope, IUpcMicroscope upcMicroscope, 
            IConfigurationService configurationService, IMicroscopeService microscopeService, ILicensingService licensingService)
        {
            this.ompMicroscope = ompMicroscope;
            this.upcMicroscope = upcMicroscope;
            this.configurationService = configurationService;
            this.microscopeService = microscopeService;
            this.licensingService = licensingService;
        }

        /// <summary>
        /// Thin wrapper over the dictionary lookup so registrations read uniformly; T is expected
        /// to have been added by an earlier statement, which is why the order of AddDependency
        /// calls matters throughout this class.
        /// </summary>
        private static T GetDependency<T>(DependencyDictionary dictionary) where T : class
        {
            return dictionary.GetDependency<T>();
        }

        /// <summary>
        /// Creates a new dictionary per call and fills it group by group in a required sequence:
        /// detector nodes need IOfflineProvider from the general group, metadata nodes need
        /// IDetectorNameConverter, acquisition needs IMetadataFactory, auto functions need the TEM
        /// and STEM acquisition factories, and analysis needs IStemSettingsConverter and
        /// IMetadataInjector.
        /// </summary>
        public DependencyDictionary Build()
        {
            var dictionary = new DependencyDictionary();

            AddGeneralNodes(dictionary);
            AddDetectorNodes(dictionary);
            AddMetadataNodes(dictionary);
            AddAcquisitionNodes(dictionary);
            // Optics nodes use only the microscope interfaces and their own column mode
            // controller, so their position is not forced by lookups; stage nodes come last
            // because they need ICameraSizeModeProvider from the acquisition group.
            AddOpticsNodes(dictionary);
            AddAutoFunctionNodes(dictionary);
            AddAnalysisNodes(dictionary);
            AddStageNodes(dictionary);

            return dictionary;
        }

        /// <summary>
        /// Registers base services that need no other dictionary entries, except the file splitter,
        /// which receives the IFileSystem added on the line before it.
        /// </summary>
        private void AddGeneralNodes(DependencyDictionary dictionary)
        {
            dictionary.AddDependency<IFileSystem>(new FileSystem());
            dictionary.AddDependency<IFileSplitter>(new FileSplitter(GetDependency<IFileSystem>(dictionary)));
            dictionary.AddDependency<IComReleaser>(new ComReleaser());
            dictionary.AddDependency<IComMetadataCopier>(new ComMetadataCopier());
            dictionary.AddDependency<ILicenseChecker>(new LicenseChecker(licensingService));
            dictionary.AddDependency<IOfflineProvider>(new OfflineProvider(microscopeService));
            dictionary.AddDependency<IPerformanceLogger>(new PerformanceLogger(configurationService));
            // Unlike the rest of this group, this controller is built from an interface fetched
            // from upcMicroscope rather than from a constructor argument.
            dictionary.AddDependency<IAptStateController>(new AptStateController(upcMicroscope.GetInterface<IAptExperimentState>()));
        }

        /// <summary>
        /// Converters and the segment state holder come first since they take no inputs; the camera
        /// and EDS providers then take the IDetectorNameConverter registered above, and the
        /// pixelating scan factory needs the camera provider plus IOfflineProvider from
        /// AddGeneralNodes.
        /// </summary>
        private void AddDetectorNodes(DependencyDictionary dictionary)
        {
            dictionary.AddDependency<IScanningSegmentNameConverter>(new ScanningSegmentNameConverter());
            dictionary.AddDependency<IScanningSegmentIndexConverter>(new ScanningSegmentIndexConverter());
            dictionary.AddDependency<IEdsSegmentNameConverter>(new EdsSegmentNameConverter());
            dictionary.AddDependency<ISegmentStateHolder>(new SegmentStateHolder());
            dictionary.AddDependency<IDetectorNameConverter>(new DetectorNameConverter());
            dictionary.AddDependency<ICameraProvider>(new CameraProvider(ompMicroscope.Detectors, GetDependency<IDetectorNameConverter>(dictionary)));
            dictionary.AddDependency<IScanningDetectorProvider>(new ScanningDetectorProvider(ompMicroscope.Detectors));
            dictionary.AddDependency<IEdsDetectorProvider>(new EdsDetectorProvider(ompMicroscope.Detectors, GetDependency<IDetectorNameConverter>(dictionary)));
            dictionary.AddDependency<IPixelatingScanFactory>(new PixelatingScanFactory(GetDependency<IOfflineProvider>(dictionary), GetDependency<ICameraProvider>(dictionary)));
        }

        /// <summary>
        /// The injector must be registered before the metadata factory that takes it; it reads
        /// IDetectorNameConverter from the detector group by calling dictionary.GetDependency
        /// directly, which the GetDependency helper also wraps.
        /// </summary>
        private void AddMetadataNodes(DependencyDictionary dictionary)
        {
            dictionary.AddDependency<IMetadataInjector>(new MetadataInjector(upcMicroscope.GetInterface<IDeflectors>(),
                ompMicroscope.Column.Source, ompMicroscope.Column.Stage, dictionary.GetDependency<IDetectorNameConverter>()));
            dictionary.AddDependency<IMetadataConverter>(new MetadataConverter(ompMicroscope.MetadataConverterHelper, GetDependency<IComReleaser>(dictionary)));
            dictionary.AddDependency<IMetadataFactory>(new MetadataFactory(GetDependency<IMetadataInjector>(dictionary)));
        }

        /// <summary>
        /// The TEM path builds camera settings from the camera and size-mode providers and combines
        /// them with the acquire-image task factory; the STEM path does the same with the scanning
        /// detector provider, pixelating scan factory and scan object.
        /// </summary>
        private void AddAcquisitionNodes(DependencyDictionary dictionary)
        {
            // Constructed with two null arguments; this entry is then looked up for both the TEM
            // and the STEM acquisition factory below.
            dictionary.AddDependency<IAcquireImageTaskFactory>(new AcquireImageTaskFactory(null, null));
            dictionary.AddDependency<ICameraSizeModeProvider>(new CameraSizeModeProvider());
            dictionary.AddDependency<ICameraSettingsFactory>(new CameraSettingsFactory(ompMicroscope.Acquisition, GetDependency<ICameraProvider>(dictionary), GetDependency<ICameraSizeModeProvider>(dictionary)));   
            dictionary.AddDependency<ITemAcquisitionFactory>(new TemAcquisitionFactory(GetDependency<ICameraSettingsFactory>(dictionary), GetDependency<IAcquireImageTaskFactory>(dictionary)));

            // Not used inside this method; AddAnalysisNodes passes it on to the spectrum-image
            // settings converter.
            dictionary.AddDependency<IStemSettingsConverter>(new StemSettingsConverter(GetDependency<IScanningDetectorProvider>(dictionary), GetDependency<IScanningSegmentNameConverter>(dictionary), ompMicroscope.Scan));
            dictionary.AddDependency<IStemAcquisitionFactory>(new StemAcquisitionFactory(GetDependency<IScanningDetectorProvider>(dictionary), GetDependency<IAcquireImageTaskFactory>(dictionary), 
                GetDependency<IPixelatingScanFactory>(dictionary), ompMicroscope.Scan));
            
            dictionary.AddDependency<IAdornedImageOverrider>(new AdornedImageOverrider());
            // Needs IMetadataFactory from AddMetadataNodes and IOfflineProvider and
            // IPerformanceLogger from AddGeneralNodes, along with the overrider registered just
            // above.
            dictionary.AddDependency<IAdornedImageFactory>(new AdornedImageFactory(GetDependency<IOfflineProvider>(dictionary), GetDependency<IMetadataFactory>(dictionary),
                GetDependency<IAdornedImageOverrider>(dictionary), GetDependency<IPerformanceLogger>(dictionary)));
        }

        /// <summary>
        /// Controllers are built straight from the microscope interfaces; the projector controller
        /// is the only entry here that needs an earlier registration, the column mode controller on
        /// the line before it.
        /// </summary>
        private void AddOpticsNodes(DependencyDictionary dictionary)
        {
            dictionary.AddDependency<IColumnModeController>(new ColumnModeController(ompMicroscope.Column, ompMicroscope.Configuration));
            dictionary.AddDependency<IProjectorController>(new ProjectorController(ompMicroscope.Column, ompMicroscope.Configuration,
                GetDependency<IColumnModeController>(dictionary)));
            dictionary.AddDependency<IFocusController>(new FocusController(ompMicroscope.Column, upcMicroscope.GetInterface<IFocus>()));

            dictionary.AddDependency<ILensController>(new LensController(upcMicroscope.GetInterface<ILenses>()));
            // Registered as returned by GetInterface with no wrapper class, so consumers receive
            // the microscope interface itself.
            dictionary.AddDependency<IXLensAlignments>(upcMicroscope.GetInterface<IXLensAlignments>());
            dictionary.AddDependency<IDeflectorController>(new DeflectorController(upcMicroscope.GetInterface<IDeflectors>()));
            dictionary.AddDependency<IBiPrismsController>(new BiPrismsController(ompMicroscope.Column.Optics.Biprisms));
        }

        /// <summary>
        /// The task factory needs both acquisition factories, so this group must follow
        /// AddAcquisitionNodes; the auto functions factory then combines it with column,
        /// configuration, camera and scanning providers and five corrector and centering interfaces
        /// from upcMicroscope, where the using aliases at the top pin IBeamCentering and
        /// IApertureCentering to the BrimeTor.Upc.Interface types.
        /// </summary>
        private void AddAutoFunctionNodes(DependencyDictionary dictionary)
        {
            dictionary.AddDependency<IAutoStarSupportChecker>(new AutoStarSupportChecker(GetDependency<IOfflineProvider>(dictionary)));
            dictionary.AddDependency<IDiagnosticDataCleaner>(new DiagnosticDataCleaner(configurationService));
            dictionary.AddDependency<IDiagnosticDataSettingsFactory>(new DiagnosticDataSettingsFactory(configurationService));
            dictionary.AddDependency<IAutoFunctionsTaskFactory>(new AutoFunctionsTaskFactory(GetDependency<ITemAcquisitionFactory>(dictionary), 
                GetDependency<IStemAcquisitionFactory>(dictionary), GetDependency<IDiagnosticDataSettingsFactory>(dictionary)));
            dictionary.AddDependency<IAutoFunctionsFactory>(new AutoFunctionsFactory(ompMicroscope.Column, ompMicroscope.Configuration, 
                upcMicroscope.GetInterface<ICorrectAberrations>(), GetDependency<IOfflineProvider>(dictionary), GetDependency<IAutoFunctionsTaskFactory>(dictionary), 
                GetDependency<ICameraProvider>(dictionary), GetDependency<IScanningDetectorProvider>(dictionary),
                upcMicroscope.GetInterface<IImageCorrectorTuning>(),
                upcMicroscope.GetInterface<IProbeCorrectorTuning>(), upcMicroscope.GetInterface<IBeamCentering>(), 
                upcMicroscope.GetInterface<IApertureCentering>()));
        }

        /// <summary>
        /// Builds readers and the metadata collector, then scan and drift-compensation factories,
        /// EMD file handling, settings converters, data accessors, the EDS and EELS task factories
        /// and finally storage; each block uses only entries registered above it or in earlier
        /// groups.
        /// </summary>
        private void AddAnalysisNodes(DependencyDictionary dictionary)
        {
            dictionary.AddDependency<ISpectrumReader>(new SpectrumReader());
            dictionary.AddDependency<IEelsMetadataReader>(new EelsMetadataReader());
            dictionary.AddDependency<IMetadataCollector>(new MetadataCollector(GetDependency<IMetadataConverter>(dictionary),
                upcMicroscope.GetInterface<ISystemState>()));

            dictionary.AddDependency<IScanTaskFactory>(new ScanTaskFactory(ompMicroscope.Scan));
            // Wraps the plain scan task factory from the previous line, and the compensator
            // factory below needs both the filter factory and the drift calculator, so these lines
            // must keep this order.
            dictionary.AddDependency<IDriftCompensableScanTaskFactory>(new DriftCompensableScanTaskFactory(ompMicroscope.Scan, 
                GetDependency<IScanTaskFactory>(dictionary)));
            dictionary.AddDependency<IDriftCalculator>(new DriftCalculator(ompMicroscope.Scan));
            dictionary.AddDependency<IFilterFactory>(new FilterFactory(GetDependency<IComReleaser>(dictionary)));
            dictionary.AddDependency<IDriftCompensatorFactory>(new DriftCompensatorFactory(GetDependency<IFilterFactory>(dictionary), 
                GetDependency<IDriftCalculator>(dictionary)));

            dictionary.AddDependency<IEmdFileFactory>(new EmdFileFactory(GetDependency<ISpectrumReader>(dictionary), GetDependency<IScanningSegmentIndexConverter>(dictionary)));
            dictionary.AddDependency<IEmdFileCache>(new EmdFileCache(configurationService, GetDependency<IFileSystem>(dictionary)));
            dictionary.AddDependency<IAdornedSpectrumFactory>(new AdornedSpectrumFactory(GetDependency<ISpectrumReader>(dictionary), 
                GetDependency<IMetadataFactory>(dictionary), GetDependency<IPerformanceLogger>(dictionary)));

            dictionary.AddDependency<ISingleAcquisitionSettingsConverter>(new SingleAcquisitionSettingsConverter(GetDependency<IEdsDetectorProvider>(dictionary), 
                GetDependency<IEdsSegmentNameConverter>(dictionary)));
            dictionary.AddDependency<ISpectrumImageSettingsConverter>(new SpectrumImageSettingsConverter(GetDependency<IEdsDetectorProvider>(dictionary), 
                GetDependency<IEdsSegmentNameConverter>(dictionary), GetDependency<IStemSettingsConverter>(dictionary)));
            dictionary.AddDependency<ISpectrumAcquisitionSettingsConverter>(new SpectrumAcquisitionSettingsConverter(ompMicroscope.Detectors));
            dictionary.AddDependency<IDataAccessorFactory>(new DataAccessorFactory(GetDependency<IComReleaser>(dictionary), GetDependency<IComMetadataCopier>(dictionary), 
                GetDependency<IFilterFactory>(dictionary), GetDependency<IEelsMetadataReader>(dictionary)));
            // Fully qualified because both the Eds and Eels namespaces are imported and each has
            // its own ITaskFactory and TaskFactory; the two registrations are separate dictionary
            // keys.
            dictionary.AddDependency<BrimeTor.Servers.Implementation.Analysis.Eds.ITaskFactory>(
                new BrimeTor.Servers.Implementation.Analysis.Eds.TaskFactory(GetDependency<IOfflineProvider>(dictionary),
                GetDependency<IDriftCompensableScanTaskFactory>(dictionary), GetDependency<IMetadataConverter>(dictionary), ompMicroscope.Column.Optics,
                GetDependency<IDriftCompensatorFactory>(dictionary), GetDependency<IDataAccessorFactory>(dictionary),
                GetDependency<IComReleaser>(dictionary)));
            dictionary.AddDependency<BrimeTor.Servers.Implementation.Analysis.Eels.ITaskFactory>(
                new BrimeTor.Servers.Implementation.Analysis.Eels.TaskFactory(GetDependency<IOfflineProvider>(dictionary), 
                GetDependency<IDataAccessorFactory>(dictionary), GetDependency<IMetadataCollector>(dictionary), ompMicroscope.Column.Optics));

            // The storage factory comes last here since it needs the EMD cache, the EMD file
            // factory and this buffer factory; the buffer factory reuses IMetadataInjector from
            // AddMetadataNodes.
            dictionary.AddDependency<IDataBufferFactory>(new DataBufferFactory(GetDependency<IMetadataInjector>(dictionary), GetDependency<IMetadataConverter>(dictionary),
                GetDependency<IScanningSegmentNameConverter>(dictionary)));
            dictionary.AddDependency<ISpectrumImageStorageFactory>(new SpectrumImageStorageFactory(GetDependency<IEmdFileCache>(dictionary), 
                GetDependency<IEmdFileFactory>(dictionary), GetDependency<IDataBufferFactory>(dictionary)));
        }

        /// <summary>
        /// Runs last because the move-to-pixel provider needs ICameraProvider,
        /// IScanningDetectorProvider and ICameraSizeModeProvider from the detector and acquisition
        /// groups, plus the deflector and pixel-transformation interfaces from upcMicroscope.
        /// </summary>
        private void AddStageNodes(DependencyDictionary dictionary)
        {
            dictionary.AddDependency<IMoveToPixelProvider>(new MoveToPixelProvider(ompMicroscope.Scan, ompMicroscope.Acquisition, ompMicroscope.Column, 
                upcMicroscope.GetInterface<IDeflectors>(), upcMicroscope.GetInterface<IPixelTransformations>(), GetDependency<ICameraProvider>(dictionary), 
                GetDependency<IScanningDetectorProvider>(dictionary), GetDependency<ICameraSizeModeProvider>(dictionary)));
        }
    }
}
