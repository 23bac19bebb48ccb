/*
 * Supplies a fixed list of name strings, one compile-time constant per name, so code can refer to
 * each text through an identifier the compiler checks instead of repeating a literal that a typo
 * could quietly alter. Each value repeats its identifier exactly, character for character. Because
 * the members are const, the compiler copies the text into every place that reads them, so a
 * changed value reaches a caller only when that caller is rebuilt. Nothing here is computed or
 * stored per instance, so no call order or shared state is involved.
 */
using System;
using System.Text;

using Rendario.DataServices;

namespace Rendario.DataServices
{
	/// <summary>
	/// Holding nothing but const members, the struct works as a named group: consts are implicitly
	/// static and C# rejects reading them through an instance, so uses are written as
	/// DbColumnsMetadata.Focus, and new DbColumnsMetadata() would only produce an empty value.
	/// Being internal, the names cannot be seen by code outside this assembly.
	/// </summary>
	internal struct DbColumnsMetadata
	{
		/// <summary>
		/// The constants are kept in case-insensitive alphabetical order, which is why DBID sits
		/// after DarkGainCorrectionTypeID and SamplePressure before SamplePreTiltAngle; a new name
		/// slots in by that order, though nothing in the compiler checks it.
		/// </summary>
		internal const String AccelerationVoltage = "AccelerationVoltage";
		/// <summary>
		/// Because each value equals its identifier, nameof(AccelerationVoltageOffset) gives the
		/// same text as the constant; that stays true only while every value is left identical to
		/// its name.
		/// </summary>
		internal const String AccelerationVoltageOffset = "AccelerationVoltageOffset";
		internal const String AcquisitionAreaHeight = "AcquisitionAreaHeight";
		internal const String AcquisitionAreaWidth = "AcquisitionAreaWidth";
		internal const String AcquisitionAreaX = "AcquisitionAreaX";
		internal const String AcquisitionAreaY = "AcquisitionAreaY";
		/// <summary>
		/// The value spells Datetime with a lowercase t. Default .NET string equality, and a
		/// dictionary built with the default comparer, are ordinal and case-sensitive, so a caller
		/// holding AcquisitionDateTime would not match this constant.
		/// </summary>
		internal const String AcquisitionDatetime = "AcquisitionDatetime";
		internal const String AcquisitionID = "AcquisitionID";
		internal const String AcquisitionServer = "AcquisitionServer";
		internal const String AcquisitionServerVersion = "AcquisitionServerVersion";
		internal const String AcquisitionSoftwareInstanceID = "AcquisitionSoftwareInstanceID";
		internal const String AcquisitionStartDatetime = "AcquisitionStartDatetime";
		internal const String AcquisitionTime = "AcquisitionTime";
		internal const String AcquisitionUnit = "AcquisitionUnit";
		internal const String AcquisitionUnitID = "AcquisitionUnitID";
		internal const String ApertureMechanismType = "ApertureMechanismType";
		/// <summary>
		/// Many names come in pairs, a base name and the same name with an ID suffix, as
		/// ApertureMechanismType and ApertureMechanismTypeID; to the compiler the two are unrelated
		/// strings, and nothing in this struct ties one to the other or keeps the pairs complete.
		/// </summary>
		internal const String ApertureMechanismTypeID = "ApertureMechanismTypeID";
		internal const String ApertureName = "ApertureName";
		internal const String ApertureNameID = "ApertureNameID";
		internal const String ApertureNbr = "ApertureNbr";
		internal const String ApertureType = "ApertureType";
		internal const String ApertureTypeID = "ApertureTypeID";
		internal const String ApplicationComputerName = "ApplicationComputerName";
		internal const String ApplicationSoftware = "ApplicationSoftware";
		internal const String ApplicationSoftwareInstanceID = "ApplicationSoftwareInstanceID";
		internal const String ApplicationSoftwareVersion = "ApplicationSoftwareVersion";
		internal const String AzimuthAngle = "AzimuthAngle";
		internal const String BeamConvergence = "BeamConvergence";
		internal const String BeamCurrent = "BeamCurrent";
		internal const String BeamCurrentSelected = "BeamCurrentSelected";
		internal const String BeamDiameter = "BeamDiameter";
		/// <summary>
		/// Axis variants such as BeamShiftX and BeamShiftY are separate constants. Text built at
		/// run time, for example "BeamShift" + "X", still compares equal to BeamShiftX by value,
		/// but it is no longer a constant and the compiler no longer checks its spelling.
		/// </summary>
		internal const String BeamShiftX = "BeamShiftX";
		internal const String BeamShiftY = "BeamShiftY";
		internal const String BeamTiltX = "BeamTiltX";
		internal const String BeamTiltY = "BeamTiltY";
		internal const String BeamType = "BeamType";
		internal const String BeamTypeID = "BeamTypeID";
		internal const String BinningX = "BinningX";
		internal const String BinningY = "BinningY";
		internal const String BitsPerPixel = "BitsPerPixel";
		internal const String BlackLevel = "BlackLevel";
		internal const String BrightnessNormalized = "BrightnessNormalized";
		/// <summary>
		/// A digit may follow the first letter, as in C2LensIntensity and C3LensIntensity; digits
		/// sort before letters, which places both ahead of CacheFileID in the list's order.
		/// </summary>
		internal const String C2LensIntensity = "C2LensIntensity";
		internal const String C3LensIntensity = "C3LensIntensity";
		internal const String CacheFileID = "CacheFileID";
		internal const String CacheFilePath = "CacheFilePath";
		internal const String CameraLength = "CameraLength";
		internal const String CollectionAngle = "CollectionAngle";
		internal const String CollectionAngleRangeBegin = "CollectionAngleRangeBegin";
		internal const String CollectionAngleRangeEnd = "CollectionAngleRangeEnd";
		internal const String ColumnType = "ColumnType";
		internal const String CompositionType = "CompositionType";
		internal const String CompositionTypeID = "CompositionTypeID";
		internal const String ComputerName = "ComputerName";
		internal const String CondenserStigmatorRawX = "CondenserStigmatorRawX";
		internal const String CondenserStigmatorRawY = "CondenserStigmatorRawY";
		internal const String ContrastNormalized = "ContrastNormalized";
		internal const String ControlSoftware = "ControlSoftware";
		internal const String ControlSoftwareInstanceID = "ControlSoftwareInstanceID";
		internal const String ControlSoftwareVersion = "ControlSoftwareVersion";
		internal const String ConverterElectrodeVoltage = "ConverterElectrodeVoltage";
		internal const String CrossOverOn = "CrossOverOn";
		internal const String CrucibleTemperature = "CrucibleTemperature";
		internal const String DarkGainCorrectionType = "DarkGainCorrectionType";
		internal const String DarkGainCorrectionTypeID = "DarkGainCorrectionTypeID";
		/// <summary>
		/// All-capital runs such as DBID, DSInstrumentID, EFTEMOn and STEMFocus keep that casing in
		/// the value, so under the case-sensitive default comparison DbId or DBId would not match
		/// DBID.
		/// </summary>
		internal const String DBID = "DBID";
		internal const String DecelerationVoltage = "DecelerationVoltage";
		internal const String Defocus = "Defocus";
		internal const String Detector = "Detector";
		internal const String DetectorCategory = "DetectorCategory";
		internal const String DetectorCategoryID = "DetectorCategoryID";
		internal const String DetectorID = "DetectorID";
		internal const String DetectorIndex = "DetectorIndex";
		internal const String DetectorName = "DetectorName";
		internal const String DetectorNameID = "DetectorNameID";
		internal const String DetectorNbr = "DetectorNbr";
		internal const String DetectorType = "DetectorType";
		internal const String Diameter = "Diameter";
		internal const String DiffractionFocus = "DiffractionFocus";
		internal const String DiffractionStigmatorRawX = "DiffractionStigmatorRawX";
		internal const String DiffractionStigmatorRawY = "DiffractionStigmatorRawY";
		internal const String DigitalBrightness = "DigitalBrightness";
		internal const String DigitalContrast = "DigitalContrast";
		internal const String Dispersion = "Dispersion";
		internal const String DriftTubeVoltage = "DriftTubeVoltage";
		internal const String DSInstrumentID = "DSInstrumentID";
		internal const String DwellTime = "DwellTime";
		internal const String EFTEMOn = "EFTEMOn";
		internal const String ElectronColumnPressure = "ElectronColumnPressure";
		internal const String ElectronicsNoise = "ElectronicsNoise";
		internal const String ElectronSourcePressure = "ElectronSourcePressure";
		internal const String ElevationAngle = "ElevationAngle";
		internal const String EmissionCurrent = "EmissionCurrent";
		internal const String Enabled = "Enabled";
		/// <summary>
		/// Inside this struct the simple name Encoding now means this string rather than
		/// System.Text.Encoding, because a member of the enclosing type is found before any type
		/// brought in by a using directive; code placed in the struct would have to write
		/// System.Text.Encoding in full.
		/// </summary>
		internal const String Encoding = "Encoding";
		internal const String EncodingID = "EncodingID";
		internal const String EnergySelectionSlitInserted = "EnergySelectionSlitInserted";
		internal const String EnergySelectionSlitWidth = "EnergySelectionSlitWidth";
		internal const String EnergyShift = "EnergyShift";
		internal const String EnhancedGain = "EnhancedGain";
		internal const String EntranceApertureDiameter = "EntranceApertureDiameter";
		internal const String EntranceApertureType = "EntranceApertureType";
		internal const String EntranceApertureTypeID = "EntranceApertureTypeID";
		internal const String EucentricWorkingDistance = "EucentricWorkingDistance";
		internal const String ExposureMode = "ExposureMode";
		internal const String ExposureModeID = "ExposureModeID";
		internal const String ExposureTime = "ExposureTime";
		/// <summary>
		/// ExposureTime2 is its own value, not derived from ExposureTime; a test such as
		/// StartsWith(ExposureTime) is true for both, so only a whole-string comparison tells them
		/// apart.
		/// </summary>
		internal const String ExposureTime2 = "ExposureTime2";
		internal const String ExtractorVoltage = "ExtractorVoltage";
		internal const String FibL0Voltage = "FibL0Voltage";
		internal const String FibL1Voltage = "FibL1Voltage";
		internal const String FibL2Voltage = "FibL2Voltage";
		internal const String FibSteeringX = "FibSteeringX";
		internal const String FibSteeringY = "FibSteeringY";
		internal const String FileDatetime = "FileDatetime";
		internal const String FileID = "FileID";
		internal const String FileName = "FileName";
		internal const String FilePath = "FilePath";
		internal const String FilterFrameCount = "FilterFrameCount";
		internal const String FilterType = "FilterType";
		internal const String FilterTypeID = "FilterTypeID";
		internal const String Focus = "Focus";
		internal const String FrameTime = "FrameTime";
		internal const String FrontEndVoltage = "FrontEndVoltage";
		internal const String FullScanFieldOfViewX = "FullScanFieldOfViewX";
		internal const String FullScanFieldOfViewY = "FullScanFieldOfViewY";
		internal const String Gain = "Gain";
		internal const String Gamma = "Gamma";
		internal const String GasFlowOn = "GasFlowOn";
		internal const String GasType = "GasType";
		internal const String GasTypeID = "GasTypeID";
		internal const String GisNbr = "GisNbr";
		internal const String GridVoltage = "GridVoltage";
		/// <summary>
		/// Like Encoding, this constant hides System.Guid for code written inside the struct. The
		/// same text also ends ParentGuid and SampleGuid, so an EndsWith(Guid) test matches all
		/// three.
		/// </summary>
		internal const String Guid = "Guid";
		internal const String GunFilamentSetting = "GunFilamentSetting";
		internal const String GunLensSetting = "GunLensSetting";
		internal const String GunShiftRawX = "GunShiftRawX";
		internal const String GunShiftRawY = "GunShiftRawY";
		internal const String GunStigmatorRawX = "GunStigmatorRawX";
		internal const String GunStigmatorRawY = "GunStigmatorRawY";
		internal const String GunTiltRawX = "GunTiltRawX";
		internal const String GunTiltRawY = "GunTiltRawY";
		internal const String HeaterOn = "HeaterOn";
		internal const String HighMagnificationMode = "HighMagnificationMode";
		internal const String HighMagnificationModeID = "HighMagnificationModeID";
		internal const String HolderTemperature = "HolderTemperature";
		internal const String HolderType = "HolderType";
		internal const String HolderTypeID = "HolderTypeID";
		internal const String IlluminationIntensityNormalized = "IlluminationIntensityNormalized";
		internal const String IlluminationMode = "IlluminationMode";
		internal const String IlluminationModeID = "IlluminationModeID";
		internal const String IlluminationOn = "IlluminationOn";
		internal const String IlluminationType = "IlluminationType";
		/// <summary>
		/// Being constants, these names can be case labels in a switch on a column name, attribute
		/// arguments or default parameter values, none of which a static readonly field could serve
		/// as.
		/// </summary>
		internal const String ImageShiftX = "ImageShiftX";
		internal const String ImageShiftY = "ImageShiftY";
		internal const String ImageSizeX = "ImageSizeX";
		internal const String ImageSizeY = "ImageSizeY";
		internal const String IndexNbr = "IndexNbr";
		internal const String InputCountRate = "InputCountRate";
		internal const String Inserted = "Inserted";
		internal const String InstrumentClass = "InstrumentClass";
		internal const String InstrumentID = "InstrumentID";
		internal const String InstrumentModel = "InstrumentModel";
		internal const String IntensityOffset = "IntensityOffset";
		internal const String IntensityScale = "IntensityScale";
		internal const String IntensityUnit = "IntensityUnit";
		internal const String IntensityUnitPrefixPower = "IntensityUnitPrefixPower";
		internal const String IonColumnPressure = "IonColumnPressure";
		internal const String IonSourcePressure = "IonSourcePressure";
		internal const String LastMeasuredScreenCurrent = "LastMeasuredScreenCurrent";
		internal const String LineIntegrationCount = "LineIntegrationCount";
		internal const String LineInterlacing = "LineInterlacing";
		internal const String LineTime = "LineTime";
		internal const String LiveTime = "LiveTime";
		internal const String MainsLockOn = "MainsLockOn";
		internal const String Manufacturer = "Manufacturer";
		/// <summary>
		/// Md5 is written with a lowercase d, unlike the all-capital DBID, so an ordinal comparison
		/// with MD5Checksum fails.
		/// </summary>
		internal const String Md5Checksum = "Md5Checksum";
		internal const String MetadataDtm = "MetadataDtm";
		internal const String MetadataID = "MetadataID";
		internal const String MixContribution = "MixContribution";
		internal const String NeedleState = "NeedleState";
		internal const String NeedleStateID = "NeedleStateID";
		internal const String NeedleTemperature = "NeedleTemperature";
		internal const String NominalMagnification = "NominalMagnification";
		internal const String ObjectiveLensMode = "ObjectiveLensMode";
		internal const String ObjectiveLensModeID = "ObjectiveLensModeID";
		internal const String ObjectiveStigmatorRawX = "ObjectiveStigmatorRawX";
		internal const String ObjectiveStigmatorRawY = "ObjectiveStigmatorRawY";
		/// <summary>
		/// Short names such as Offset are whole values and also the start of longer ones,
		/// OffsetEnergy, OffsetX and OffsetY here, so a prefix match on Offset returns four
		/// constants instead of one.
		/// </summary>
		internal const String Offset = "Offset";
		internal const String OffsetEnergy = "OffsetEnergy";
		internal const String OffsetX = "OffsetX";
		internal const String OffsetY = "OffsetY";
		internal const String OperatingMode = "OperatingMode";
		internal const String OperatingModeID = "OperatingModeID";
		internal const String OpticalMode = "OpticalMode";
		internal const String OpticalModeID = "OpticalModeID";
		internal const String OutputCountRate = "OutputCountRate";
		internal const String ParentGuid = "ParentGuid";
		internal const String PixelSizeX = "PixelSizeX";
		internal const String PixelSizeY = "PixelSizeY";
		internal const String PixelUnitX = "PixelUnitX";
		internal const String PixelUnitXPrefixPower = "PixelUnitXPrefixPower";
		internal const String PixelUnitY = "PixelUnitY";
		internal const String PixelUnitYPrefixPower = "PixelUnitYPrefixPower";
		internal const String PixelValueMaximum = "PixelValueMaximum";
		internal const String PixelValueMean = "PixelValueMean";
		internal const String PixelValueMinimum = "PixelValueMinimum";
		internal const String PixelValueStandardDeviation = "PixelValueStandardDeviation";
		internal const String PortName = "PortName";
		internal const String PortNameID = "PortNameID";
		internal const String PortNbr = "PortNbr";
		internal const String PositionOffsetX = "PositionOffsetX";
		internal const String PositionOffsetY = "PositionOffsetY";
		internal const String PostMagnification = "PostMagnification";
		internal const String PreExposurePauseTime = "PreExposurePauseTime";
		/// <summary>
		/// String literals are interned by the runtime, so every read of one of these constants in
		/// a process yields the same string object; text read from elsewhere is a different object
		/// with equal content, so matching against it relies on value equality, not reference
		/// equality.
		/// </summary>
		internal const String PreExposureTime = "PreExposureTime";
		internal const String PrivateChecksum = "PrivateChecksum";
		internal const String ProbeMode = "ProbeMode";
		internal const String ProbeModeID = "ProbeModeID";
		internal const String ProjectionChamberPressure = "ProjectionChamberPressure";
		internal const String ProjectorMode = "ProjectorMode";
		internal const String ProjectorModeID = "ProjectorModeID";
		internal const String PulseProcessTime = "PulseProcessTime";
		internal const String ReadoutAreaHeight = "ReadoutAreaHeight";
		internal const String ReadoutAreaWidth = "ReadoutAreaWidth";
		internal const String ReadoutAreaX = "ReadoutAreaX";
		internal const String ReadoutAreaY = "ReadoutAreaY";
		internal const String RealTime = "RealTime";
		internal const String RecursiveFilterCoefficient = "RecursiveFilterCoefficient";
		internal const String RegionOfInterestID = "RegionOfInterestID";
		internal const String SampleDescription = "SampleDescription";
		internal const String SampleGuid = "SampleGuid";
		internal const String SampleID = "SampleID";
		internal const String SampleLoader = "SampleLoader";
		internal const String SampleLoaderID = "SampleLoaderID";
		internal const String SamplePressure = "SamplePressure";
		internal const String SamplePreTiltAngle = "SamplePreTiltAngle";
		internal const String SampleSessionID = "SampleSessionID";
		internal const String SampleTiltCorrectionOn = "SampleTiltCorrectionOn";
		internal const String ScanAreaHeight = "ScanAreaHeight";
		internal const String ScanAreaWidth = "ScanAreaWidth";
		internal const String ScanAreaX = "ScanAreaX";
		internal const String ScanAreaY = "ScanAreaY";
		/// <summary>
		/// ScanFieldOfViewX is also the tail of FullScanFieldOfViewX; Contains or EndsWith on the
		/// shorter name matches both, so the two can be told apart only by comparing whole strings.
		/// </summary>
		internal const String ScanFieldOfViewX = "ScanFieldOfViewX";
		internal const String ScanFieldOfViewY = "ScanFieldOfViewY";
		internal const String ScanRotation = "ScanRotation";
		internal const String ScanSizeHeight = "ScanSizeHeight";
		internal const String ScanSizeWidth = "ScanSizeWidth";
		internal const String ScintillatorPixelSizeX = "ScintillatorPixelSizeX";
		internal const String ScintillatorPixelSizeY = "ScintillatorPixelSizeY";
		internal const String ScintillatorVoltage = "ScintillatorVoltage";
		internal const String ScreenCurrent = "ScreenCurrent";
		internal const String Sharpness = "Sharpness";
		internal const String SharpnessAlgorithm = "SharpnessAlgorithm";
		internal const String ShutterState = "ShutterState";
		internal const String ShutterStateID = "ShutterStateID";
		internal const String Sigma = "Sigma";
		internal const String Signal = "Signal";
		internal const String SignalID = "SignalID";
		internal const String SourceType = "SourceType";
		internal const String SourceTypeID = "SourceTypeID";
		internal const String SphericalAberration = "SphericalAberration";
		internal const String SpotIndex = "SpotIndex";
		internal const String SpotSize = "SpotSize";
		internal const String StagePositionX = "StagePositionX";
		internal const String StagePositionY = "StagePositionY";
		internal const String StagePositionZ = "StagePositionZ";
		internal const String StageRotation = "StageRotation";
		internal const String StageTiltA = "StageTiltA";
		internal const String StageTiltB = "StageTiltB";
		internal const String STEMFocus = "STEMFocus";
		internal const String StigmatorRawX = "StigmatorRawX";
		internal const String StigmatorRawY = "StigmatorRawY";
		internal const String StripNbr = "StripNbr";
		internal const String SuctionTubeVoltage = "SuctionTubeVoltage";
		internal const String TEMOperatingSubMode = "TEMOperatingSubMode";
		internal const String TEMOperatingSubModeID = "TEMOperatingSubModeID";
		internal const String UserID = "UserID";
		internal const String VacuumMode = "VacuumMode";
		internal const String VacuumModeID = "VacuumModeID";
		internal const String WehneltBias = "WehneltBias";
		internal const String WhiteLevel = "WhiteLevel";
		/// <summary>
		/// Identifiers within one type must be unique, and each value here equals its identifier,
		/// so no two constants in this struct share a value; a dictionary keyed by these strings
		/// therefore never meets a duplicate key from this list alone.
		/// </summary>
		internal const String WorkingDistance = "WorkingDistance";
	}
}
