using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Common.gen;
using Rendario.Imaging.gen.Scanning;

namespace Rendario.Applications.Common.Omp.Offline
{
    /// <summary>
    /// Scan tasks of the offline scan unit. The field the scan reaches is three times the unit field,
    /// centred on it, and every frame scanned advances the specimen drift by one step.
    /// </summary>
    internal partial class OfflineScan
    {
        private int _framesScanned;

        public bool IsAlternatingScanSupported => true;

        public ITransformationMatrix2D GetScanRange()
        {
            CheckIfDisposed();
            return new TransformationMatrix2DClass { A11 = 3, A13 = -1.5, A22 = 3, A23 = -1.5 };
        }

        public IScanTask CreateTask()
        {
            CheckIfDisposed();
            return new OfflineScanTask(this);
        }

        public IScanParameters CreateScanParameters()
        {
            CheckIfDisposed();
            return new OfflineScanParameters();
        }

        /// <summary>
        /// Specimen drift (field units) while the next frame is scanned.
        /// </summary>
        internal PointF NextFrameDrift()
        {
            int frame = _framesScanned++;
            return new PointF((float)(frame * OfflineSpecimen.DriftStepX), (float)(frame * OfflineSpecimen.DriftStepY));
        }
    }

    internal class OfflineScanParameters : IScanParameters
    {
        public ICollection<IScanningDetectorContext> ScanningDetectorContexts { get; } = new List<IScanningDetectorContext>();

        public RasterScan Pattern { get; private set; }

        public ScanPosition EndPosition { get; private set; }

        /// <summary>
        /// Frames scanned with these parameters so far.
        /// </summary>
        public int FramesScanned { get; set; }

        public void SetScanPattern(RasterScan pattern)
        {
            Pattern = pattern;
        }

        public void SetEndPosition(ScanPosition endPosition)
        {
            EndPosition = endPosition;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Scans frames on the caller's thread: Wait scans all that are left, Synchronize scans the next
    /// one and pauses after it. Each frame is delivered to the outputs of the detector contexts of the
    /// parameters scanned. The pattern's pixels cover the unit field; with a selected area only the
    /// pixels inside it are scanned. A pixel at (u, v) of the field sees the specimen at
    /// (A11 u + A12 v - A13, A21 u + A22 v - A23) plus the drift.
    /// </summary>
    internal class OfflineScanTask : OfflineScanParameters, IScanTask
    {
        private readonly OfflineScan _scan;
        private readonly List<IScanParameters> _alternatingScans = new List<IScanParameters>();
        private readonly Queue<OfflineScanParameters> _frames = new Queue<OfflineScanParameters>();
        private readonly TransformationMatrix2DClass _transformation = new TransformationMatrix2DClass();
        private bool _running;
        private bool _paused;

        public OfflineScanTask(OfflineScan scan)
        {
            _scan = scan;
        }

        public IScanParameters ActiveAlternatingScan { get; private set; }

        public void AddAlternatingScan(IScanParameters scanParameters)
        {
            _alternatingScans.Add(scanParameters);
        }

        public TransformationMatrix2D GetScanTransformation()
        {
            return new TransformationMatrix2DClass
            {
                A11 = _transformation.A11, A12 = _transformation.A12, A13 = _transformation.A13,
                A21 = _transformation.A21, A22 = _transformation.A22, A23 = _transformation.A23
            };
        }

        public void SetScanTransformation(TransformationMatrix2D transformation)
        {
            _transformation.A11 = transformation.A11;
            _transformation.A12 = transformation.A12;
            _transformation.A13 = transformation.A13;
            _transformation.A21 = transformation.A21;
            _transformation.A22 = transformation.A22;
            _transformation.A23 = transformation.A23;
        }

        /// <summary>
        /// Plans the frames: the pattern's repeat count, or with alternating scans one frame of each
        /// in turn until those with an end position have all their frames.
        /// </summary>
        public void Start()
        {
            if (_running)
                throw new InvalidOperationException("The scan task is already running.");
            var scans = _alternatingScans.Any() ? _alternatingScans.Cast<OfflineScanParameters>().ToList() : new List<OfflineScanParameters> { this };
            if (scans.Any(s => s.Pattern == null))
                throw new InvalidOperationException("The scan has no pattern.");
            int frames = scans.Where(s => s.EndPosition != null).Select(s => (int)s.EndPosition.PatternRepeatCycle).DefaultIfEmpty(1).Max();
            for (int frame = 0; frame < frames; frame++)
            {
                foreach (var scan in scans)
                    _frames.Enqueue(scan);
            }
            _running = true;
        }

        public void Wait()
        {
            _paused = false;
            while (_running && _frames.Count > 0)
                ScanFrame(_frames.Dequeue());
            _running = false;
        }

        public void Abort()
        {
            _frames.Clear();
            _paused = false;
            _running = false;
        }

        public bool IsRunning() => _running && (_frames.Count > 0 || _paused);

        public bool IsIdle() => !IsRunning();

        /// <summary>
        /// Scans the next frame and pauses after it; only for software synchronized patterns.
        /// </summary>
        public void Synchronize()
        {
            if (!_running || _frames.Count == 0)
                throw new InvalidOperationException("The scan task is not running.");
            var next = _frames.Peek();
            if (next.Pattern.ScanSynchronization != ScanSynchronizationType.SWSynchronization)
                throw new InvalidOperationException("The scan is not synchronized by software.");
            ScanFrame(_frames.Dequeue());
            _paused = true;
        }

        public void Continue()
        {
            _paused = false;
            if (_frames.Count == 0)
                _running = false;
        }

        private void ScanFrame(OfflineScanParameters scan)
        {
            ActiveAlternatingScan = scan;
            var drift = _scan.NextFrameDrift();
            var pattern = scan.Pattern;
            var area = pattern.SelectedArea;
            var size = new Size(pattern.Size.width, pattern.Size.height);
            var scanArea = area == null ? new Rectangle(Point.Empty, size)
                : Rectangle.FromLTRB((int)Math.Floor(area.left * size.Width), (int)Math.Floor(area.top * size.Height),
                    (int)Math.Floor(area.right * size.Width), (int)Math.Floor(area.bottom * size.Height));
            scanArea.Intersect(new Rectangle(Point.Empty, size));
            var frame = new OfflineScanFrame(scan.FramesScanned++, size, pattern.DwellTime, scanArea, GetScanTransformation(), drift);
            foreach (var context in scan.ScanningDetectorContexts)
            {
                if (context is IOfflineScanningDetectorContext offlineContext)
                    offlineContext.Scan(frame);
                else
                    throw new OmpException("The detector context does not belong to the offline instrument.");
            }
        }
    }

    /// <summary>
    /// One frame being scanned: which specimen position each pixel sees.
    /// </summary>
    internal class OfflineScanFrame
    {
        private readonly TransformationMatrix2D _transformation;
        private readonly PointF _drift;

        public OfflineScanFrame(int index, Size size, double dwellTime, Rectangle area, TransformationMatrix2D transformation, PointF drift)
        {
            Index = index;
            Size = size;
            DwellTime = dwellTime;
            Area = area;
            _transformation = transformation;
            _drift = drift;
        }

        public int Index { get; }

        public Size Size { get; }

        public double DwellTime { get; }

        /// <summary>
        /// Pixels scanned.
        /// </summary>
        public Rectangle Area { get; }

        public PointF SpecimenPosition(int x, int y)
        {
            double u = (x + 0.5) / Size.Width;
            double v = (y + 0.5) / Size.Height;
            return new PointF(
                (float)(_transformation.A11 * u + _transformation.A12 * v - _transformation.A13 + _drift.X),
                (float)(_transformation.A21 * u + _transformation.A22 * v - _transformation.A23 + _drift.Y));
        }
    }

    /// <summary>
    /// A detector context that the offline scan delivers frames to.
    /// </summary>
    internal interface IOfflineScanningDetectorContext
    {
        void Scan(OfflineScanFrame frame);
    }
}
