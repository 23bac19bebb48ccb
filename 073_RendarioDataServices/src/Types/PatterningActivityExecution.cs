/*
 * Serializable record of a patterning activity execution. It carries the pattern type, metadata
 * and application file data, along with timing, beam, scan, geometry, drift correction,
 * calibration, dose, pitch and pass settings, result and input property strings, and visibility.
 * Most settings pair a public property with a private backing field and an internal IsSet flag,
 * and all three are data members, so a receiver can tell an assigned setting from one left at its
 * type default. The class has only the implicit parameterless constructor, so every flag starts
 * false and becomes true only through the matching setter. The three string settings ignore null
 * or empty assignments instead of storing them.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Windows;


namespace Rendario.DataServices.Types {
    [DataContract()]
    public class PatterningActivityExecution : ActivityExecution, IHasMetadata, IActivityExecutionExtended, IHasVisibility {
        /// <summary>
        /// Metadata, ApplicationFileData and PatternType are plain auto-properties with no IsSet
        /// flag; for them a null or default value is the only sign of absence.
        /// </summary>
        [DataMember()]
        public DsMetadata Metadata { get; set; }
        [DataMember()]
        public string ResultProperties { get; set; }
        [DataMember()]
        public string InputProperties { get; set; }
        /// <summary>
        /// Visibility is tracked against this execution's own DSID.
        /// </summary>
        public DSID VisibleElementID { get { return DSID; } }
        [DataMember()]
        public bool IsVisibleIsSet {
            get;
            set;
        }
        /// <summary>
        /// Any assignment, including false, raises IsVisibleIsSet; the flag can only be lowered by
        /// setting IsVisibleIsSet directly.
        /// </summary>
        [DataMember()]
        public bool IsVisible {
            get { return _isVisible; }
            set {
                _isVisible = value;
                IsVisibleIsSet = true;
            }
        }
        [DataMember(Name = "_isVisible")]
        private bool _isVisible;
        [DataMember()]
        public PropertySet ApplicationFileData { get; set; }
        [DataMember()]
        public PatternType PatternType { get; set; }
        /// <summary>
        /// The flag is internal but still a data member, so the data contract serializer writes and
        /// reads it and the flag keeps its meaning after deserialization.
        /// </summary>
        [DataMember()]
        internal bool TimeInsertedIsSet { get; set; }
        /// <summary>
        /// Assigning DateTimeOffset.MinValue, the type's default, still marks the time as set; only
        /// the flag separates that case from a time that was never assigned.
        /// </summary>
        [DataMember()]
        public System.DateTimeOffset TimeInserted {
            get { return _timeInserted; }
            set {
                _timeInserted = value;
                TimeInsertedIsSet = true;
            }
        }
        /// <summary>
        /// The value is serialized both here, under the field's name, and through the TimeInserted
        /// property.
        /// </summary>
        [DataMember(Name = "_timeInserted")]
        private System.DateTimeOffset _timeInserted;
        [DataMember()]
        internal bool TimeRetractedIsSet { get; set; }
        /// <summary>
        /// Follows the same rule as TimeInserted: the time holds its default until assigned, and
        /// TimeRetractedIsSet records the assignment.
        /// </summary>
        [DataMember()]
        public System.DateTimeOffset TimeRetracted {
            get { return _timeRetracted; }
            set {
                _timeRetracted = value;
                TimeRetractedIsSet = true;
            }
        }
        [DataMember(Name = "_timeRetracted")]
        private System.DateTimeOffset _timeRetracted;
        [DataMember()]
        internal bool PatternTimeIsSet { get; set; }
        /// <summary>
        /// A value of 0 counts as set once it is assigned, so readers should check PatternTimeIsSet
        /// rather than test for zero.
        /// </summary>
        [DataMember()]
        public double PatternTime {
            get { return _patternTime; }
            set {
                _patternTime = value;
                PatternTimeIsSet = true;
            }
        }
        [DataMember(Name = "_patternTime")]
        private double _patternTime;
        [DataMember()]
        internal bool DwellTimeIsSet { get; set; }
        [DataMember()]
        public double DwellTime {
            get { return _dwellTime; }
            set {
                _dwellTime = value;
                DwellTimeIsSet = true;
            }
        }
        [DataMember(Name = "_dwellTime")]
        private double _dwellTime;
        [DataMember()]
        internal bool RequestedBeamCurrentIsSet { get; set; }
        [DataMember()]
        public double RequestedBeamCurrent {
            get { return _requestedBeamCurrent; }
            set {
                _requestedBeamCurrent = value;
                RequestedBeamCurrentIsSet = true;
            }
        }
        [DataMember(Name = "_requestedBeamCurrent")]
        private double _requestedBeamCurrent;
        [DataMember()]
        internal bool ScanDirectionIsSet { get; set; }
        /// <summary>
        /// Null or empty input is silently ignored, and both the previous value and
        /// ScanDirectionIsSet stay as they were. Once a direction is set, it cannot be cleared back
        /// to null through this property: assigning an empty string after a non-empty one leaves
        /// the non-empty value in place.
        /// </summary>
        [DataMember()]
        public string ScanDirection {
            get { return _scanDirection; }
            set {
                if(string.IsNullOrEmpty(value) == false) {
                    _scanDirection = value;
                    ScanDirectionIsSet = true;
                }
            }
        }
        [DataMember(Name = "_scanDirection")]
        private string _scanDirection;
        [DataMember()]
        internal bool ScanMethodIsSet { get; set; }
        /// <summary>
        /// Same ignore-empty rule as ScanDirection: only a non-empty string is stored and raises
        /// ScanMethodIsSet.
        /// </summary>
        [DataMember()]
        public string ScanMethod {
            get { return _scanMethod; }
            set {
                if(string.IsNullOrEmpty(value) == false) {
                    _scanMethod = value;
                    ScanMethodIsSet = true;
                }
            }
        }
        [DataMember(Name = "_scanMethod")]
        private string _scanMethod;
        /// <summary>
        /// The three sizes are flagged separately, so a record can carry SizeX and SizeY while
        /// SizeZ stays unset.
        /// </summary>
        [DataMember()]
        internal bool SizeXIsSet { get; set; }
        [DataMember()]
        public double SizeX {
            get { return _sizeX; }
            set {
                _sizeX = value;
                SizeXIsSet = true;
            }
        }
        [DataMember(Name = "_sizeX")]
        private double _sizeX;
        [DataMember()]
        internal bool SizeYIsSet { get; set; }
        [DataMember()]
        public double SizeY {
            get { return _sizeY; }
            set {
                _sizeY = value;
                SizeYIsSet = true;
            }
        }
        [DataMember(Name = "_sizeY")]
        private double _sizeY;
        [DataMember()]
        internal bool SizeZIsSet { get; set; }
        [DataMember()]
        public double SizeZ {
            get { return _sizeZ; }
            set {
                _sizeZ = value;
                SizeZIsSet = true;
            }
        }
        [DataMember(Name = "_sizeZ")]
        private double _sizeZ;
        [DataMember()]
        internal bool OuterDiameterIsSet { get; set; }
        [DataMember()]
        public double OuterDiameter {
            get { return _outerDiameter; }
            set {
                _outerDiameter = value;
                OuterDiameterIsSet = true;
            }
        }
        [DataMember(Name = "_outerDiameter")]
        private double _outerDiameter;
        [DataMember()]
        internal bool InnerDiameterIsSet { get; set; }
        [DataMember()]
        public double InnerDiameter {
            get { return _innerDiameter; }
            set {
                _innerDiameter = value;
                InnerDiameterIsSet = true;
            }
        }
        [DataMember(Name = "_innerDiameter")]
        private double _innerDiameter;
        [DataMember()]
        internal bool LengthIsSet { get; set; }
        [DataMember()]
        public double Length {
            get { return _length; }
            set {
                _length = value;
                LengthIsSet = true;
            }
        }
        [DataMember(Name = "_length")]
        private double _length;
        [DataMember()]
        internal bool OverlapIsSet { get; set; }
        [DataMember()]
        public double Overlap {
            get { return _overlap; }
            set {
                _overlap = value;
                OverlapIsSet = true;
            }
        }
        [DataMember(Name = "_overlap")]
        private double _overlap;
        [DataMember()]
        internal bool FilepathIsSet { get; set; }
        /// <summary>
        /// Only a non-empty path is stored. A null or empty string leaves both the path and
        /// FilepathIsSet unchanged, so a path that was never set reads as null.
        /// </summary>
        [DataMember()]
        public string Filepath {
            get { return _filepath; }
            set {
                if(string.IsNullOrEmpty(value) == false) {
                    _filepath = value;
                    FilepathIsSet = true;
                }
            }
        }
        [DataMember(Name = "_filepath")]
        private string _filepath;
        [DataMember()]
        internal bool UsedDriftCorrectionIsSet { get; set; }
        /// <summary>
        /// For a bool the flag matters most: without UsedDriftCorrectionIsSet, a deliberately sent
        /// false and a value that was never assigned would be indistinguishable.
        /// </summary>
        [DataMember()]
        public bool UsedDriftCorrection {
            get { return _usedDriftCorrection; }
            set {
                _usedDriftCorrection = value;
                UsedDriftCorrectionIsSet = true;
            }
        }
        [DataMember(Name = "_usedDriftCorrection")]
        private bool _usedDriftCorrection;
        [DataMember()]
        internal bool DriftCorrectionIntervalIsSet { get; set; }
        /// <summary>
        /// Tracked apart from UsedDriftCorrection, so an interval can be recorded whether or not
        /// the correction flag was set.
        /// </summary>
        [DataMember()]
        public double DriftCorrectionInterval {
            get { return _driftCorrectionInterval; }
            set {
                _driftCorrectionInterval = value;
                DriftCorrectionIntervalIsSet = true;
            }
        }
        [DataMember(Name = "_driftCorrectionInterval")]
        private double _driftCorrectionInterval;
        /// <summary>
        /// Calibration X and Y are flagged independently, like the other coordinate pairs in this
        /// class.
        /// </summary>
        [DataMember()]
        internal bool CutEdgeCalibrationXIsSet { get; set; }
        [DataMember()]
        public double CutEdgeCalibrationX {
            get { return _cutEdgeCalibrationX;  }
            set {
                _cutEdgeCalibrationX = value;
                CutEdgeCalibrationXIsSet = true;
            }
        }
        [DataMember(Name = "_cutEdgeCalibrationX")]
        private double _cutEdgeCalibrationX;
        [DataMember()]
        internal bool CutEdgeCalibrationYIsSet { get; set; }
        [DataMember()]
        public double CutEdgeCalibrationY {
            get { return _cutEdgeCalibrationY;  }
            set {
                _cutEdgeCalibrationY = value;
                CutEdgeCalibrationYIsSet = true;
            }
        }
        [DataMember(Name = "_cutEdgeCalibrationY")]
        private double _cutEdgeCalibrationY;
        [DataMember()]
        internal bool ArialDoseIsSet { get; set; }
        /// <summary>
        /// The name ArialDose appears on the property, on its flag and in the serialized field name
        /// _arialDose; renaming any of them changes the data contract.
        /// </summary>
        [DataMember()]
        public double ArialDose {
            get { return _arialDose; }
            set {
                _arialDose = value;
                ArialDoseIsSet = true;
            }
        }
        [DataMember(Name = "_arialDose")]
        private double _arialDose;
        [DataMember()]
        internal bool PitchXIsSet { get; set; }
        [DataMember()]
        public double PitchX {
            get { return _pitchX; }
            set {
                _pitchX = value;
                PitchXIsSet = true;
            }
        }
        [DataMember(Name = "_pitchX")]
        private double _pitchX;
        [DataMember()]
        internal bool PitchYIsSet { get; set; }
        [DataMember()]
        public double PitchY {
            get { return _pitchY; }
            set {
                _pitchY = value;
                PitchYIsSet = true;
            }
        }
        [DataMember(Name = "_pitchY")]
        private double _pitchY;
        [DataMember()]
        internal bool RefreshTimeIsSet { get; set; }
        [DataMember()]
        public double RefreshTime {
            get { return _refreshTime; }
            set {
                _refreshTime = value;
                RefreshTimeIsSet = true;
            }
        }
        [DataMember(Name = "_refreshTime")]
        private double _refreshTime;
        [DataMember()]
        internal bool PassCountIsSet { get; set; }
        /// <summary>
        /// Integer pass counts start at 0 with PassCountIsSet false; assigning 0 keeps the value
        /// but raises the flag.
        /// </summary>
        [DataMember()]
        public int PassCount {
            get { return _passCount; }
            set {
                _passCount = value;
                PassCountIsSet = true;
            }
        }
        [DataMember(Name = "_passCount")]
        private int _passCount;
        [DataMember()]
        internal bool MultiPassCountIsSet { get; set; }
        /// <summary>
        /// MultiPassCount has its own flag and is not tied to PassCount by any check here.
        /// </summary>
        [DataMember()]
        public int MultiPassCount {
            get { return _multiPassCount; }
            set {
                _multiPassCount = value;
                MultiPassCountIsSet = true;
            }
        }
        [DataMember(Name = "_multiPassCount")]
        private int _multiPassCount;
        [DataMember()]
        internal bool DefocusIsSet { get; set; }
        [DataMember()]
        public double Defocus {
            get { return _defocus;  }
            set {
                _defocus = value;
                DefocusIsSet = true;
            }
        }
        [DataMember(Name = "_defocus")]
        private double _defocus;
        /// <summary>
        /// Like the other numeric settings, the setter does no range check, so any value, including
        /// a negative one, is stored and flagged.
        /// </summary>
        [DataMember()]
        internal bool ScanRatioIsSet { get; set; }
        [DataMember()]
        public double ScanRatio {
            get { return _scanRatio; }
            set {
                _scanRatio = value;
                ScanRatioIsSet = true;
            }
        }
        [DataMember(Name = "_scanRatio")]
        private double _scanRatio;
        /// <summary>
        /// Always reports Patterning for this subtype.
        /// </summary>
        internal override ActivityExecutionType ActivityExecutionType {
            get { return Rendario.DataServices.Types.ActivityExecutionType.Patterning; }
        }
    }
}
