using BrimeTor.Common.CSharp;
using BrimeTor.Serialization.CSharp;

namespace BrimeTor.Libraries.TemMicroscope._StructuresShell
{
    /// <summary>
    /// Camera acquisition settings. The detector, size and exposure time are required; the readout
    /// area, frame combining and electron counting are optional.
    /// </summary>
    public class CameraAcquisitionSettings : StructureBase
    {
        /// <summary>
        /// Size and ExposureTime start at 0 and CameraDetector starts as null, so a default
        /// instance still needs these set before it is a usable acquisition.
        /// </summary>
        public CameraAcquisitionSettings()
            : base("CameraAcquisitionSettings")
        {
            InitItem((int)CameraAcquisitionSettingsMembers.CameraDetector, DataType.String, null, false);
            InitItem((int)CameraAcquisitionSettingsMembers.Size, DataType.Int32, (object)0, false);
            InitItem((int)CameraAcquisitionSettingsMembers.ExposureTime, DataType.Double, (object)0.0, false);
            InitItem((int)CameraAcquisitionSettingsMembers.FixedReadoutArea, DataType.String, null, true);
            InitItem((int)CameraAcquisitionSettingsMembers.FrameCombining, DataType.Int32, null, true);
            InitItem((int)CameraAcquisitionSettingsMembers.ElectronCounting, DataType.Bool, null, true);
        }

        /// <summary>
        /// Size and exposure time are plain value types here. Only the last three parameters accept
        /// null to mean unspecified.
        /// </summary>
        public CameraAcquisitionSettings(
            string cameraDetector,
            int size,
            double exposureTime,
            string fixedReadoutArea,
            System.Nullable<int> frameCombining,
            System.Nullable<bool> electronCounting
        ) : base("CameraAcquisitionSettings")
        {
            InitItem((int)CameraAcquisitionSettingsMembers.CameraDetector, DataType.String, (object)cameraDetector, false);
            InitItem((int)CameraAcquisitionSettingsMembers.Size, DataType.Int32, (object)size, false);
            InitItem((int)CameraAcquisitionSettingsMembers.ExposureTime, DataType.Double, (object)exposureTime, false);
            InitItem((int)CameraAcquisitionSettingsMembers.FixedReadoutArea, DataType.String, (object)fixedReadoutArea, true);
            InitItem((int)CameraAcquisitionSettingsMembers.FrameCombining, DataType.Int32, (object)frameCombining, true);
            InitItem((int)CameraAcquisitionSettingsMembers.ElectronCounting, DataType.Bool, (object)electronCounting, true);
        }

        public bool HasCameraDetector()
        {
            return HasItem((int)CameraAcquisitionSettingsMembers.CameraDetector);
        }

        /// <summary>
        /// The camera detector
        /// </summary>
        /// <value>
        /// The camera detector.
        /// </value>
        public string CameraDetector
        {
            get
            {
                return (string) GetItem((int)CameraAcquisitionSettingsMembers.CameraDetector);
            }
            set
            {
                SetItem((int)CameraAcquisitionSettingsMembers.CameraDetector, (object) value);
            }
        }

        public bool HasSize()
        {
            return HasItem((int)CameraAcquisitionSettingsMembers.Size);
        }

        /// <summary>
        /// The camera image size.
        /// </summary>
        /// <value>
        /// The size.
        /// </value>
        public int Size
        {
            get
            {
                // This is an unboxing cast to int, so a null stored value would throw.
                return (int) GetItem((int)CameraAcquisitionSettingsMembers.Size);
            }
            set
            {
                SetItem((int)CameraAcquisitionSettingsMembers.Size, (object) value);
            }
        }

        public bool HasExposureTime()
        {
            return HasItem((int)CameraAcquisitionSettingsMembers.ExposureTime);
        }

        /// <summary>
        /// The exposure time
        /// </summary>
        /// <value>
        /// The exposure time.
        /// </value>
        public double ExposureTime
        {
            get
            {
                return (double) GetItem((int)CameraAcquisitionSettingsMembers.ExposureTime);
            }
            set
            {
                SetItem((int)CameraAcquisitionSettingsMembers.ExposureTime, (object) value);
            }
        }

        public bool HasFixedReadoutArea()
        {
            return HasItem((int)CameraAcquisitionSettingsMembers.FixedReadoutArea);
        }

        /// <summary>
        /// Gets the fixed readout area.
        /// </summary>
        /// <value>
        /// The fixed readout area.
        /// </value>
        public string FixedReadoutArea
        {
            get
            {
                return (string) GetItem((int)CameraAcquisitionSettingsMembers.FixedReadoutArea);
            }
            set
            {
                SetItem((int)CameraAcquisitionSettingsMembers.FixedReadoutArea, (object) value);
            }
        }

        public bool HasFrameCombining()
        {
            return HasItem((int)CameraAcquisitionSettingsMembers.FrameCombining);
        }

        /// <summary>
        /// Gets the frame combining.
        /// </summary>
        /// <value>
        /// The frame combining.
        /// </value>
        public System.Nullable<int> FrameCombining
        {
            get
            {
                return (System.Nullable<int>) GetItem((int)CameraAcquisitionSettingsMembers.FrameCombining);
            }
            set
            {
                SetItem((int)CameraAcquisitionSettingsMembers.FrameCombining, (object) value);
            }
        }

        public bool HasElectronCounting()
        {
            return HasItem((int)CameraAcquisitionSettingsMembers.ElectronCounting);
        }

        /// <summary>
        /// Assumes the number corresponds to a single electron event on the detector and calculates exposure time
        /// to hit 50% hit rate.
        /// Exposure time specifier (Frames in combined image in TEM Imaging and Analysis GUI)
        /// must be set to 1, 10, or 100 (in GUI only 1 and 10 possibilities).
        /// If it is set to 100 with a large enough exposure time (&gt;0.001), the acquisition is segmented and
        /// the timing size for calculation changed to 10.
        /// </summary>
        /// <value>
        /// The electron counting.
        /// </value>
        public System.Nullable<bool> ElectronCounting
        {
            get
            {
                // Null stays null through the Nullable<bool> cast and is not read as false.
                return (System.Nullable<bool>) GetItem((int)CameraAcquisitionSettingsMembers.ElectronCounting);
            }
            set
            {
                SetItem((int)CameraAcquisitionSettingsMembers.ElectronCounting, (object) value);
            }
        }
    }
}
