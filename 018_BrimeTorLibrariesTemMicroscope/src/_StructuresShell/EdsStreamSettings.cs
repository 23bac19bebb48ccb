using System;
using System.Collections.Generic;
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Libraries.TemMicroscope._StructuresShell
{
    /// <summary><p>The EdsStreamSettings structure is used to set scanning parameters, to set scanning detectors (regular detectors), to set EDS detectors, and to set the scanning region when an EDS stream is processed. The structure has no constructor and should be initialized only using the field assignment list described below.</p></summary>
    public class EdsStreamSettings : BrimeTor.Serialization.CSharp.StructureBase
    {
        /// <param name="edsDetector">(optional) EDS detector name</param>
        /// <param name="dispersion">(optional) Dispersion of the analog-digital converter [eV/channel]</param>
        /// <param name="shapingTime">(optional) Shaping time [microseconds]</param>
        /// <param name="dwellTime">(optional) Dwell time [microseconds]</param>
        /// <param name="numberOfFrames">(optional) The number of frames to acquire simultaneously. The maximum value is OfflineDetectors.Eds.MaxNumberOfFrames.</param>
        /// <param name="size">(optional) Scanning size in columns. If this is used, the scanning region is forced to be a square with a height of size and width of size. If the count of both the columns and rows is specified (size and region) at the same time, the larger one is set.</param>
        /// <param name="region">(optional) Scanning region [relative coordinates]. If the father is not specified, the region is relative to the full screen, otherwise it's relative to the parent region.
        /// The count of both the columns and rows can be specified at the same time (size and region). The larger value is set.</param>
        /// <param name="scanningDetectors">(optional) List of scanning detectors names to be acquired, mixed with optional EDS detectors. The use of scanningDetectors[i] is the same as the use of scanningDetectorSegments[i].
        /// <br/>OfflineDetectors.Eds.GetSupportedDetectors() can be used.
        /// <br/><br/>Use AdvancedScanning.GetSupportedDetectors() to get the list of detectors which exist in the instrument.
        /// <br/><br/>See Detectors.OfflineAcquisition.Description for additional information about the availability of detectors.</param>
        /// <param name="scanningDetectorSegments">(optional) List of scanning detector handles to acquire detectors, mixed with optional EDS detectors. The use of scanningDetectors[i] is the same as the use of scanningDetectorSegments[i].</param>
        /// <param name="edsDetectorSegments">(optional) List of the EDS detector segments to deliver to the client.</param>
        public EdsStreamSettings(string edsDetector, double dispersion, double shapingTime, double dwellTime, int numberOfFrames, int? size, Region region, List<string> scanningDetectors, List<DetectorSegmentHandle> scanningDetectorSegments, List<EdsDetectorSegmentHandle> edsDetectorSegments) : base("EdsStreamSettings")
        {
            // Item numbers 1 to 10 are the field keys used by every accessor below, so renumbering
            // one here without the matching Has, get and set breaks serialization of that field.
            InitItem(1, DataType.String, edsDetector, false); //str
            InitItem(2, DataType.Double, dispersion, false); //float64
            InitItem(3, DataType.Double, shapingTime, false); //float64
            InitItem(4, DataType.Double, dwellTime, false); //float64
            InitItem(5, DataType.Int32, numberOfFrames, false); //int32
            // Size is the first nullable item; the last argument marks items 6 to 10 as optional,
            // while items 1 to 5 always carry a value.
            InitItem(6, DataType.Int32, size, true); //int32
            InitItem(7, new DataTypeDefinition(DataType.StructurePrimaryId, "Region"), region, true); //structure
            // Each list is wrapped only when non-null, so an omitted list stays null instead of
            // becoming an empty wrapper.
            InitItem(8, new DataTypeDefinition(DataType.ListPrimaryId, DataType.String), scanningDetectors != null ? new ListStringWrapper(scanningDetectors) : null, true); //list<str>
            InitItem(9, new DataTypeDefinition(DataType.ListPrimaryId, new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "DetectorSegment")), scanningDetectorSegments != null ? new ListDetectorSegmentWrapper(scanningDetectorSegments) : null, true); //list<dhandle>
            InitItem(10, new DataTypeDefinition(DataType.ListPrimaryId, new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsDetectorSegment")), edsDetectorSegments != null ? new ListEdsDetectorSegmentWrapper(edsDetectorSegments) : null, true); //list<dhandle>
        }
        /// <param name="edsDetector">(optional) EDS detector name</param>
        /// <param name="dispersion">(optional) Dispersion of the analog-digital converter [eV/channel]</param>
        /// <param name="shapingTime">(optional) Shaping time [microseconds]</param>
        /// <param name="dwellTime">(optional) Dwell time [microseconds]</param>
        /// <param name="numberOfFrames">(optional) The number of frames to acquire simultaneously. The maximum value is OfflineDetectors.Eds.MaxNumberOfFrames.</param>
        /// <param name="size">(optional) Scanning size in columns. If this is used, the scanning region is forced to be a square with a height of size and width of size. If the count of both the columns and rows is specified (size and region) at the same time, the larger one is set.</param>
        /// <param name="region">(optional) Scanning region [relative coordinates]. If the father is not specified, the region is relative to the full screen, otherwise it's relative to the parent region.
        /// The count of both the columns and rows can be specified at the same time (size and region). The larger value is set.</param>
        /// <param name="scanningDetectors">(optional) List of scanning detectors names to be acquired, mixed with optional EDS detectors. The use of scanningDetectors[i] is the same as the use of scanningDetectorSegments[i].
        /// <br/>OfflineDetectors.Eds.GetSupportedDetectors() can be used.
        /// <br/><br/>Use AdvancedScanning.GetSupportedDetectors() to get the list of detectors which exist in the instrument.
        /// <br/><br/>See Detectors.OfflineAcquisition.Description for additional information about the availability of detectors.</param>
        /// <param name="scanningDetectorSegments">(optional) List of scanning detector handles to acquire detectors, mixed with optional EDS detectors. The use of scanningDetectors[i] is the same as the use of scanningDetectorSegments[i].</param>
        /// <param name="edsDetectorSegments">(optional) List of the EDS detector segments to deliver to the client.</param>
        public EdsStreamSettings() : base("EdsStreamSettings")
        {
            // The parameterless form stores zero and null defaults under the same item numbers and
            // optional flags as the full constructor, so both forms produce the same layout.
            InitItem(1, DataType.String, null, false); //str
            InitItem(2, DataType.Double, 0.0, false); //float64
            InitItem(3, DataType.Double, 0.0, false); //float64
            InitItem(4, DataType.Double, 0.0, false); //float64
            InitItem(5, DataType.Int32, 0, false); //int32
            // Size and the following items start as null, unlike the numeric items above, which
            // start at zero.
            InitItem(6, DataType.Int32, null, true); //int32
            InitItem(7, new DataTypeDefinition(DataType.StructurePrimaryId, "Region"), null, true); //structure
            InitItem(8, new DataTypeDefinition(DataType.ListPrimaryId, DataType.String), null, true); //list<str>
            InitItem(9, new DataTypeDefinition(DataType.ListPrimaryId, new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "DetectorSegment")), null, true); //list<dhandle>
            InitItem(10, new DataTypeDefinition(DataType.ListPrimaryId, new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsDetectorSegment")), null, true); //list<dhandle>
        }
        /// <summary>edsDetector</summary>
        public bool HasEdsDetector()
        {
            return base.HasItem(1);
        }
        /// <summary>edsDetector</summary>
        public string EdsDetector
        {
            get
            {
                return (string)base.GetItem(1);
            }
            set
            {
                base.SetItem(1, value);
            }
        }
        /// <summary>dispersion</summary>
        public bool HasDispersion()
        {
            return base.HasItem(2);
        }
        /// <summary>dispersion</summary>
        public double Dispersion
        {
            get
            {
                return (double)base.GetItem(2);
            }
            set
            {
                base.SetItem(2, value);
            }
        }
        /// <summary>shapingTime</summary>
        public bool HasShapingTime()
        {
            return base.HasItem(3);
        }
        /// <summary>shapingTime</summary>
        public double ShapingTime
        {
            get
            {
                return (double)base.GetItem(3);
            }
            set
            {
                base.SetItem(3, value);
            }
        }
        /// <summary>dwellTime</summary>
        public bool HasDwellTime()
        {
            return base.HasItem(4);
        }
        /// <summary>dwellTime</summary>
        public double DwellTime
        {
            get
            {
                return (double)base.GetItem(4);
            }
            set
            {
                base.SetItem(4, value);
            }
        }
        /// <summary>numberOfFrames</summary>
        public bool HasNumberOfFrames()
        {
            return base.HasItem(5);
        }
        /// <summary>numberOfFrames</summary>
        public int NumberOfFrames
        {
            get
            {
                return (int)base.GetItem(5);
            }
            set
            {
                base.SetItem(5, value);
            }
        }
        /// <summary>size</summary>
        public bool HasSize()
        {
            return base.HasItem(6);
        }
        /// <summary>size</summary>
        public int? Size
        {
            get
            {
                return (int?)base.GetItem(6);
            }
            set
            {
                base.SetItem(6, value);
            }
        }
        /// <summary>region</summary>
        public bool HasRegion()
        {
            return base.HasItem(7);
        }
        /// <summary>region</summary>
        public Region Region
        {
            get
            {
                return (Region)base.GetItem(7);
            }
            set
            {
                base.SetItem(7, value);
            }
        }
        /// <summary>scanningDetectors</summary>
        public bool HasScanningDetectors()
        {
            return base.HasItem(8);
        }
        /// <summary>scanningDetectors</summary>
        public List<string> ScanningDetectors
        {
            get
            {
                // A missing list is stored as a null wrapper, so the getter returns null rather
                // than an empty list.
                ListStringWrapper wrapper = (ListStringWrapper)base.GetItem(8);
                if (wrapper == null)
                {
                    return null;
                }
                return (List<string>)wrapper.GetItems();
            }
            set
            {
                // The setter always wraps, even a null value, so after assigning null the stored
                // item is a wrapper around null, not null itself.
                base.SetItem(8, new ListStringWrapper(value));
            }
        }
        /// <summary>scanningDetectorSegments</summary>
        public bool HasScanningDetectorSegments()
        {
            return base.HasItem(9);
        }
        /// <summary>scanningDetectorSegments</summary>
        public List<DetectorSegmentHandle> ScanningDetectorSegments
        {
            get
            {
                // The cast assumes item 9 only ever holds a ListDetectorSegmentWrapper, which the
                // constructors and setter below ensure.
                ListDetectorSegmentWrapper wrapper = (ListDetectorSegmentWrapper)base.GetItem(9);
                if (wrapper == null)
                {
                    return null;
                }
                return (List<DetectorSegmentHandle>)wrapper.GetItems();
			}
            set
            {
                base.SetItem(9, new ListDetectorSegmentWrapper(value));
            }
        }
        /// <summary>edsDetectorSegments</summary>
        public bool HasEdsDetectorSegments()
        {
            return base.HasItem(10);
        }
        /// <summary>edsDetectorSegments</summary>
        public List<EdsDetectorSegmentHandle> EdsDetectorSegments
        {
            get
            {
                // Same null handling as the other list getters; callers must check for null before
                // iterating.
                ListEdsDetectorSegmentWrapper wrapper = (ListEdsDetectorSegmentWrapper)base.GetItem(10);
                if (wrapper == null)
                {
                    return null;
                }
                return (List<EdsDetectorSegmentHandle>)wrapper.GetItems();
            }
            set
            {
                base.SetItem(10, new ListEdsDetectorSegmentWrapper(value));
            }
        }
    }
}
