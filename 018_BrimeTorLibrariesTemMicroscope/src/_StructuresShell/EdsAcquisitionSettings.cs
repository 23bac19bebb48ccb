using BrimeTor.Common.CSharp;
using BrimeTor.Serialization.CSharp;
using System.Collections.Generic;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;

namespace BrimeTor.Libraries.TemMicroscope._StructuresShell
{
    /// <summary>
    /// EDS acquisition settings. Everything except DetectorSegments is required, but the defaults
    /// are 0.0 or null and none are validated.
    /// </summary>
    public class EdsAcquisitionSettings : StructureBase
    {
        public EdsAcquisitionSettings()
            : base("EdsAcquisitionSettings")
        {
            InitItem((int)EdsAcquisitionSettingsMembers.EdsDetector, DataType.String, null, false);
            // Dispersion and ShapingTime are doubles, although the docs refer to named choices
            // such as Custom and Unspecified.
            InitItem((int)EdsAcquisitionSettingsMembers.Dispersion, DataType.Double, (object)0.0, false);
            InitItem((int)EdsAcquisitionSettingsMembers.ShapingTime, DataType.Double, (object)0.0, false);
            InitItem((int)EdsAcquisitionSettingsMembers.ExposureTime, DataType.Double, (object)0.0, false);
            // ExposureTimeType starts as null even though it is flagged as required.
            InitItem((int)EdsAcquisitionSettingsMembers.ExposureTimeType, DataType.String, null, false);
            InitItem((int)EdsAcquisitionSettingsMembers.DetectorSegments, new DataTypeDefinition(DataType.ListPrimaryId, new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsDetectorSegment")), null, true);
        }

        public EdsAcquisitionSettings(
            string edsDetector,
            double dispersion,
            double shapingTime,
            double exposureTime,
            string exposureTimeType,
            System.Collections.Generic.List<BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles.EdsDetectorSegmentHandle> detectorSegments
        ) : base("EdsAcquisitionSettings")
        {
            InitItem((int)EdsAcquisitionSettingsMembers.EdsDetector, DataType.String, (object)edsDetector, false);
            InitItem((int)EdsAcquisitionSettingsMembers.Dispersion, DataType.Double, (object)dispersion, false);
            InitItem((int)EdsAcquisitionSettingsMembers.ShapingTime, DataType.Double, (object)shapingTime, false);
            InitItem((int)EdsAcquisitionSettingsMembers.ExposureTime, DataType.Double, (object)exposureTime, false);
            InitItem((int)EdsAcquisitionSettingsMembers.ExposureTimeType, DataType.String, (object)exposureTimeType, false);
            // Segment handles here are typed "EdsDetectorSegment", which is distinct from the STEM
            // "DetectorSegment" handles.
            InitItem((int)EdsAcquisitionSettingsMembers.DetectorSegments, new DataTypeDefinition(DataType.ListPrimaryId, new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsDetectorSegment")), (object)(detectorSegments == null ? null : new ListEdsDetectorSegmentWrapper(detectorSegments)), true);
        }

        public bool HasEdsDetector()
        {
            return HasItem((int)EdsAcquisitionSettingsMembers.EdsDetector);
        }

        /// <summary>
        /// The EDS detector used. It must be set to EDS detector available on the microscope.
        /// </summary>
        /// <value>
        /// The eds detector.
        /// </value>
        public string EdsDetector
        {
            get
            {
                return (string) GetItem((int)EdsAcquisitionSettingsMembers.EdsDetector);
            }
            set
            {
                SetItem((int)EdsAcquisitionSettingsMembers.EdsDetector, (object) value);
            }
        }

        public bool HasDispersion()
        {
            return HasItem((int)EdsAcquisitionSettingsMembers.Dispersion);
        }

        /// <summary>
        /// Select desired number for microscopes with predefined dispersion and Dispersion.Custom for microscopes with variable dispersion. If the Dispersion.Unspecified value is used then the default setting will be filled in the GUI.
        /// </summary>
        /// <value>
        /// The dispersion.
        /// </value>
        public double Dispersion
        {
            get
            {
                return (double) GetItem((int)EdsAcquisitionSettingsMembers.Dispersion);
            }
            set
            {
                SetItem((int)EdsAcquisitionSettingsMembers.Dispersion, (object) value);
            }
        }

        public bool HasShapingTime()
        {
            return HasItem((int)EdsAcquisitionSettingsMembers.ShapingTime);
        }

        /// <summary>
        /// Select desired number for microscopes with predefined dispersion and ShapingTime.Custom for microscopes with variable shaping time. If the ShapingTime.Unspecified value is used then the default setting will be filled in the GUI.
        /// </summary>
        /// <value>
        /// The shaping time.
        /// </value>
        public double ShapingTime
        {
            get
            {
                return (double) GetItem((int)EdsAcquisitionSettingsMembers.ShapingTime);
            }
            set
            {
                SetItem((int)EdsAcquisitionSettingsMembers.ShapingTime, (object) value);
            }
        }

        public bool HasExposureTime()
        {
            return HasItem((int)EdsAcquisitionSettingsMembers.ExposureTime);
        }

        /// <summary>
        /// When ExposureTimeType is set to CustomSpectrumTimeFormat (Tc), the acquisition ends after reaching exposure time (Tc + the current calibrated deadtime). When ExposureTimeType is set to CustomLiveTimeFormat (Tl), the acquisition ends when the live time reaches exposure time. The exposureTime is in s.
        /// Unknown deadtimes and other deadtimes are estimated with the assumption of exponential deadtime. In such case, the acquisition is performed with its best estimate of the necessary exposure time. When calibrating exponential deadtime, the calibration spectrum is acquired with dispersion of 5 eV/ch and in Custom spectrum time format with its exposure time set to constants.TIMED. If needed, the user is warned that the spectrum could not be measured until constants.TIMED is reached. We recommend to adjust constants.TIMED to accommodate the current high tension, (4 seconds by default).
        /// When ExposureTimeType is CustomDetectorLiveTimeFormat, it is not possible to specify more complicated scenarios with several EDS detectors than using a scanning acquisition.
        /// </summary>
        /// <value>
        /// The exposure time.
        /// </value>
        public double ExposureTime
        {
            get
            {
                // Exposure time is in seconds. How it is read depends on ExposureTimeType: with
                // CustomLiveTimeFormat a value of 10 ends the run at 10 s of live time.
                return (double) GetItem((int)EdsAcquisitionSettingsMembers.ExposureTime);
            }
            set
            {
                SetItem((int)EdsAcquisitionSettingsMembers.ExposureTime, (object) value);
            }
        }

        public bool HasExposureTimeType()
        {
            return HasItem((int)EdsAcquisitionSettingsMembers.ExposureTimeType);
        }

        /// <summary>
        /// Available values: "Default", "CustomSpectrumTimeFormat", "CustomLiveTimeFormat" and "CustomDetectorLiveTimeFormat"
        /// </summary>
        /// <value>
        /// The type of the exposure time.
        /// </value>
        public string ExposureTimeType
        {
            get
            {
                return (string) GetItem((int)EdsAcquisitionSettingsMembers.ExposureTimeType);
            }
            set
            {
                SetItem((int)EdsAcquisitionSettingsMembers.ExposureTimeType, (object) value);
            }
        }

        public bool HasDetectorSegments()
        {
            return HasItem((int)EdsAcquisitionSettingsMembers.DetectorSegments);
        }

        public System.Collections.Generic.List<BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles.EdsDetectorSegmentHandle> DetectorSegments
        {
            get
            {
                ListEdsDetectorSegmentWrapper wrapper = (ListEdsDetectorSegmentWrapper)GetItem((int)EdsAcquisitionSettingsMembers.DetectorSegments);
                if(wrapper == null)
                {
                    return null;
                }
                return (System.Collections.Generic.List<BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles.EdsDetectorSegmentHandle>) wrapper.GetItems();
            }
            set
            {
                // The value is wrapped even when null, as in the other list setters.
                SetItem((int)EdsAcquisitionSettingsMembers.DetectorSegments, (object) new ListEdsDetectorSegmentWrapper(value));
            }
        }
    }
}
