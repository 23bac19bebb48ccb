/*
 * Simulates the offline instrument's detectors. OfflineDetectors builds fixed arrays of two
 * cameras and four STEM detectors once per instance and returns them through its properties after
 * CheckIfDisposed. It offers no pixelating detectors and disposes each STEM detector when it is
 * disposed itself. Each OfflineStemDetector keeps its gain, offset and insertion state in its own
 * fields. The gain and offset setters reject values outside fixed ranges, and only retractable
 * detectors can be inserted or retracted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Types;

namespace Rendario.Applications.Common.Omp.Offline
{
    /// <summary>
    /// Detectors of the offline instrument: the Falcon cameras before and after the energy filter
    /// and the HAADF, DF2, DF4 and BF STEM detectors.
    /// </summary>
    internal partial class OfflineDetectors : OmpBaseOffline, IDetectors, IDisposable
    {
        /// <summary>
        /// Created once per instance, so every read of Cameras returns the same camera objects.
        /// </summary>
        private readonly ICameraDetector[] _cameras = { new OfflineFalcon4iSCamera(), new OfflineEnergyFilteredFalcon4iSCamera() };
        /// <summary>
        /// HAADF is the only non-retractable detector, so it starts inserted, while DF2, DF4 and BF
        /// start retracted and must be inserted before STEM acquisition.
        /// </summary>
        private readonly OfflineStemDetector[] _stemDetectors =
        {
            new OfflineStemDetector("HAADF", false),
            new OfflineStemDetector("DF2", true),
            new OfflineStemDetector("DF4", true),
            new OfflineStemDetector("BF", true)
        };

        public IEnumerable<ICameraDetector> Cameras
        {
            get
            {
                CheckIfDisposed();
                // Returns the array itself typed as IEnumerable, so every caller sees the same
                // instances and their current state.
                return _cameras;
            }
        }

        public IEnumerable<IStemDetector> StemDetectors
        {
            get
            {
                CheckIfDisposed();
                return _stemDetectors;
            }
        }

        public IEnumerable<IPixelatingDetector> PixelatingDetectors
        {
            get
            {
                CheckIfDisposed();
                // Always empty, so callers enumerating pixelating detectors get nothing.
                return Enumerable.Empty<IPixelatingDetector>();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Each STEM detector's Dispose runs before the base class's, whatever the value of
        /// disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            foreach (var stemDetector in _stemDetectors)
                stemDetector.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Simulated STEM detector; a retractable one starts retracted.
    /// </summary>
    internal partial class OfflineStemDetector : OmpBaseOffline, IStemDetector, IDisposable
    {
        /// <summary>
        /// The gain setter rejects any value that ContainsValue reports outside 0 to 100; gain
        /// starts at 50.
        /// </summary>
        private readonly RangeData<double> _gainRange = new RangeData<double>(0, 100);
        /// <summary>
        /// Offset is limited to -100 to 100 and starts at 0, the field default.
        /// </summary>
        private readonly RangeData<double> _offsetRange = new RangeData<double>(-100, 100);
        private double _gain = 50;
        private double _offset;
        private DetectorInsertionState _insertionState;

        public OfflineStemDetector(string name, bool isRetractable)
        {
            Name = name;
            CommercialName = name;
            IsRetractable = isRetractable;
            // Example: new OfflineStemDetector("HAADF", false) starts Inserted and stays that way,
            // because Insert and Retract throw for a non-retractable detector.
            _insertionState = isRetractable ? DetectorInsertionState.Retracted : DetectorInsertionState.Inserted;
        }

        /// <summary>
        /// Name and CommercialName both come from the same constructor argument and are read
        /// without the dispose check.
        /// </summary>
        public string Name { get; }

        public string CommercialName { get; }

        public bool IsRetractable { get; }

        public double Gain
        {
            get
            {
                CheckIfDisposed();
                return _gain;
            }
            set
            {
                CheckIfDisposed();
                // The range check runs before the assignment, so a rejected value keeps the
                // previous gain; for example, setting 150 throws and Gain stays 50.
                if (!_gainRange.ContainsValue(value))
                    throw new ArgumentOutOfRangeException(nameof(value), value, "Gain is not in range.");
                _gain = value;
            }
        }

        public double Offset
        {
            get
            {
                CheckIfDisposed();
                return _offset;
            }
            set
            {
                CheckIfDisposed();
                // Example: setting -120 throws and leaves Offset at its last accepted value.
                if (!_offsetRange.ContainsValue(value))
                    throw new ArgumentOutOfRangeException(nameof(value), value, "Offset is not in range.");
                _offset = value;
            }
        }

        /// <summary>
        /// Both range getters return the same range object each time and skip the dispose check.
        /// </summary>
        public RangeData<double> GetGainRange() => _gainRange;

        public RangeData<double> GetOffsetRange() => _offsetRange;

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
            // No state check is made, so inserting an already inserted detector just sets Inserted
            // again.
            if (!IsRetractable)
                throw new InvalidOperationException($"Detector {Name} is not retractable.");
            _insertionState = DetectorInsertionState.Inserted;
        }

        public void Retract()
        {
            CheckIfDisposed();
            // Retracting an already retracted detector likewise just sets Retracted again.
            if (!IsRetractable)
                throw new InvalidOperationException($"Detector {Name} is not retractable.");
            _insertionState = DetectorInsertionState.Retracted;
        }

        /// <summary>
        /// OfflineDetectors.Dispose(bool) calls this for each STEM detector; it runs the inherited
        /// Dispose(bool) and suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
