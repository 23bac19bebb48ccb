/*
 * Serves remote calls on scanning detectors, each call resolving the detector fresh from the
 * server context by the handle's id and casting it to IScanningDetector for gain, offset, range
 * and insertion access. Relative gain and offset convert between absolute values and the
 * detector's range through ValueNormalizer, with a logarithmic scale for the offset of two named
 * detectors. Segment calls branch on whether the detector is multi-segment: multi-segment
 * detectors unpack names through the converter and act per segment, single-segment ones convert
 * the names and act on the whole detector. Which segments are enabled lives in a shared state
 * holder, keyed by segment ids built from the detector id and segment name.
 */
using System.Collections.Generic;
using System.Linq;
using BrimeTor.Serialization.CSharp;
using BrimeTor.Servers.Implementation.Converters;
using BrimeTor.Servers.Implementation.Detectors;
using BrimeTor.Servers.Implementation.Detectors.MultiSegment;
using BrimeTor.Servers.Implementation.Validation;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Types;
using IScanningDetectorProvider = BrimeTor.Servers.Implementation.Detectors.IScanningDetectorProvider;

namespace BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors
{
    /// <summary>
    /// Class for <see cref="ScanningDetectorExecutor"/> implementation.
    /// </summary>
    internal class ScanningDetectorExecutorImplementation : ImplementationBase, IScanningDetectorExecutor
    {
        /// <summary>
        /// Gain and offset written by ResetSegments.
        /// </summary>
        private const double ResetGainValue = 0.0;
        private const double ResetOffsetValue = 0.0;

        public string Name_GET(ScanningDetectorHandle handle)
        {
            // The detector is looked up again on every call instead of being cached, so a handle
            // reaches whatever the provider currently returns for its id.
            IStemDetector detector = GetScanningDetector(handle);

            return detector.Name;
        }

        public string DisplayName_GET(ScanningDetectorHandle handle)
        {
            IStemDetector detector = GetScanningDetector(handle);

            // The display name comes from CommercialName, not from Name.
            return detector.CommercialName;
        }

        public double Gain_GET(ScanningDetectorHandle handle)
        {
            IStemDetector detector = GetScanningDetector(handle);

            // The cast assumes the provider's detector also implements IScanningDetector; if it
            // does not, the cast throws InvalidCastException.
            return ((IScanningDetector)detector).Gain;
        }

        public void Gain_SET(ScanningDetectorHandle handle, double value)
        {
            IStemDetector detector = GetScanningDetector(handle);

            ((IScanningDetector)detector).Gain = value;
        }

        public Limits GainLimits_GET(ScanningDetectorHandle handle)
        {
            IStemDetector detector = GetScanningDetector(handle);

            RangeData<double> ompRange = ((IScanningDetector)detector).GetGainRange();
            // The detector's range is converted into the Limits structure returned to clients.
            Limits limits = PhysicalConverter.ToLimits(ompRange);

            return limits;
        }

        public double RelativeGain_GET(ScanningDetectorHandle handle)
        {
            IStemDetector detector = GetScanningDetector(handle);

            double absoluteGain = ((IScanningDetector)detector).Gain;
            var absoluteRange = PhysicalConverter.ToRange(((IScanningDetector)detector).GetGainRange());
            // Relative gain is the absolute gain placed within the current gain range on a linear
            // scale by ValueNormalizer.
            double relativeGain = ValueNormalizer.Normalize(absoluteGain, absoluteRange, NormalizationType.Linear);

            return relativeGain;
        }

        public void RelativeGain_SET(ScanningDetectorHandle handle, double value)
        {
            IStemDetector detector = GetScanningDetector(handle);

            var absoluteRange = PhysicalConverter.ToRange(((IScanningDetector)detector).GetGainRange());
            // The relative value is mapped back into the current gain range with the same linear
            // scale the getter uses, and the result is written as absolute gain.
            double absoluteGain = ValueNormalizer.Denormalize(value, absoluteRange, NormalizationType.Linear);
            ((IScanningDetector)detector).Gain = absoluteGain;
        }

        public double Offset_GET(ScanningDetectorHandle handle)
        {
            IStemDetector detector = GetScanningDetector(handle);

            return ((IScanningDetector)detector).Offset;
        }

        public void Offset_SET(ScanningDetectorHandle handle, double value)
        {
            IStemDetector detector = GetScanningDetector(handle);

            ((IScanningDetector)detector).Offset = value;
        }

        public Limits OffsetLimits_GET(ScanningDetectorHandle handle)
        {
            IStemDetector detector = GetScanningDetector(handle);
            RangeData<double> ompRange = ((IScanningDetector)detector).GetOffsetRange();
            Limits limits = PhysicalConverter.ToLimits(ompRange);

            return limits;
        }

        public double RelativeOffset_GET(ScanningDetectorHandle handle)
        {
            IStemDetector detector = GetScanningDetector(handle);
            // The scale is chosen from the detector name, so this getter and the setter below use
            // the same scale for the same detector.
            NormalizationType normalizationType = GetDetectorOffsetNormalizationType(detector.Name);

            double absoluteOffset = ((IScanningDetector)detector).Offset;
            var absoluteRange = PhysicalConverter.ToRange(((IScanningDetector)detector).GetOffsetRange());
            double relativeOffset = ValueNormalizer.Normalize(absoluteOffset, absoluteRange, normalizationType);

            return relativeOffset;
        }

        public void RelativeOffset_SET(ScanningDetectorHandle handle, double value)
        {
            IStemDetector detector = GetScanningDetector(handle);
            NormalizationType normalizationType = GetDetectorOffsetNormalizationType(detector.Name);

            var absoluteRange = PhysicalConverter.ToRange(((IScanningDetector)detector).GetOffsetRange());
            double absoluteOffset = ValueNormalizer.Denormalize(value, absoluteRange, normalizationType);
            ((IScanningDetector)detector).Offset = absoluteOffset;
        }

        /// <summary>
        /// Names of detectors whose relative offset uses a logarithmic scale; matching is exact and
        /// case-sensitive.
        /// </summary>
        private readonly string[] logarithmicRelativeOffsetDetectors = { "BF-S", "DF-S" };

        private NormalizationType GetDetectorOffsetNormalizationType(string detectorName)
        {
            // Example: "DF-S" gives Logarithmic, while "df-s" or any other name falls through to
            // Linear.
            if (logarithmicRelativeOffsetDetectors.Contains(detectorName))
            {
                return NormalizationType.Logarithmic;
            }
            return NormalizationType.Linear;
        }

        public Limits CollectionAngleLimits_GET(ScanningDetectorHandle handle)
        {
            IStemDetector detector = GetScanningDetector(handle);
            RangeData<double> ompRange = ((IScanningDetector)detector).CollectionAngleRange;
            Limits limits = PhysicalConverter.ToLimits(ompRange);

            return limits;
        }

        public string InsertionState_GET(ScanningDetectorHandle handle)
        {
            IStemDetector detector = GetScanningDetector(handle);
            DetectorInsertionState insertionState = ((IScanningDetector)detector).InsertionState;
            string result = EnumConverter.ConvertDetectorInsertionState(insertionState);

            return result;
        }

        public void Insert(ScanningDetectorHandle handle)
        {
            IStemDetector detector = GetScanningDetector(handle);

            // Insert and Retract both refuse a detector whose IsRetractable is false, throwing
            // before any movement is requested.
            CheckIsInsertable(detector);

            ((IScanningDetector)detector).Insert();
        }

        public void Retract(ScanningDetectorHandle handle)
        {
            IStemDetector detector = GetScanningDetector(handle);

            CheckIsInsertable(detector);

            ((IScanningDetector)detector).Retract();
        }

        public bool IsInsertable_GET(ScanningDetectorHandle handle)
        {
            IStemDetector detector = GetScanningDetector(handle);

            // Reports the same IsRetractable flag that CheckIsInsertable tests, so false here
            // means Insert and Retract will throw.
            return ((IScanningDetector)detector).IsRetractable;
        }

        private void CheckIsInsertable(IStemDetector detector)
        {
            if (!((IScanningDetector)detector).IsRetractable)
            {
                throw new ApplicationServerException("Scanning detector is not insertable.");
            }
        }

        public void ResetSegments(ScanningDetectorHandle handle)
        {
            // Gain and offset are set to 0.0 through the same path as SetSegmentGain and
            // SetSegmentOffset with the name "All", and only then is every segment of this
            // detector disabled in the state holder.
            SetSegmentGain(handle, "All", ResetGainValue);
            SetSegmentOffset(handle, "All", ResetOffsetValue);
            SegmentStateHolder.DisableAllSegments(handle.Id);
        }

        public DetectorSegmentHandle GetSegment(ScanningDetectorHandle handle, string segmentName)
        {
            // A detector that is not multi-segment gives null from the as-cast and takes the
            // single-segment branch.
            IMultiSegmentStemDetector ompDetector = GetScanningDetector(handle) as IMultiSegmentStemDetector;

            if (ompDetector != null)
            {
                // For multi-segment detectors the name is only checked and kept as given; for
                // single-segment detectors it is replaced by its converted form.
                ScanningSegmentNameConverter.CheckMultiSegmentName(segmentName, ompDetector);
            }
            else
            {
                segmentName = ScanningSegmentNameConverter.ConvertSingleSegmentName(segmentName);
            }

            // The handle's id is the string form of a SegmentId built from the detector id and the
            // segment name; the state holder is not touched.
            return CreateSegmentHandle(handle.Id, segmentName);
        }

        public List<DetectorSegmentHandle> GetSegments(ScanningDetectorHandle handle, List<string> segmentNames)
        {
            IMultiSegmentStemDetector ompDetector = GetScanningDetector(handle) as IMultiSegmentStemDetector;

            if (ompDetector != null)
            {
                // One handle is made per name the converter returns, so the count need not match
                // the number of names passed in.
                return ScanningSegmentNameConverter.UnpackMultiSegmentNames(segmentNames, ompDetector).
                    Select(s => CreateSegmentHandle(handle.Id, s)).ToList();
            }

            // A single-segment detector yields a list of exactly one handle whenever conversion
            // returns.
            string segmentName = ScanningSegmentNameConverter.ConvertSingleSegmentNames(segmentNames);

            return new List<DetectorSegmentHandle>() { CreateSegmentHandle(handle.Id, segmentName) };
        }

        public List<DetectorSegmentHandle> GetSegments(ScanningDetectorHandle handle, string segmentName)
        {
            return GetSegments(handle, new List<string>() { segmentName });
        }

        public List<DetectorSegmentHandle> GetSegments(ScanningDetectorHandle handle)
        {
            // With no names given, "All" is passed through the list overload.
            return GetSegments(handle, new List<string>() { "All" });
        }

        public List<DetectorSegmentHandle> GetEnabledSegments(ScanningDetectorHandle handle)
        {
            IEnumerable<SegmentId> segmentIds = SegmentStateHolder.GetEnabledSegments(handle.Id);

            // The SegmentId overload of CreateSegmentHandle is used, so these handles share their
            // id format with those from GetSegment.
            return segmentIds.Select(CreateSegmentHandle).ToList();
        }

        public void SetEnabledSegments(ScanningDetectorHandle handle, List<string> segmentNames)
        {
            // Disabling first makes the call a replacement rather than an addition: enabling ["A",
            // "B"] and then calling with ["C"] leaves only C enabled. If a later step throws, the
            // detector is left with nothing enabled.
            SegmentStateHolder.DisableAllSegments(handle.Id);

            IMultiSegmentStemDetector ompDetector = GetScanningDetector(handle) as IMultiSegmentStemDetector;
            if (ompDetector != null)
            {
                // Select is lazy, so names become SegmentIds only while EnableSegments enumerates
                // them.
                IEnumerable<SegmentId> segmentIds = ScanningSegmentNameConverter
                    .UnpackMultiSegmentNames(segmentNames, ompDetector)
                    .Select(s => CreateSegmentId(handle.Id, s));

                SegmentStateHolder.EnableSegments(segmentIds);
            }
            else
            {
                SegmentId segmentId = CreateSegmentId(handle.Id, ScanningSegmentNameConverter.ConvertSingleSegmentNames(segmentNames));

                SegmentStateHolder.EnableSegment(segmentId );
            }
        }

        public void SetEnabledSegments(ScanningDetectorHandle handle, string segmentName)
        {
            SetEnabledSegments(handle, new List<string>() { segmentName });
        }

        public void SetSegmentGain(ScanningDetectorHandle handle, List<string> segmentNames, double value)
        {
            IStemDetector ompDetector = GetScanningDetector(handle);

            if (ompDetector is IMultiSegmentStemDetector multiSegmentDetector)
            {
                foreach (string segmentName in ScanningSegmentNameConverter.UnpackMultiSegmentNames(segmentNames,
                    multiSegmentDetector))
                {
                    // Each name is resolved to its segment through GetOmpSegment, which looks the
                    // detector up again for every name.
                    GetOmpSegment(handle, segmentName).Gain = value;
                }
            }
            else
            {
                ScanningSegmentNameConverter.ConvertSingleSegmentNames(segmentNames);

                ((IScanningDetector)ompDetector).Gain = value;
            }
        }

        public void SetSegmentGain(ScanningDetectorHandle handle, string segmentName, double value)
        {
            SetSegmentGain(handle, new List<string>() { segmentName }, value);
        }

        public void SetSegmentOffset(ScanningDetectorHandle handle, List<string> segmentNames, double value)
        {
            IStemDetector ompDetector = GetScanningDetector(handle);

            if (ompDetector is IMultiSegmentStemDetector multiSegmentDetector)
            {
                foreach (string segmentName in ScanningSegmentNameConverter.UnpackMultiSegmentNames(segmentNames,
                    multiSegmentDetector))
                {
                    GetOmpSegment(handle, segmentName).Offset = value;
                }
            }
            else
            {
                ScanningSegmentNameConverter.ConvertSingleSegmentNames(segmentNames);

                ((IScanningDetector)ompDetector).Offset = value;
            }
        }

        public void SetSegmentOffset(ScanningDetectorHandle handle, string segmentName, double value)
        {
            SetSegmentOffset(handle, new List<string>() { segmentName }, value);
        }

        private IStemDetectorSegment GetOmpSegment(ScanningDetectorHandle handle, string segmentName)
        {
            // Segments are matched by their converted names, so segmentName must already be in
            // converted form, as the names unpacked by the converter are.
            if (GetScanningDetector(handle) is IMultiSegmentStemDetector detector)
            {
                IStemDetectorSegment ompSegment = detector.Segments.FirstOrDefault(segment =>
                    ScanningSegmentNameConverter.ConvertMultiSegmentName(segment.Name) == segmentName);

                // The first matching segment wins; if none matches, the exception message carries
                // the requested name.
                return ompSegment ?? throw new ApplicationServerException($"Segment {segmentName} doesn't exist.");
            }

            // Reached only when the detector resolved here is not multi-segment.
            throw new ApplicationServerException("Detector is not multi segment detector.");
        }

        private DetectorSegmentHandle CreateSegmentHandle(string detectorName, string segmentName)
        {
            return CreateSegmentHandle(CreateSegmentId(detectorName, segmentName));
        }

        private DetectorSegmentHandle CreateSegmentHandle(SegmentId segmentId)
        {
            return new DetectorSegmentHandle(segmentId.ToString());
        }

        private SegmentId CreateSegmentId(string detectorName, string segmentName)
        {
            return new SegmentId(detectorName, segmentName);
        }

        /// <summary>
        /// Both helpers fetch their dependency from ServerContext on every access, so ServerContext
        /// must be set before any public method is called.
        /// </summary>
        private ISegmentStateHolder SegmentStateHolder => ServerContext.GetDependency<ISegmentStateHolder>();

        private IScanningSegmentNameConverter ScanningSegmentNameConverter =>
            ServerContext.GetDependency<IScanningSegmentNameConverter>();

        private IStemDetector GetScanningDetector(ScanningDetectorHandle handle)
        {
            // The handle's Id is the key the provider resolves, and the same id forms the detector
            // part of every SegmentId made in this class.
            return ServerContext.GetDependency<IScanningDetectorProvider>().GetScanningDetector(handle.Id);
        }
    }
}
