/*
 * Simulates a four-segment EDS detector that must be inserted before counting and starts
 * retracted. A context made by CreateContext is driven in one of two ways. The scan task can feed
 * it frames through Scan, which counts each pixel for its dwell time and ends it with a gate
 * pulse. Alternatively, OfflineEdxTask.Wait can count it once at the field centre. Counting draws
 * a Poisson number of events for each enabled segment, and each event is an energy bin taken from
 * a line peak or from a background. Publish then sends each segment's stream on its own context
 * and the combined stream on Output.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Common.gen.Metadata;
using Rendario.Imaging.gen.Pipeline;
using Rendario.Imaging.Pipeline;

namespace Rendario.Applications.Common.Omp.Offline
{
    /// <summary>
    /// Simulated SuperX EDS detector with four segments; it is retractable and starts retracted.
    /// X-rays are counted at a rate that grows with the specimen thickness under the beam, their
    /// energies drawn from the lines of the specimen's elements on a bremsstrahlung background.
    /// </summary>
    internal class OfflineSuperXDetector : OmpBaseOffline, ISuperXDetector, IDisposable
    {
        /// <summary>
        /// Counts per second reaching one segment from the support film.
        /// </summary>
        public const double SegmentInputCountRate = 25000;

        /// <summary>
        /// Fraction of the counts that the pulse processor takes in (the rest arrive while busy).
        /// </summary>
        public const double LiveFraction = 0.8;

        /// <summary>
        /// Segment ids run from 1 to 4, and every context wraps these same segment objects.
        /// </summary>
        private readonly OfflineSuperXSegment[] _segments = Enumerable.Range(1, 4).Select(id => new OfflineSuperXSegment(id)).ToArray();
        private DetectorInsertionState _insertionState = DetectorInsertionState.Retracted;

        public string Name => "SuperXG2";

        public string CommercialName => "Super-X";

        public SuperXType SuperXType => SuperXType.XBowtie;

        public bool IsRetractable => true;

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

        /// <summary>
        /// In s.
        /// </summary>
        public double[] ShapingTimes => new[] { 0.5e-6, 1e-6, 2e-6 };

        /// <summary>
        /// In eV per bin.
        /// </summary>
        public double[] Dispersions => new[] { 5d, 10d, 20d };

        /// <summary>
        /// A new array is created on each call; contexts use its maximum, 4096, as their bin count.
        /// </summary>
        public int[] BinCounts => new[] { 2048, 4096 };

        public IEnumerable<ISuperXSegment> Segments => _segments;

        public ISuperXDetectorContext CreateContext()
        {
            CheckIfDisposed();
            return new OfflineSuperXDetectorContext(this, _segments);
        }

        public IEdxTask CreateTask()
        {
            CheckIfDisposed();
            return new OfflineEdxTask(this);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    internal class OfflineSuperXSegment : ISuperXSegment
    {
        public OfflineSuperXSegment(int segmentId)
        {
            SegmentId = segmentId;
        }

        public int SegmentId { get; }

        public int InputCountRate => (int)OfflineSuperXDetector.SegmentInputCountRate;

        public int OutputCountRate => (int)(OfflineSuperXDetector.SegmentInputCountRate * OfflineSuperXDetector.LiveFraction);

        /// <summary>
        /// Both rates are fixed: 25000 in and 25000 × 0.8 = 20000 out, so this is 1 − 20000/25000 =
        /// 0.2.
        /// </summary>
        public double DeadTimeFraction => 1 - (double)OutputCountRate / InputCountRate;
    }

    internal class OfflineSuperXSegmentContext : ISuperXSegmentContext
    {
        private readonly PipelineSource _output = new PipelineSource();

        public OfflineSuperXSegmentContext(ISuperXSegment segment)
        {
            Segment = segment;
        }

        public ISuperXSegment Segment { get; }

        /// <summary>
        /// Segments start enabled; a disabled segment gets no stream and is left out of the summed
        /// output.
        /// </summary>
        public bool IsEnabled { get; private set; } = true;

        public void Enable() => IsEnabled = true;

        public void Disable() => IsEnabled = false;

        public IPipelineSource Output => _output;

        /// <summary>
        /// Exposes the concrete PipelineSource so the detector context can publish on it, while
        /// Output offers only the interface.
        /// </summary>
        internal PipelineSource Source => _output;
    }

    /// <summary>
    /// SuperX detector set up for an acquisition: events of the enabled segments go to Output, each
    /// segment's own events to its context's Output.
    /// </summary>
    internal class OfflineSuperXDetectorContext : OmpBaseOffline, ISuperXDetectorContext, IOfflineScanningDetectorContext
    {
        /// <summary>
        /// The intensities are relative weights for choosing a line and sum to 3.6.
        /// </summary>
        private static readonly double[,] Lines =
        {
            // energy (eV), relative intensity: C K, O K, Fe L, Si K, Fe K, Cu K
            { 277, 0.5 }, { 525, 1.0 }, { 705, 0.3 }, { 1740, 0.8 }, { 6400, 0.6 }, { 8040, 0.4 }
        };
        /// <summary>
        /// Share of events drawn from the background instead of from a line.
        /// </summary>
        private const double BackgroundFraction = 0.3;
        /// <summary>
        /// Standard deviation, in eV, of the Gaussian spread around each line energy.
        /// </summary>
        private const double LineWidth = 55;
        private readonly OfflineSuperXDetector _detector;
        private readonly OfflineSuperXSegmentContext[] _segmentContexts;
        private readonly PipelineSource _output = new PipelineSource();
        /// <summary>
        /// The fixed seed 29 means counts repeat for the same calls made in the same order.
        /// </summary>
        private readonly Random _random = new Random(29);
        private double _dispersion;
        private double _shapingTime;

        public OfflineSuperXDetectorContext(OfflineSuperXDetector detector, IEnumerable<ISuperXSegment> segments)
        {
            _detector = detector;
            _segmentContexts = segments.Select(segment => new OfflineSuperXSegmentContext(segment)).ToArray();
            // Defaults are the first offered values: 5 eV per bin and 0.5 µs.
            _dispersion = detector.Dispersions[0];
            _shapingTime = detector.ShapingTimes[0];
        }

        public double Dispersion
        {
            get => _dispersion;
            // Only a value within 1e-9 of an offered one is accepted; anything else throws and
            // keeps the old value.
            set => _dispersion = Offered(_detector.Dispersions, value, nameof(Dispersion));
        }

        public double ShapingTime
        {
            get => _shapingTime;
            set => _shapingTime = Offered(_detector.ShapingTimes, value, nameof(ShapingTime));
        }

        /// <summary>
        /// This is the largest offered count, 4096, so energies up to 20480 eV fit at 5 eV per bin,
        /// or up to 81920 eV at 20 eV per bin.
        /// </summary>
        public int BinCount => _detector.BinCounts.Max();

        public IEnumerable<ISuperXSegmentContext> SegmentContexts => _segmentContexts;

        public IPipelineSource Output => _output;

        internal OfflineSuperXDetector Detector => _detector;

        /// <summary>
        /// Counts every pixel scanned for the dwell time; each pixel ends with a gate pulse.
        /// </summary>
        public void Scan(OfflineScanFrame frame)
        {
            CheckIfDisposed();
            CheckInserted();
            // Fresh streams are made for each frame, so events are published once and never
            // carried into the next frame.
            var streams = NewStreams();
            for (int y = frame.Area.Top; y < frame.Area.Bottom; y++)
            {
                for (int x = frame.Area.Left; x < frame.Area.Right; x++)
                {
                    var position = frame.SpecimenPosition(x, y);
                    // Counting and the gate pulse happen pixel by pixel in row order, so the n-th
                    // gate pulse of every stream closes the same pixel.
                    Count(streams, frame.DwellTime, OfflineSpecimen.Thickness(position.X, position.Y));
                    foreach (var stream in streams.Values)
                        stream.Add(PipelineData.GatePulse);
                }
            }
            // The scan size sent is that of the scanned area rather than the full frame, because
            // only area pixels have gate pulses.
            Publish(streams, frame.Index, frame.Area.Size);
        }

        /// <summary>
        /// Counts with the beam parked at the field centre for the real time given.
        /// </summary>
        internal void Count(double realTime)
        {
            CheckIfDisposed();
            CheckInserted();
            var streams = NewStreams();
            // Uses the undrifted thickness at (0.5, 0.5) and an empty scan size, which Publish
            // treats as having no per-pixel gate pulses.
            Count(streams, realTime, OfflineSpecimen.Thickness(0.5, 0.5));
            Publish(streams, 0, Size.Empty);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private static double Offered(double[] offered, double value, string name)
        {
            if (!offered.Any(o => Math.Abs(o - value) <= 1e-9))
                throw new ArgumentException($"{name} {value} is not offered by the detector.");
            return value;
        }

        private void CheckInserted()
        {
            if (_detector.InsertionState != DetectorInsertionState.Inserted)
                throw new EdxDetectorException($"{_detector.Name}: the detector is not inserted");
        }

        /// <summary>
        /// The event streams of the enabled segments; the summed stream is made of them when published.
        /// </summary>
        private Dictionary<OfflineSuperXSegmentContext, List<ushort>> NewStreams()
        {
            // The enabled flags are read at each acquisition, so enabling or disabling a segment
            // takes effect from the next frame or count.
            return _segmentContexts.Where(s => s.IsEnabled).ToDictionary(s => s, s => new List<ushort>());
        }

        private void Count(Dictionary<OfflineSuperXSegmentContext, List<ushort>> streams, double realTime, double thickness)
        {
            // The mean number of events per segment is 25000 × 0.8 × time × (0.2 + thickness). A 1
            // µs dwell on bare support gives 20000 × 1e-6 × 0.2 = 0.004, and a thickness of 1
            // gives 0.024.
            double mean = OfflineSuperXDetector.SegmentInputCountRate * OfflineSuperXDetector.LiveFraction * realTime * (0.2 + thickness);
            foreach (var stream in streams.Values)
            {
                for (int n = Poisson(mean); n > 0; n--)
                {
                    // The energy divided by the dispersion truncates to a bin, so 6400 eV at 5 eV
                    // per bin becomes bin 1280. Bins at or above BinCount are dropped, so fewer
                    // than n events may be kept.
                    int bin = (int)(DrawEnergy() / _dispersion);
                    if (bin < BinCount)
                        stream.Add((ushort)bin);
                }
            }
        }

        private double DrawEnergy()
        {
            if (_random.NextDouble() < BackgroundFraction)
                return 200 * Math.Pow(15000 / 200d, _random.NextDouble());
            double total = 0, pick = _random.NextDouble() * Enumerable.Range(0, Lines.GetLength(0)).Sum(i => Lines[i, 1]);
            int line = 0;
            // The loop walks the cumulative weights until they reach pick, and the bound on line
            // stops it at the last line. For example, pick 1.6 passes totals 0.5 and 1.5 and stops
            // at the third line, Fe L, with a total of 1.8.
            while ((total += Lines[line, 1]) < pick && line < Lines.GetLength(0) - 1)
                line++;
            return Lines[line, 0] + LineWidth * Gaussian();
        }

        private double Gaussian()
        {
            // This is the Box–Muller transform, giving a standard normal value; 1 − NextDouble
            // lies in (0, 1], so the logarithm is finite.
            return Math.Sqrt(-2 * Math.Log(1 - _random.NextDouble())) * Math.Cos(2 * Math.PI * _random.NextDouble());
        }

        private int Poisson(double mean)
        {
            // Above a mean of 50, a rounded normal approximation replaces the product method,
            // clamped at 0.
            if (mean > 50)
                return Math.Max(0, (int)Math.Round(mean + Math.Sqrt(mean) * Gaussian()));
            int count = 0;
            // Uniform values are multiplied until the product falls to e^−mean or below; the
            // number of factors after the first is the Poisson count.
            for (double p = _random.NextDouble(), limit = Math.Exp(-mean); p > limit; p *= _random.NextDouble())
                count++;
            return count;
        }

        /// <summary>
        /// Publishes each segment's stream on its context and, on Output, the summed stream: per
        /// pixel the events of all the segments, then one gate pulse.
        /// </summary>
        private void Publish(Dictionary<OfflineSuperXSegmentContext, List<ushort>> streams, int frameIndex, Size scanSize)
        {
            // Each segment's own stream is published unchanged, gate pulses included.
            foreach (var stream in streams)
                stream.Key.Source.Publish(CreateData(new[] { stream.Key }, stream.Value, frameIndex, scanSize));
            var summed = new List<ushort>();
            var pixels = streams.Values.Select(stream => Pixels(stream).GetEnumerator()).ToList();
            // All segments' pixel enumerators advance together, and the loop stops when any of
            // them runs out. With no enabled segment the loop is skipped, but an empty summed
            // stream is still published.
            while (pixels.Count > 0 && pixels.All(pixel => pixel.MoveNext()))
            {
                foreach (var pixel in pixels)
                    summed.AddRange(pixel.Current.Where(word => word != PipelineData.GatePulse));
                // A spot count has an empty scan size and its single piece carries no gate pulse,
                // so none is added.
                if (!scanSize.IsEmpty)
                    summed.Add(PipelineData.GatePulse);
            }
            _output.Publish(CreateData(streams.Keys, summed, frameIndex, scanSize));
        }

        /// <summary>
        /// The stream cut after each gate pulse; a spot acquisition's stream is one piece.
        /// </summary>
        private static IEnumerable<List<ushort>> Pixels(List<ushort> stream)
        {
            var pixel = new List<ushort>();
            foreach (var word in stream)
            {
                pixel.Add(word);
                if (word == PipelineData.GatePulse)
                {
                    yield return pixel;
                    pixel = new List<ushort>();
                }
            }
            // Words after the last gate pulse form a final piece. An empty stream still yields one
            // empty piece, so the summing loop runs once for a spot count that drew no events.
            if (pixel.Count > 0 || stream.Count == 0)
                yield return pixel;
        }

        private PipelineData CreateData(IEnumerable<OfflineSuperXSegmentContext> segments, List<ushort> stream, int frameIndex, Size scanSize)
        {
            var metadata = new MetadataClass();
            // Each name is the commercial name followed by the segment id; the summed data lists
            // every enabled segment.
            foreach (var segment in segments)
                metadata.Detectors.Add(new AnalyticalDetector { DetectorName = $"{_detector.CommercialName}{segment.Segment.SegmentId}", Dispersion = _dispersion });
            metadata.BinaryResult.Detector = new MetadataValue<string>(_detector.Name);
            return new PipelineData(frameIndex, metadata)
            {
                EventStream = stream.SelectMany(BitConverter.GetBytes).ToArray(),
                BinCount = BinCount,
                Dispersion = _dispersion,
                ScanSize = scanSize
            };
        }
    }

    /// <summary>
    /// Spot acquisition of the offline SuperX: counts until the stop criterion's time is reached (the
    /// live time is the real time times the live fraction).
    /// </summary>
    internal class OfflineEdxTask : OmpBaseOffline, IEdxTask
    {
        private readonly OfflineSuperXDetector _detector;
        private bool _started;

        public OfflineEdxTask(OfflineSuperXDetector detector)
        {
            _detector = detector;
        }

        public ICollection<ISuperXDetectorContext> EdxDetectorContexts { get; } = new List<ISuperXDetectorContext>();

        public IEdxStopCriterion StopCriterion { get; set; }

        public void Start()
        {
            CheckIfDisposed();
            if (StopCriterion == null)
                throw new InvalidOperationException("No stop criterion is set.");
            if (!EdxDetectorContexts.Any())
                throw new InvalidOperationException("No detector context is added.");
            // Every context must be an offline SuperX context made from this same detector;
            // otherwise Start throws before anything is counted.
            if (EdxDetectorContexts.Any(c => !(c is OfflineSuperXDetectorContext offline) || offline.Detector != _detector))
                throw new InvalidOperationException("A detector context does not belong to this detector.");
            if (_detector.InsertionState != DetectorInsertionState.Inserted)
                throw new EdxDetectorException($"{_detector.Name}: the detector is not inserted");
            _started = true;
        }

        public void Wait()
        {
            CheckIfDisposed();
            // Wait without a successful Start does nothing; the counting happens here,
            // synchronously, and not in Start.
            if (!_started)
                return;
            // A live-time criterion is converted to real time by dividing by 0.8, so 1 s live
            // becomes 1.25 s real; any other criterion is cast to a real-time criterion.
            double realTime = StopCriterion is EdxLiveTimeCriterion live
                ? live.LiveTime / OfflineSuperXDetector.LiveFraction
                : ((EdxRealTimeCriterion)StopCriterion).RealTime;
            foreach (var context in EdxDetectorContexts.Cast<OfflineSuperXDetectorContext>())
                context.Count(realTime);
            // Cleared after counting, so a second Wait does nothing until Start is called again.
            _started = false;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
