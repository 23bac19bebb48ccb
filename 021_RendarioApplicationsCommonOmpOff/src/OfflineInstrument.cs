/*
 * Builds the offline instrument's object tree. The instrument creates its column, detectors, scan
 * and acquisition, and the column creates its optics, source, stage, aperture mechanisms and beam
 * stopper. The optics receive the column, so mode-dependent optics settings read and write the
 * column's single mode record. Getters for the disposable parts call CheckIfDisposed first, and
 * disposing a parent disposes its parts before the base class. Configuration, Vacuum and
 * CmosProtector are plain get-only properties without that check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Omp.Offline
{
    /// <summary>
    /// Root of the offline instrument. Disposing it disposes its parts, which then refuse calls.
    /// </summary>
    internal partial class OfflineInstrument : OmpBaseOffline, IInstrument
    {
        private readonly OfflineColumn _column;
        private readonly OfflineDetectors _detectors;
        private readonly OfflineScan _scan;
        private readonly OfflineAcquisition _acquisition;

        public OfflineInstrument()
        {
            _column = new OfflineColumn();
            _detectors = new OfflineDetectors();
            _scan = new OfflineScan();
            // The acquisition gets the same detectors object that the Detectors property returns,
            // so both work on one set of detectors.
            _acquisition = new OfflineAcquisition(_detectors);
            Configuration = new OfflineInstrumentConfiguration();
            Vacuum = new OfflineVacuum();
            CmosProtector = new CmosProtector();
        }

        public IColumn Column
        {
            get
            {
                CheckIfDisposed();
                return _column;
            }
        }

        public IDetectors Detectors
        {
            get
            {
                CheckIfDisposed();
                return _detectors;
            }
        }

        public IScan Scan
        {
            get
            {
                CheckIfDisposed();
                return _scan;
            }
        }

        public IAcquisition Acquisition
        {
            get
            {
                CheckIfDisposed();
                return _acquisition;
            }
        }

        /// <summary>
        /// These are set once in the constructor and are returned without a disposal check.
        /// </summary>
        public IConfiguration Configuration { get; }

        public IVacuum Vacuum { get; }

        public ICmosProtector CmosProtector { get; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the four parts first and then hands over to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _column.Dispose();
            _detectors.Dispose();
            _scan.Dispose();
            _acquisition.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Column of the offline instrument in TEM imaging mode at start, with motorized C1, C2, C3,
    /// objective and selected area aperture mechanisms.
    /// </summary>
    internal partial class OfflineColumn : OmpBaseOffline, IColumn, IDisposable
    {
        /// <summary>
        /// This is the one mode record of the column. Others read it through Mode, which returns a
        /// clone, and change it only by assigning Mode back.
        /// </summary>
        private ColumnMode _mode = new ColumnMode
        {
            ColumnOperatingMode = ColumnOperatingMode.Tem,
            ProjectorMode = ProjectorMode.Imaging,
            ObjectiveLensMode = ObjectiveLensMode.HighMagnification,
            ProbeMode = SharedObjects.ProbeMode.MicroProbe,
            IlluminationMode = IlluminationMode.Parallel
        };
        private readonly OfflineOptics _optics;
        private readonly OfflineSource _source = new OfflineSource();
        private readonly OfflineStage _stage = new OfflineStage();
        private readonly IList<IApertureMechanism> _apertureMechanisms;

        public OfflineColumn()
        {
            // The optics get this column so that their projection and probe modes are kept in
            // _mode.
            _optics = new OfflineOptics(this);
            // Diameters in m.
            _apertureMechanisms = new[]
            {
                ApertureFactory.CreateApertureMechanism(ApertureMechanismId.C1, ApertureFactory.CreateApertures(new[] { 2000e-6 }, ApertureType.Circular)),
                ApertureFactory.CreateApertureMechanism(ApertureMechanismId.C2, ApertureFactory.CreateApertures(new[] { 150e-6, 70e-6, 50e-6 }, ApertureType.Circular)),
                ApertureFactory.CreateApertureMechanism(ApertureMechanismId.C3, ApertureFactory.CreateApertures(new[] { 1000e-6, 50e-6 }, ApertureType.Circular)),
                ApertureFactory.CreateApertureMechanism(ApertureMechanismId.Objective, ApertureFactory.CreateApertures(new[] { 100e-6, 40e-6 }, ApertureType.Circular)),
                ApertureFactory.CreateApertureMechanism(ApertureMechanismId.SA, ApertureFactory.CreateApertures(new[] { 200e-6, 40e-6, 10e-6 }, ApertureType.Circular))
            }.ToList();
            // Every mechanism starts enabled.
            foreach (var apertureMechanism in _apertureMechanisms)
                apertureMechanism.Enable();
            BeamStopper = new BeamStopper();
        }

        /// <summary>
        /// Gets a copy of the modes; only setting the property changes the column.
        /// </summary>
        public ColumnMode Mode
        {
            get
            {
                CheckIfDisposed();
                // To change one field, read Mode, edit the copy and assign it back, as the optics
                // do; editing the returned copy alone changes nothing.
                return _mode.Clone();
            }
            set
            {
                CheckIfDisposed();
                if (value is null)
                    throw new ArgumentNullException(nameof(value));
                // The value is cloned on the way in too, so later changes to the caller's object
                // do not reach the column.
                _mode = value.Clone();
            }
        }

        public IOptics Optics
        {
            get
            {
                CheckIfDisposed();
                return _optics;
            }
        }

        public ISource Source
        {
            get
            {
                CheckIfDisposed();
                return _source;
            }
        }

        public IStage Stage
        {
            get
            {
                CheckIfDisposed();
                return _stage;
            }
        }

        public IList<IApertureMechanism> ApertureMechanisms
        {
            get
            {
                CheckIfDisposed();
                return _apertureMechanisms;
            }
        }

        public IBeamStopper BeamStopper { get; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the optics, source and stage before the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _optics.Dispose();
            _source.Dispose();
            _stage.Dispose();
            base.Dispose(disposing);
        }
    }

    internal partial class OfflineInstrumentConfiguration : IConfiguration
    {
        /// <summary>
        /// The configuration reports fixed capabilities: STEM, EFTEM and Lorentz modes, no
        /// monochromator and no stage piezo.
        /// </summary>
        public bool StemAvailable => true;

        public bool EftemAvailable => true;

        public bool IsLorentzModeAvailable => true;

        public bool MonochromatorAvailable => false;

        public CompuStagePiezoConfiguration CompuStagePiezoConfiguration => CompuStagePiezoConfiguration.NotAvailable;
    }

    internal partial class OfflineVacuum : IVacuum
    {
    }
}
