/*
 * Adds the settable controls of the offline instrument: optics stigmators and illumination, the
 * source's high-tension switch, scan field of view and rotation, vacuum valves, STEM detector
 * angles and enabling, Falcon insertion, a lazily created screen and a metadata helper that does
 * nothing. Most members check disposal, validate a value where a range exists, and store it so
 * that a later read returns it. Projection and XL modes are not stored here but read from the
 * column's mode record, and the screen current depends on whether the optics report the beam as
 * blanked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Interface;
using Rendario.Applications.Common.Omp.Interface.Types;
using Rendario.Applications.Common.Types;
using Rendario.Common.gen.Metadata;
using Rendario.Common.Metadata;
using Rendario.SharedObjects;
using TemApp.OneOmp.Generic.Pillar;

namespace Rendario.Applications.Common.Omp.Offline
{
    /// <summary>
    /// Projection and illumination settings of the offline instrument: values set are kept and read
    /// back; the projection mode and the XL mode are those of the column's modes.
    /// </summary>
    internal partial class OfflineOptics
    {
        /// <summary>
        /// The optics keep no projection mode of their own; Mode and XLModeOn go through this
        /// column's Mode.
        /// </summary>
        private readonly OfflineColumn _column;
        private readonly IEnergyFilter _energyFilter = new UnAvailableEnergyFilter();
        private SizeF _objectiveStigmator;
        private SizeF _diffractionStigmator;
        private uint _spotSizeIndex = 3;
        private double _intensity = 0.5;
        private CondenserMode _condenserMode = CondenserMode.Parallel;
        private CondenserSubMode _condenserSubMode = CondenserSubMode.Crossover;
        private double _illuminatedAreaDiameter = 10e-6;
        private double _beamConvergence = 10e-3;
        private BrimeTor.TemCommon.Primitives.PointD _gunStigmator;
        private BrimeTor.TemCommon.Primitives.PointD _condenserStigmator;

        public OfflineOptics(OfflineColumn column)
        {
            _column = column;
        }

        /// <summary>
        /// The offline instrument has no energy filter.
        /// </summary>
        public IEnergyFilter Energyfilter
        {
            get
            {
                CheckIfDisposed();
                return _energyFilter;
            }
        }

        public void BlankBeam()
        {
            CheckIfDisposed();
            _beamBlanked = true;
        }

        public ProjectionMode Mode
        {
            get
            {
                CheckIfDisposed();
                // Any projector mode other than diffraction reads as imaging.
                return _column.Mode.ProjectorMode == ProjectorMode.Diffraction ? ProjectionMode.Diffraction : ProjectionMode.Imaging;
            }
            set
            {
                CheckIfDisposed();
                // This reads a clone, changes its projector mode and assigns it back, where it is
                // cloned again; without the assignment the column would keep its old mode.
                var mode = _column.Mode;
                mode.ProjectorMode = value == ProjectionMode.Diffraction ? ProjectorMode.Diffraction : ProjectorMode.Imaging;
                _column.Mode = mode;
            }
        }

        /// <summary>
        /// There is no disposal check of the optics here, but the Mode getter still checks the
        /// column.
        /// </summary>
        public bool XLModeOn => _column.Mode.XLMode;

        /// <summary>
        /// Lists the camera lengths for the column's current objective lens mode, for example the
        /// four entries from 0.1 to 1.0 in high magnification.
        /// </summary>
        public IList<ICameraLength> CameraLengthsFull => GetCameraLengthsFull(_column.Mode.ObjectiveLensMode);

        public SizeF ObjectiveStigmator
        {
            get
            {
                CheckIfDisposed();
                return _objectiveStigmator;
            }
            set
            {
                CheckIfDisposed();
                _objectiveStigmator = value;
            }
        }

        public SizeF DiffractionStigmator
        {
            get
            {
                CheckIfDisposed();
                return _diffractionStigmator;
            }
            set
            {
                CheckIfDisposed();
                _diffractionStigmator = value;
            }
        }

        public uint SpotSizeIndex
        {
            get
            {
                CheckIfDisposed();
                return _spotSizeIndex;
            }
            set
            {
                CheckIfDisposed();
                // The allowed range is 1 to 11 from GetSpotSizeRange, so 0 or 12 throws and the
                // stored index stays as it was.
                if (!GetSpotSizeRange().ContainsValue((int)value))
                    throw new ArgumentOutOfRangeException(nameof(value), value, "Spot size index is not in range.");
                _spotSizeIndex = value;
            }
        }

        public RangeData<int> GetSpotSizeRange() => new RangeData<int>(1, 11);

        public double Intensity
        {
            get
            {
                CheckIfDisposed();
                return _intensity;
            }
            set
            {
                CheckIfDisposed();
                // Intensity and the other illumination values below are stored without any range
                // check.
                _intensity = value;
            }
        }

        public CondenserMode CondenserMode
        {
            get
            {
                CheckIfDisposed();
                return _condenserMode;
            }
            set
            {
                CheckIfDisposed();
                _condenserMode = value;
            }
        }

        public CondenserSubMode CondenserSubMode
        {
            get
            {
                CheckIfDisposed();
                return _condenserSubMode;
            }
            set
            {
                CheckIfDisposed();
                _condenserSubMode = value;
            }
        }

        public double IlluminatedAreaDiameter
        {
            get
            {
                CheckIfDisposed();
                return _illuminatedAreaDiameter;
            }
            set
            {
                CheckIfDisposed();
                _illuminatedAreaDiameter = value;
            }
        }

        public double BeamConvergence
        {
            get
            {
                CheckIfDisposed();
                return _beamConvergence;
            }
            set
            {
                CheckIfDisposed();
                _beamConvergence = value;
            }
        }

        public bool HasGunStigmator => true;

        public BrimeTor.TemCommon.Primitives.PointD GunStigmator
        {
            get
            {
                CheckIfDisposed();
                return _gunStigmator;
            }
            set
            {
                CheckIfDisposed();
                _gunStigmator = value;
            }
        }

        public bool HasCondenserStigmator => true;

        public BrimeTor.TemCommon.Primitives.PointD CondenserStigmator
        {
            get
            {
                CheckIfDisposed();
                return _condenserStigmator;
            }
            set
            {
                CheckIfDisposed();
                _condenserStigmator = value;
            }
        }
    }

    /// <summary>
    /// High tension of the offline source: it starts on and reports each switch.
    /// </summary>
    internal partial class OfflineSource
    {
        /// <summary>
        /// The state starts on, and only HighVoltageOn and HighVoltageOff change it.
        /// </summary>
        private HighVoltageState _hvState = HighVoltageState.On;

        /// <summary>
        /// The HighVoltage setter raises this after it stores a value in range.
        /// </summary>
        public event EventHandler HighVoltageChanged;

        public event EventHandler HighVoltageStateChanged;

        public SourceType Type => SourceType.Thermionic;

        public HighVoltageState HVState
        {
            get
            {
                CheckIfDisposed();
                return _hvState;
            }
        }

        public void HighVoltageOn() => SetHighVoltageState(HighVoltageState.On);

        public void HighVoltageOff() => SetHighVoltageState(HighVoltageState.Off);

        /// <summary>
        /// The offline instrument has no monochromator (its configuration says so).
        /// </summary>
        public IMonochromator Monochromator => throw new NotSupportedException("The instrument has no monochromator.");

        private void SetHighVoltageState(HighVoltageState state)
        {
            CheckIfDisposed();
            _hvState = state;
            // The event is raised after the new state is stored, so handlers that read HVState see
            // the new value; it is raised on every call, including On while already on.
            HighVoltageStateChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    internal partial class OfflineColumn
    {
        private SizeF _fullScanFieldOfView = new SizeF(1e-6f, 1e-6f);
        private double _scanRotation;

        public SizeF FullScanFieldOfView
        {
            get
            {
                CheckIfDisposed();
                return _fullScanFieldOfView;
            }
            set
            {
                CheckIfDisposed();
                // Both sides must be above zero; a zero or negative width or height throws and the
                // old value stays.
                if (value.Width <= 0 || value.Height <= 0)
                    throw new ArgumentOutOfRangeException(nameof(value), value, "The scan field of view must be positive.");
                _fullScanFieldOfView = value;
            }
        }

        public double ScanRotation
        {
            get
            {
                CheckIfDisposed();
                return _scanRotation;
            }
            set
            {
                CheckIfDisposed();
                _scanRotation = value;
            }
        }
    }

    internal partial class OfflineInstrument
    {
        /// <summary>
        /// The screen is created on first access and kept, so every read returns the same screen
        /// bound to this column.
        /// </summary>
        private OfflineScreen _screen;

        public IScreen Screen
        {
            get
            {
                CheckIfDisposed();
                return _screen ?? (_screen = new OfflineScreen(_column));
            }
        }

        public IMetadataConverterHelper MetadataConverterHelper { get; } = new OfflineMetadataConverterHelper();
    }

    internal partial class OfflineInstrumentConfiguration
    {
        public ProductFamily ProductFamily => ProductFamily.Unknown;

        public string ProductId => "Offline";

        public string InstrumentSerial => "Offline";

        /// <summary>
        /// The offline instrument's TEM server is this assembly.
        /// </summary>
        public Version TemServerVersion => typeof(OfflineInstrumentConfiguration).Assembly.GetName().Version;

        public StageType StageType => StageType.CompuStage;

        public CondenserLensSystem CondenserLensSystem => CondenserLensSystem.Three;
    }

    /// <summary>
    /// Vacuum of the offline instrument: ready, with the column valves closed; the valves open and
    /// close only while the vacuum is ready.
    /// </summary>
    internal partial class OfflineVacuum
    {
        /// <summary>
        /// The vacuum starts ready with the valves closed, and On sets the state back to Ready.
        /// </summary>
        private VacuumStatus _state = VacuumStatus.Ready;
        private bool _columnValvesOpen;

        public VacuumStatus State => _state;

        public void On()
        {
            _state = VacuumStatus.Ready;
        }

        /// <summary>
        /// Any state other than Ready gives NotAllowed; otherwise the stored flag gives Opened or
        /// Closed.
        /// </summary>
        public ValveState ColumnValvesState => _state != VacuumStatus.Ready ? ValveState.NotAllowed : _columnValvesOpen ? ValveState.Opened : ValveState.Closed;

        public void OpenColumnValves() => SetColumnValves(true);

        public void CloseColumnValves() => SetColumnValves(false);

        private void SetColumnValves(bool open)
        {
            // When the vacuum is not ready this throws and leaves the flag as it was; opening
            // valves that are already open is allowed.
            if (ColumnValvesState == ValveState.NotAllowed)
                throw new InvalidOperationException("The column valves cannot be switched while the vacuum is not ready.");
            _columnValvesOpen = open;
        }
    }

    internal partial class OfflineScan
    {
        /// <summary>
        /// Width holds x and Height holds y, and the position starts at the centre of the field.
        /// </summary>
        private SizeF _beamIdlePosition = new SizeF(0.5f, 0.5f);

        public SizeF GetBeamIdlePosition()
        {
            CheckIfDisposed();
            return _beamIdlePosition;
        }

        /// <summary>
        /// The position is in scan field units, 0 to 1 on each axis.
        /// </summary>
        public void SetBeamIdlePosition(float x, float y)
        {
            CheckIfDisposed();
            // The bounds are inclusive: 0 and 1 pass, while -0.1 or 1.01 on either axis throws and
            // keeps the old position.
            if (x < 0 || x > 1 || y < 0 || y > 1)
                throw new ArgumentOutOfRangeException(nameof(x), $"{x}, {y}", "The beam idle position is outside the scan field.");
            _beamIdlePosition = new SizeF(x, y);
        }
    }

    internal partial class OfflineStemDetector
    {
        private bool _enabled = true;

        /// <summary>
        /// In rad: the HAADF detector collects the high angles, BF the central beam, the DF
        /// detectors the angles between.
        /// </summary>
        public RangeData<double> CollectionAngleRange =>
            Name == "HAADF" ? new RangeData<double>(60e-3, 200e-3) : Name == "BF" ? new RangeData<double>(0, 10e-3) : new RangeData<double>(10e-3, 60e-3);

        public bool IsEnabled => _enabled;

        public void Enable()
        {
            CheckIfDisposed();
            _enabled = true;
        }

        public void Disable()
        {
            CheckIfDisposed();
            _enabled = false;
        }
    }

    /// <summary>
    /// The Falcon cameras are insertable, dose sensitive and have 14 µm pixels; they start retracted.
    /// </summary>
    internal abstract partial class OfflineFalconECCameraBase
    {
        /// <summary>
        /// Insert and Retract switch the state at once, with no moving state in between.
        /// </summary>
        private DetectorInsertionState _insertionState = DetectorInsertionState.Retracted;

        public CameraProperties Properties { get; } = new CameraProperties { Insertable = true, DoseSensitive = true, PixelSize = new SizeF(14e-6f, 14e-6f) };

        public DetectorInsertionState InsertionState
        {
            get
            {
                CheckIfDisposed();
                return _insertionState;
            }
        }

        public void Insert()
        {
            CheckIfDisposed();
            _insertionState = DetectorInsertionState.Inserted;
        }

        public void Retract()
        {
            CheckIfDisposed();
            _insertionState = DetectorInsertionState.Retracted;
        }
    }

    /// <summary>
    /// Fluorescent screen of the offline instrument; it starts retracted. Inserted under an
    /// unblanked beam it measures the offline beam current.
    /// </summary>
    internal class OfflineScreen : IScreen
    {
        /// <summary>
        /// In A.
        /// </summary>
        public const double BeamCurrent = 1e-9;

        private readonly OfflineColumn _column;

        public OfflineScreen(OfflineColumn column)
        {
            _column = column;
        }

        public ScreenPosition ScreenPosition { get; private set; } = ScreenPosition.Retracted;

        public void SetScreenPosition(ScreenPosition position)
        {
            ScreenPosition = position;
        }

        public double MeasureScreenCurrent()
        {
            // Returns the 1e-9 A constant only while the screen is inserted and the optics report
            // the beam as not blanked, otherwise 0; the access goes through Column.Optics, so the
            // column's disposal check applies.
            return ScreenPosition == ScreenPosition.Inserted && !_column.Optics.IsBeamBlanked() ? BeamCurrent : 0;
        }
    }

    /// <summary>
    /// The offline instrument has no OMP engine redirector, so metadata is never converted through
    /// OMP and there are no parameters to add.
    /// </summary>
    internal class OfflineMetadataConverterHelper : IMetadataConverterHelper
    {
        public bool ConvertMetadata => false;

        /// <summary>
        /// Leaves the metadata as it was given.
        /// </summary>
        public void AddParametersBeforeMetadataConversion(IMetadata metadata)
        {
        }

        public void AddMissingParameters(MetadataQuantified metadataQuantified)
        {
        }
    }
}
