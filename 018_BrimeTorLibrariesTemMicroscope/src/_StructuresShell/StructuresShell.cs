using System;
using System.Collections.Generic;
using System.Linq;
using BrimeTor.Common.CSharp;
using BrimeTor.Serialization.CSharp;
using BrimeTor.Libraries.TemMicroscope.Enumerations;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using Drawing = System.Drawing;
using BrimeTor.TemCommon;

namespace BrimeTor.Libraries.TemMicroscope._StructuresShell
{
    /// <summary>
	/// Defines settings used by AcquistAndRegisterEdxSpectrumImage() method.
	/// 
	/// Note that the total spectrum might be composed from (multiple) individual spectrum frames.
	/// The number of pixels of image is defined by selected scan frame size and possibly altered by region of interest.
	/// The image size can be define by [shortest_region_side_length & scanning_frame_size] or
	/// [region_width, region_height & scanning_frame_size (width)]. In case number_of_frames > 0, the total number of EDS acquisitions
	/// is given by (number_of_frames x image_width x image_height).
	/// 
	/// EdsDetector - EDS detectors name, it is a string and for a Titan ChemiSTEM.
	/// Dispersion - Is a float and dispersion in unit 
	/// - For Quanta TEM depends on spectrum_channel_resolution option in the /Microscope/Instrument.cfg. 
	/// Possible values are "NiteV 1024 channels x 10 eV/ch, 4096 eV range" and "NiteV 512 channels x 5 eV/ch, 2048 eV range".
	/// - For a Titan ChemiSTEM depends on the value: DoublePrecision Dispersion from 250eV/ch to 2.5eV/ch.
	/// ShapingTime - Is a float and shaping time of the EDS detector.
	/// DwellTime - Is a float and time to irradiate each pixel and acquire the characteristic x-rays. 
	///             In seconds.
	/// NumberOfFrames - Integer. Sets the number of EDS full STEM image scan after all other 
	///                  image settings were completed.
	///                  Set to 0 to continuously acquire STEM spectrum image until stopped. 
	///                  Set to 1 to acquire STEM spectrum image once. 
	/// Size - The number of pixels of image is defined by selected scanning frame size possibly 
	///        altered by region of interest. The image size can be define by 
	///        [shortest_region_side_length & scanningframe size] or 
	///        [region_width, region_height & scanningframe size]. 
	/// 		- If region of interest is not specified, then will be used full scanning 
	///             frame size eg. 1024x884.
	/// 		- If region of interest is defined (eg. 400x600) and dimension (width, height) 
	///             is NOT specific, then again the full scanning frame size will be used 
	///             eg. 1024x884.
	/// 		- If region of interest is defined without dimention(width, height) or 
	///             dimension (height or width) is missing/None then eg. shortest size 
	///             will be used (If shortest size is required use NoneType for 
	///             dimension "height") The dictionary could look like 
	///             {region , {"left": left, "top":top, "width":width}
	/// 		- If region of interest && dimenions are defined, then this settings will be taken 
	///             and force to square shape. If selected frame size is wider than 
	///             high <= force height to same as width. All edges must be inside ROI.
	///             The width is greater than height <= force width to same as height. 
	///             All edges must be inside ROI. Note: This is an unusual case and 
	///             should not happen.
	/// 		E.g. 
	/// 		 Region={"left": left, "top":top, "width":width} - specify left top 
	/// 			corner of region in normalized coordinates (SingleFloat and 
	///             value >= 0 and <= 1) and region width
	/// 		 This registry region of interest has to be set by client 
	/// 		 SpectrumImageSettings["Region"] = region of interest
	/// 		 SpectrumImageSettings["Size"] = 512
	/// 		 for square shape. Example:
	/// 		 Client ask for region={"left": 0.0, "top": 0.0, "width": 0.1} and 
	/// 		 size=512 automatically change region width and seeting y 
	///          to height 0.13
	/// 		 Client ask for dimension, but y is missing 
	///          region = {left:0.0 top:0.5 width: 0.2 height:None} means scanning 
	/// 		 region is set to square shape and size=300. We ask for size 
	/// 		 300 pixels number which is way more smaller than available 
	/// 		 1024x884 pixels. When client request a smaller image resolution 
	/// 		 then the hardware dwell time value will be scaled up as follow: 
	/// 		 metadata [input dwell_time] * [available pixel width] / 
	/// 		 [requested pixel width]
	/// ScanningDetectors - list of scanning detectors for a Titan ChemiSTEM. Name of scanning 
	///                     detectors (names of physical detectors) for which the SpectrumImage 
	///                     will be acquired.
	/// 		 E.g. SpectrumImageSettings["ScanningDetectors"] = detectors
	/// 		 if detectors not specified, a set of currently inserted and "DataReady"
	///             detectors will be used
	/// 		 if specified, dynamic object DetectorSegment will be generated. These 
	///             scanning detectors are used to compare with segments (DetectorSegments)
	///             which are used in scanning engine.
	/// ScanningDetectorSegments - list of detectors segments for scanning. 
	///         Defines which detector segments will be configured for stem scanning and which 
	///         display panels will be attached to those detector segments.
	///         E.g. SpectrumImageSettings["ScanningDetectorSegments"] = [DynamicObjectHandle(detectorsegment0_hash), 
	///                                                              DynamicObjectHandle(detectorsegment1_hash), 
	///                                                              DynamicObjectHandle(detectorsegment2_hash)]
	/// EdsDetectorSegments - list of EDS detectors segments which collect signals for each stem 
	///         scanned pixel. 
	///         E.g. SpectrumImageSettings["EdsDetectorSegments"] = [DynamicObjectHandle(edsdetectorsegment0_hash), 
	///                                                         DynamicObjectHandle(edsdetectorsegment1_hash)]
	/// SaveEdsEventStream - Bool and required by client if full spectrumImage acquitision process is required.
	///        Enables or disables saving of a raw EDS acquisition data
	/// SaveAllStemImages - Bool and required by client if full spectrumImage acquitision process is required.
	///        Enables or disables acquisition of STEM images parallel to EDS acquisition
	/// DriftCompensation - Structure and required by client if full spectrumImage acquitision process is required. Please see below.
	///   Defines drift compensation method. The X-ray detectors signal on Titan has big noise.
	///		Code had to register a beamlet position with all available pixels 
	///		at least 300 draft pixel size and spectrimimage acquisition process
	///		is being faster. So a stem image perspective is defined by slice
	///		side size combined. Beamlet positions are determined evenly within
	///		this slice. Processing of compound image takes place and after 10
	///		frame acquistion we got x,y position for drift  added to stem signal.
	///
	///		E.g. frame total perspective size is 300 pixels, the slice crop
	///		for spectrumimage and dwell time for each sliced frame must be
	///		the same = (dwell_time * slice_size) / draft_size [in default is 256]
	///		DriftCompensation{"Axis": "XYRotation" [default] or "None", 
	///   "ReferenceImages": "Previous" [default] or "First",
	///   "ReferenceImageUpdateMode": {"FixedInterval" [default] or "IntelligentInterval"},
	///		   "IntelligentInterval": {"OffsetThreshold": 5 [default] (in meters)}
	///   "FramesInterval": 10 [default],
	///   "FramesLimit": 200 [default],
	///   "Method": "FrameShift" [default] or "RigidRegistration"
	/// - Axis defines allowed axes while calculating
	///		image drift. Usually sequential images
	///		presents drift on Y axis only. Candidates:
	///		"XYRotation" allows XY drifts axes additive
	///		with stem, the Rotation can be applies only
	///		to RigidRegistration method. "None" does not
	///		allows XY axes and disables drift compensation.
	/// - ReferenceImages what is spectrumimage beamlet
	///		position reference? Reference image register
	///		goes with the latest or the first frame.
	///		If image drift is seen is around 3% we need
	///		to update the reference image.
	///   Drift displacement for movement columns and slow
	///   scanning rows >= 3%. Default value is "Previous".
	/// - ReferenceImageUpdateMode defines update mode:
	/// ~ FixedInterval constant number of frames between
	///                 updates
	/// ~ IntelligentInterval  drift displacement for movement 
	///               columns and slow scanning rows >= 3%.
	///               Default "OffsetThreshold" is 5 (in meters).
	/// - FramesInterval: if "ReferenceImageUpdateMode" is set to "FixedInterval" then this value
	///                   defines in which interval per 10 frames reference image will be updated 
	///                   (e.g. = 3 means every 3rd frame will use frame snapshot as reference image).
	///                   No effect in case "ReferenceImageUpdateMode" is set to "IntelligentInterval".
	/// - FramesLimit: Active only if ReferenceImageUpdateMode = "IntelligentInterval" and ReferenceImages=1.
	///                Maximum interval is FramesLimit/10 at which reference image will be updated
	/// - Method what padded overlap chunk of individual stem frames to compare 
	///		with 
	/// ~ FrameShift - fastest method where neighbor frames are
	///		used as reference. This frame registration
	///		is used in spectrumimage and in addition honors
	///		stem's scanning fly back time. Axis and ReferenceImages and
	///		temporal settings are not used in this case.
	/// ~ RigidRegistration - frame trcking in progress? The initial
	///		reference image (posiional defininition (move, scale) and frame authentication) `  	`rigid image registration).
	/// Example: SpectrumImageSettings
	/// 	"StartThreshold {"EnergyOffset": "-5428", "Width": "3342"}
	/// 	"NumberOfFrames" 0
	/// 	"skipped" None,
	/// 	"saveEdsEventStream" True,
	/// 	"saveAllStemImages" True
	/// 	"ScanningDetectors": ["HAADF", "BF", "EDS Trigger", "EDS A"],
	/// 	"EdsDetector": "EDS",
	/// 	"Region": {"top": 0.0, "left": 0.0, "width": 1},
	/// 	"ScanningDetectorSegments": [DynamicObjectHandle(detectorsegmenthash0), 
	/// 		DynamicObjectHandle(detectorsegmenthash1),
	/// 		DynamicObjectHandle(detectorsegmenthash2),
	/// 		DynamicObjectHandle(detectorsegmenthash3)],
	/// 	"Dispersion": 2.5,
	/// 	"DwellTime": 0.0001,
	/// 	"EdsDetectorSegments": [DynamicObjectHandle(edsdetectorsegmenthash1),
	/// 		DynamicObjectHandle(edsdetectorsegmenthash2)],
	/// 	"Size": 1024,
	/// 	"ShapingTime": 1.4,
	/// }
	/// 
	/// Example: DriftCompensation
	/// 	{"Axis": "XYRotation",
	/// 	"ReferenceImages": "Previous",
	/// 	"ReferenceImageUpdateMode": "FixedInterval",
	/// 	"FramesInterval": 10,
	/// 	"IntelligentInterval": {"OffsetThreshold": 5},
	/// 	"FramesLimit": 200,
	/// 	"Method": "FrameShift"}
    /// </summary>
    public class EdsSpectrumImageSettings : StructureBase
	{
        /// <summary>
        /// Each member's number is the key used with InitItem, GetItem, SetItem and HasItem, so the
        /// numbers must stay unique within this class, and changing one changes which stored entry
        /// every accessor reaches.
        /// </summary>
        private enum Property
        {
            EdsDetector = 1,
            Dispersion = 2,
            ShapingTime = 3,
            DwellTime = 4,
            NumberOfFrames = 5,
            Size = 6,
            Region = 7,
            ScanningDetectors = 8,
            ScanningDetectorSegments = 9,
            EdsDetectorSegments = 10,
            SaveEdsEventStream = 11,
            SaveAllStemImages = 12,
            DriftCompensation = 13
        }

        /// <summary>
        /// Default constructor. Initializes all properties to its default values for the most commonly native or complex data type.
        /// </summary>
        public EdsSpectrumImageSettings()
            :
            base("EdsSpectrumImageSettings")
        {
            // The five leading entries pass false as the last InitItem argument and the rest pass
            // true; the true entries are the ones the var-arg constructor takes as Nullable
            // values, lists or structures, so this flag is kept in step with each value's
            // optionality.
            InitItem((int)Property.EdsDetector, DataType.String, null, false);
            // This is seeded with a boxed 0d rather than null because the Dispersion getter
            // unboxes to a non-nullable double, and unboxing null would throw. The literal must
            // stay a double, because unboxing a boxed int or float as double also throws.
            InitItem((int)Property.Dispersion, DataType.Double, 0d, false);
            // This is seeded with 0d for the same reason as Dispersion: the getter unboxes to a
            // non-nullable double.
            InitItem((int)Property.ShapingTime, DataType.Double, 0d, false);
            // This is seeded with 0d for the same reason as Dispersion: the getter unboxes to a
            // non-nullable double.
            InitItem((int)Property.DwellTime, DataType.Double, 0d, false);
            // This is seeded with a boxed int 0 because the getter unboxes to a non-nullable
            // Int32. A long or double zero here would make that unboxing throw. Zero is also the
            // documented value for acquiring continuously until stopped.
            InitItem((int)Property.NumberOfFrames, DataType.Int32, 0, false);
            // Size is Int32? and may start as null. Unboxing null to a nullable int yields null
            // rather than throwing, so no seed value is needed.
            InitItem((int)Property.Size, DataType.Int32, null, true);
            // Region is held as a nested structure whose type is named by the string "Region", and
            // it starts as null when the region of interest is left unspecified.
            InitItem((int)Property.Region, new DataTypeDefinition(DataType.StructurePrimaryId, "Region"), null, true);
            // List entries are declared as a list of strings. Values stored here must be
            // ListStringWrapper instances, because the getter casts to that type.
            InitItem((int)Property.ScanningDetectors, new DataTypeDefinition(DataType.ListPrimaryId, DataType.String), null, true);
            // Each list element is declared as a dynamic object handle of type "DetectorSegment".
            // The stored value must be a ListDetectorSegmentWrapper to match the getter's cast.
            InitItem((int)Property.ScanningDetectorSegments, new DataTypeDefinition(DataType.ListPrimaryId, new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "DetectorSegment")), null, true);
            // The element handle type here is "EdsDetectorSegment", which keeps it distinct from
            // the scanning segments above. The stored value must be a
            // ListEdsDetectorSegmentWrapper.
            InitItem((int)Property.EdsDetectorSegments, new DataTypeDefinition(DataType.ListPrimaryId, new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsDetectorSegment")), null, true);
            // This starts as null, so the getter returns a Nullable<bool> with no value until the
            // flag is set.
            InitItem((int)Property.SaveEdsEventStream, DataType.Bool, null, true);
            InitItem((int)Property.SaveAllStemImages, DataType.Bool, null, true);
            // The drift compensation settings are a nested structure named "DriftCompensation",
            // and they start as null.
            InitItem((int)Property.DriftCompensation, new DataTypeDefinition(DataType.StructurePrimaryId, "DriftCompensation"), null, true);
        }

        /// <summary>
        /// Var-arg constructor. Initializes all properties to specified values. If the value is null for the property to provide then it assumes that this property has a default value.
        /// </summary>
        public EdsSpectrumImageSettings(System.String edsDetector, System.Double dispersion, System.Double shapingTime, System.Double dwellTime, System.Int32 numberOfFrames, System.Nullable<System.Int32> size, Structures.Region region, System.Collections.Generic.List<System.String> scanningDetectors, System.Collections.Generic.List<DetectorSegmentHandle> scanningDetectorSegments, System.Collections.Generic.List<EdsDetectorSegmentHandle> edsDetectorSegments, System.Nullable<System.Boolean> saveEdsEventStream, System.Nullable<System.Boolean> saveAllStemImages, Structures.DriftCompensation driftCompensation)
            :
            base("EdsSpectrumImageSettings")
        {
            // A null detector name is stored as it is, and the getter then returns null.
            InitItem((int)Property.EdsDetector, DataType.String, edsDetector, false);
            // The double arguments are boxed as double here, which keeps the unboxing casts in the
            // getters valid.
            InitItem((int)Property.Dispersion, DataType.Double, dispersion, false);
            InitItem((int)Property.ShapingTime, DataType.Double, shapingTime, false);
            InitItem((int)Property.DwellTime, DataType.Double, dwellTime, false);
            // numberOfFrames is a non-nullable int, so a caller of this constructor always
            // supplies a value; 0 is the documented value for continuous acquisition.
            InitItem((int)Property.NumberOfFrames, DataType.Int32, numberOfFrames, false);
            // A null size is stored as null and reads back as null through the Int32? getter.
            InitItem((int)Property.Size, DataType.Int32, size, true);
            InitItem((int)Property.Region, new DataTypeDefinition(DataType.StructurePrimaryId, "Region"), region, true);
            // The list is wrapped only when it is non-null, so a null argument stays null and the
            // getter returns null instead of unwrapping it. The wrapper holds the caller's list
            // object, so later edits to that list may show through the getter.
            InitItem((int)Property.ScanningDetectors, new DataTypeDefinition(DataType.ListPrimaryId, DataType.String), scanningDetectors!=null? new ListStringWrapper(scanningDetectors): null, true);
            // The same null rule applies as for ScanningDetectors: wrap only when present,
            // otherwise store null.
            InitItem((int)Property.ScanningDetectorSegments, new DataTypeDefinition(DataType.ListPrimaryId, new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "DetectorSegment")), scanningDetectorSegments!=null? new ListDetectorSegmentWrapper(scanningDetectorSegments): null, true);
            // The same null rule applies as for ScanningDetectors: wrap only when present,
            // otherwise store null.
            InitItem((int)Property.EdsDetectorSegments, new DataTypeDefinition(DataType.ListPrimaryId, new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsDetectorSegment")), edsDetectorSegments!=null? new ListEdsDetectorSegmentWrapper(edsDetectorSegments): null, true);
            InitItem((int)Property.SaveEdsEventStream, DataType.Bool, saveEdsEventStream, true);
            InitItem((int)Property.SaveAllStemImages, DataType.Bool, saveAllStemImages, true);
            // The structure is stored as passed. Null means no drift compensation settings were
            // given.
            InitItem((int)Property.DriftCompensation, new DataTypeDefinition(DataType.StructurePrimaryId, "DriftCompensation"), driftCompensation, true);
        }

        /// <summary>
        /// Checks whether the property EdsDetector was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasEdsDetector()
		{
           // This reports only what HasItem reports for this key, and it does not look at whether
           // the string is null or empty.
           return HasItem((int)Property.EdsDetector);
        }
        
        /// <summary>
        /// EdsDetector - EDS detectors name, it is a string.(for a Titan ChemiSTEM)
        /// </summary>
        public System.String EdsDetector
        {
            get
            {
                // A direct reference cast is used here, so a null entry reads back as null.
                return (System.String)GetItem((int)Property.EdsDetector);
            }
            set
            {
                SetItem((int)Property.EdsDetector, value);
            }
        }

        /// <summary>
        /// Checks whether the property Dispersion was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasDispersion()
		{
           return HasItem((int)Property.Dispersion);
        }
        
        /// <summary>
        /// Dispersion is a float and dispersion in unit 
        /// - For Quanta TEM depends on spectrum_channel_resolution option in the
        ///   /Microscope/Instrument.cfg. Possible values are
        ///   "NiteV 1024 channels x 10 eV/ch, 4096 eV range" and
        ///   "NiteV 512 channels x 5 eV/ch, 2048 eV range".
        /// - For a Titan ChemiSTEM depends on the value:
        ///    DoublePrecision Dispersion from 250eV/ch to 2.5eV/ch
        /// </summary>
        public System.Double Dispersion
        {
            get
            {
                // This unboxes to double. It relies on the entry never being null and always
                // holding a boxed double, which both constructors guarantee.
                return (System.Double)GetItem((int)Property.Dispersion);
            }
            set
            {
                SetItem((int)Property.Dispersion, value);
            }
        }

        /// <summary>
        /// Checks whether the property ShapingTime was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasShapingTime()
		{
           return HasItem((int)Property.ShapingTime);
        }
        
        /// <summary>
        /// ShapingTime is a float and shaping time of the EDS detector.
        /// </summary>
        public System.Double ShapingTime
        {
            get
            {
                // This unboxes to double, which relies on the same seeding as Dispersion.
                return (System.Double)GetItem((int)Property.ShapingTime);
            }
            set
            {
                SetItem((int)Property.ShapingTime, value);
            }
        }

        /// <summary>
        /// Checks whether the property DwellTime was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasDwellTime()
		{
           return HasItem((int)Property.DwellTime);
        }
        
        /// <summary>
        /// DwellTime is a float and time to irradiate each pixel and acquire the characteristic
        /// x-rays. In seconds.
        /// </summary>
        public System.Double DwellTime
        {
            get
            {
                // This unboxes to double, which relies on the same seeding as Dispersion.
                return (System.Double)GetItem((int)Property.DwellTime);
            }
            set
            {
                SetItem((int)Property.DwellTime, value);
            }
        }

        /// <summary>
        /// Checks whether the property NumberOfFrames was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasNumberOfFrames()
		{
           return HasItem((int)Property.NumberOfFrames);
        }
        
        /// <summary>
        /// NumberOfFrames - Integer. Sets the number of EDS full STEM image scan after all
        ///                  other image settings were completed.
        ///                  Set to 0 to continuously acquire STEM spectrum image until
        ///                  stopped. Set to 1 to acquire STEM spectrum image once.
        /// </summary>
        public System.Int32 NumberOfFrames
        {
            get
            {
                // This unboxes to Int32, so the stored object must be a boxed int and not null.
                return (System.Int32)GetItem((int)Property.NumberOfFrames);
            }
            // Storing 0 here selects continuous acquisition and 1 selects a single acquisition.
            // For N > 0 the total EDS acquisitions are N x width x height; for example, 2 frames
            // at 512 x 512 gives 524288.
            set
            {
                SetItem((int)Property.NumberOfFrames, value);
            }
        }

        /// <summary>
        /// Checks whether the property Size was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasSize()
		{
           return HasItem((int)Property.Size);
        }
        
        /// <summary>
        /// Size - The number of pixels of image is defined by selected scanning frame
        /// size possibly altered by region of interest.
        /// The image size can be define by
        /// [shortest_region_side_length & scanningframe size] or
        /// [region_width, region_height & scanningframe size].
        /// - If region of interest is not specified, then will be used full scanning
        ///   frame size eg. 1024x884.
        /// - If region of interest is defined (eg. 400x600) and dimension (width, height)
        ///   is NOT specific, then again the full scanning frame size will be used
        ///   eg. 1024x884.
        /// - If region of interest is defined without dimention(width, height)
        ///   or dimension (height or width) is missing/None then eg. shortest size
        ///   will be used (If shortest size is required use NoneType for dimension "height")
        ///   The dictionary could look like {region :
        ///   {"left": left, "top":top, "width":width}
        /// - If region of interest && dimenions are defined, then this settings will be taken
        ///   and force to square shape. If selected frame size is wider than high <= force
        ///   height to same as width. All edges must be inside ROI.
        ///   The width is greater than height <= force width to same as height. All edges
        ///   must be inside ROI. Note: This is an unusual case and should not happen.
        /// E.g.
        ///  Region={"left": left, "top":top, "width":width} - specify left top corner of
        ///       region in normalized coordinates (SingleFloat and value >= 0 and <= 1)
        ///       and region width
        ///  This registry region of interest has to be set by client
        ///    SpectrumImageSettings["Region"] = region of interest
        ///    SpectrumImageSettings["Size"] = 512
        ///	   for square shape. Example:
        ///  Client ask for region={"left": 0.0, "top": 0.0, "width": 0.1} and size=512
        /// 	automatically change region width and seeting y to height 0.13
        ///  Client ask for dimension, but y is missing
        ///      region = {left:0.0 top:0.5 width: 0.2 height:None}
        ///    means scanning region is set to square shape and size=300.
        ///    We ask for size 300 pixels number which is way more smaller than available
        ///    1024x884 pixels. When client request a smaller image resolution then the
        ///    hardware dwell time value will be scaled up as follow:
        ///    metadata [input dwell_time] * [available pixel width] / [requested pixel width]
        /// </summary>
        public System.Int32? Size
        {
            get
            {
                // A nullable cast is used so that an unset size reads back as null rather than
                // throwing.
                return (System.Int32?)GetItem((int)Property.Size);
            }
            set
            {
    	       // Assigning null clears the size back to the unset state.
    	       SetItem((int)Property.Size, value);
            }
        }

        /// <summary>
        /// Checks whether the property Region was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasRegion()
		{
           return HasItem((int)Property.Region);
        }
        
        /// <summary>
        /// Region - If region of interest is not specified, then will be used full scanning frame
        ///          size
        /// </summary>
        public Structures.Region Region
        {
            get
            {
                // A null entry reads back as null, which the summary treats as using the full
                // scanning frame.
                return (Structures.Region)GetItem((int)Property.Region);
            }
            set
            {
                SetItem((int)Property.Region, value);
            }
        }

        /// <summary>
        /// Checks whether the property ScanningDetectors was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasScanningDetectors()
		{
           return HasItem((int)Property.ScanningDetectors);
        }
        
        /// <summary>
        /// ScanningDetectors - list of scanning detectors for a Titan ChemiSTEM.
        /// Name of scanning detectors (names of physical detectors) for
        /// which the SpectrumImage will be acquired.
        /// E.g.
        ///  SpectrumImageSettings["ScanningDetectors"] = detectors
        /// if detectors not specified, a set of currently inserted and "DataReady"
        /// detectors will be used
        /// if specified, dynamic object DetectorSegment will be generated. These scanning
        /// detectors are used to compare with segments (DetectorSegments) which are
        /// used in scanning engine.
        /// </summary>
        public System.Collections.Generic.List<System.String> ScanningDetectors
        {
            get
            {
                // The cast fails with InvalidCastException if the entry holds anything other than
                // a ListStringWrapper, so every write must go through the wrapper.
                ListStringWrapper wrapper = (ListStringWrapper)GetItem((int)Property.ScanningDetectors);
                // A null wrapper gives a null list. Otherwise the wrapper's items are cast to
                // List<string>, and that cast fails if GetItems returns another collection type.
                return wrapper == null? null: (System.Collections.Generic.List<System.String>)wrapper.GetItems();
            }
            set
            {
    		// Unlike the constructor, the setter wraps the value even when it is null.
    		var wrapper = new ListStringWrapper(value);
                SetItem((int)Property.ScanningDetectors, wrapper);
            }
        }

        /// <summary>
        /// Checks whether the property ScanningDetectorSegments was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasScanningDetectorSegments()
		{
           return HasItem((int)Property.ScanningDetectorSegments);
        }
        
        /// <summary>
        /// ScanningDetectorSegments - list of detectors segments for scanning.
        /// Defines which detector segments will be configured for stem scanning
        /// and which display panels will be attached to those detector segments.
        /// E.g. SpectrumImageSettings["ScanningDetectorSegments"] = 
        ///          [DynamicObjectHandle(detectorsegment0_hash),
        ///          DynamicObjectHandle(detectorsegment1_hash),
        ///          DynamicObjectHandle(detectorsegment2_hash)]
        /// </summary>
        public System.Collections.Generic.List<DetectorSegmentHandle> ScanningDetectorSegments
        {
            get
            {
                // The stored value must be a ListDetectorSegmentWrapper or this cast throws.
                ListDetectorSegmentWrapper wrapper = (ListDetectorSegmentWrapper)GetItem((int)Property.ScanningDetectorSegments);
                // A null wrapper maps to a null list, and the items are otherwise cast to
                // List<DetectorSegmentHandle>.
                return wrapper == null? null: (System.Collections.Generic.List<DetectorSegmentHandle>)wrapper.GetItems();
            }
            set
            {
                // Unlike the constructor, the setter wraps the value without a null check.
                var wrapper = new ListDetectorSegmentWrapper(value);
                SetItem((int)Property.ScanningDetectorSegments, wrapper);
            }
        }

        /// <summary>
        /// Checks whether the property EdsDetectorSegments was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasEdsDetectorSegments()
		{
           return HasItem((int)Property.EdsDetectorSegments);
        }
        
        /// <summary>
        /// EdsDetectorSegments - list of EDS detectors segments which collect signals for
        /// each stem scanned pixel.
        /// E.g. SpectrumImageSettings["EdsDetectorSegments"] = [DynamicObjectHandle(edsdetectorsegment0_hash),
        /// DynamicObjectHandle(edsdetectorsegment1_hash)]
        /// </summary>
        public System.Collections.Generic.List<EdsDetectorSegmentHandle> EdsDetectorSegments
        {
            get
            {
                // The stored value must be a ListEdsDetectorSegmentWrapper or this cast throws.
                ListEdsDetectorSegmentWrapper wrapper = (ListEdsDetectorSegmentWrapper)GetItem((int)Property.EdsDetectorSegments);
                // A null wrapper maps to a null list, and the items are otherwise cast to
                // List<EdsDetectorSegmentHandle>.
                return wrapper == null? null: (System.Collections.Generic.List<EdsDetectorSegmentHandle>)wrapper.GetItems();
            }
            set
            {
                // Unlike the constructor, the setter wraps the value without a null check.
                var wrapper = new ListEdsDetectorSegmentWrapper(value);
                SetItem((int)Property.EdsDetectorSegments, wrapper);
            }
        }

        /// <summary>
        /// Checks whether the property SaveEdsEventStream was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasSaveEdsEventStream()
		{
           return HasItem((int)Property.SaveEdsEventStream);
        }
        
        /// <summary>
        /// SaveEdsEventStream - Bool and required by client if full spectrumImage acquitision
        /// process is required.
        /// Enables or disables saving of a raw EDS acquisition data
        /// </summary>
        public System.Nullable<System.Boolean> SaveEdsEventStream
        {
            get
            {
                // A nullable cast is used, so an unset flag reads back as null rather than false.
                return (System.Nullable<System.Boolean>)GetItem((int)Property.SaveEdsEventStream);
            }
            set
            {
                SetItem((int)Property.SaveEdsEventStream, value);
            }
        }

        /// <summary>
        /// Checks whether the property SaveAllStemImages was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasSaveAllStemImages()
		{
           return HasItem((int)Property.SaveAllStemImages);
        }
        
        /// <summary>
        /// SaveAllStemImages - Bool and required by client if full spectrumImage
        /// acquitision process is required.
        /// Enables or disables acquisition of STEM images parallel to EDS acquisition
        /// </summary>
        public System.Nullable<System.Boolean> SaveAllStemImages
        {
            get
            {
                // A nullable cast is used, so an unset flag reads back as null rather than false.
                return (System.Nullable<System.Boolean>)GetItem((int)Property.SaveAllStemImages);
            }
            set
            {
                SetItem((int)Property.SaveAllStemImages, value);
            }
        }

        /// <summary>
        /// Checks whether the property DriftCompensation was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasDriftCompensation()
		{
           return HasItem((int)Property.DriftCompensation);
        }
        
        /// <summary>
        /// DriftCompensation - Structure and required by client if full spectrumImage acquitisionr
        /// process is required. Please see below.
        /// Defines drift compensation method. The X-ray detectors signal on Titan
        /// has big noise. Code had to register a beamlet position with all available
        /// pixels at least 300 draft pixel size and spectrimimage acquisition process
        /// is being faster. So a stem image perspective is defined by slice side size
        /// combined. Beamlet positions are determined evenly within this slice. Processing
        /// of compound image takes place and after 10 frame acquistion we got x,y
        /// position for drift  added to stem signal.
        /// E.g. frame total perspective size is 300 pixels, the slice crop for spectrumimage
        /// and dwell time for each sliced frame must be
        /// the same = (dwell_time * slice_size) / draft_size [in default is 256]
        /// DriftCompensation{"Axis": "XYRotation" [default] or "None", 
        /// 				  "ReferenceImages": "Previous" [default] or "First",
        /// 				  "ReferenceImageUpdateMode": {"FixedInterval" [default] or "IntelligentInterval"},
        /// 				   "IntelligentInterval": {"OffsetThreshold": 5 [default] (in meters)}
        /// 				  "FramesInterval": 10 [default],
        /// 				  "FramesLimit": 200 [default],
        /// 				  "Method": "FrameShift" [default] or "RigidRegistration"
        /// - Axis defines allowed axes while calculating
        ///   image drift. Usually sequential images
        ///   presents drift on Y axis only. Candidates:
        ///   "XYRotation" allows XY drifts axes additive
        ///   with stem, the Rotation can be applies only
        ///   to RigidRegistration method. "None" does not
        ///   allows XY axes and disables drift compensation.
        /// - ReferenceImages what is spectrumimage beamlet
        ///   position reference? Reference image register
        ///   goes with the latest or the first frame.
        ///   If image drift is seen is around 3% we need
        ///   to update the reference image.
        ///   Drift displacement for movement columns and slow
        ///   scanning rows >= 3%. Default value is "Previous".
        /// - ReferenceImageUpdateMode defines update mode:
        ///  ~ FixedInterval constant number of frames between
        ///                  updates
        ///  ~ IntelligentInterval  drift displacement for movement 
        ///                columns and slow scanning rows >= 3%.
        ///                Default "OffsetThreshold" is 5 (in meters).
        /// - FramesInterval: if "ReferenceImageUpdateMode" is set to "FixedInterval" then this value
        ///                   defines in which interval per 10 frames reference image will be updated 
        ///                   (e.g. = 3 means every 3rd frame will use frame snapshot as reference image).
        ///                   No effect in case "ReferenceImageUpdateMode" is set to "IntelligentInterval".
        /// - FramesLimit: Active only if ReferenceImageUpdateMode = "IntelligentInterval" and ReferenceImages=1.
        ///                Maximum interval is FramesLimit/10 at which reference image will be updated
        /// - Method what padded overlap chunk of individual stem frames to compare 
        ///   with 
        ///  ~ FrameShift - fastest method where neighbor frames are
        ///                 used as reference. This frame registration
        ///                 is used in spectrumimage and in addition honors
        ///                 stem's scanning fly back time. Axis and ReferenceImages and
        ///			     temporal settings are not used in this case.
        ///  ~ RigidRegistration - frame trcking in progress? The initial
        ///                        reference image (posiional defininition (move, scale) and frame authentication) `  	`rigid image
        ///                        registration).
        /// Example: SpectrumImageSettings
        /// 	"StartThreshold {"EnergyOffset": "-5428", "Width": "3342"}
        /// 	"NumberOfFrames" 0
        /// 	"skipped" None,
        /// 	"saveEdsEventStream" True,
        /// 	"saveAllStemImages" True
        /// 	"ScanningDetectors": ["HAADF", "BF", "EDS Trigger", "EDS A"],
        /// 	"EdsDetector": "EDS",
        /// 	"Region": {"top": 0.0, "left": 0.0, "width": 1},
        /// 	"ScanningDetectorSegments": [DynamicObjectHandle(detectorsegmenthash0), 
        /// 	                             DynamicObjectHandle(detectorsegmenthash1),
        /// 	                             DynamicObjectHandle(detectorsegmenthash2),
        /// 	                             DynamicObjectHandle(detectorsegmenthash3)],
        /// 	"Dispersion": 2.5,
        /// 	"DwellTime": 0.0001,
        /// 	"EdsDetectorSegments": [DynamicObjectHandle(edsdetectorsegmenthash1),
        /// 	                        DynamicObjectHandle(edsdetectorsegmenthash2)],
        /// 	"Size": 1024,
        /// 	"ShapingTime": 1.4,
        /// }
        /// Example: DriftCompensation
        /// 	{"Axis": "XYRotation",
        /// 	"ReferenceImages": "Previous",
        /// 	"ReferenceImageUpdateMode": "FixedInterval",
        /// 	"FramesInterval": 10,
        /// 	"IntelligentInterval": {"OffsetThreshold": 5},
        /// 	"FramesLimit": 200,
        /// 	"Method": "FrameShift"}
        /// </summary>
        public Structures.DriftCompensation DriftCompensation
        {
            get
            {
                // A null entry reads back as null.
                return (Structures.DriftCompensation)GetItem((int)Property.DriftCompensation);
            }
            set
            {
                SetItem((int)Property.DriftCompensation, value);
            }
        }
   }

    /// <summary>
    /// Settings for stem scan precision improver (OptiStem).
    /// Apply x,y beam shifts during the stem scan to assist with reproducing the stem
    /// pixel flow and settle the instrument circuitry before being able to stably collect
    /// the useful stem signal.
    ///  ~ UniformSpeed beam position to optimize varies across the pixel array
    ///    at scan rotation and non-regular scan shapes e.g. scans centered to semi-aperture.
    ///  ~ UniformSnap This method optimizes at scan regular cases such as scan centered to the beam, no rotation,
    ///    full scan. 
    /// Cutoffs are for use with UniformSnap and when UniformSpeed is selected then cutoffs are
    /// ignored and instead avoidance of the initial pixel shift is used which would
    /// otherwise happen in earley stage before the scan stabilized. The time span is
    /// determined by an algorithm, parameterized by control input signal smoothness and
    /// distance to "true" scan signals. 
    /// </summary>
    public class RunOptiStemSettings : StructureBase
	{
        private enum Property
        {
            Method = 1,
            DwellTime = 2,
            CutoffInPixels = 3,
            CutoffSpatialFrequency = 4
        }

        /// <summary>
        /// Default constructor. Initializes all properties to its default values for the most commonly native or complex data type.
        /// </summary>
        public RunOptiStemSettings()
            :
            base("RunOptiStemSettings")
        {
            // Every OptiStem setting is optional, so each one starts as null and is flagged true.
            InitItem((int)Property.Method, DataType.String, null, true);
            // DwellTime is in seconds and starts unset.
            InitItem((int)Property.DwellTime, DataType.Double, null, true);
            // This uses a nullable int. The cutoffs apply only to the UniformSnap method.
            InitItem((int)Property.CutoffInPixels, DataType.Int32, null, true);
            // This uses a nullable double, so null means no frequency cutoff value was given.
            InitItem((int)Property.CutoffSpatialFrequency, DataType.Double, null, true);
        }

        /// <summary>
        /// Var-arg constructor. Initializes all properties to specified values. If the value is null for the property to provide then it assumes that this property has a default value.
        /// </summary>
        public RunOptiStemSettings(System.String method, System.Nullable<System.Double> dwellTime, System.Nullable<System.Int32> cutoffInPixels, System.Nullable<System.Double> cutoffSpatialFrequency)
            :
            base("RunOptiStemSettings")
        {
            InitItem((int)Property.Method, DataType.String, method, true);
            InitItem((int)Property.DwellTime, DataType.Double, dwellTime, true);
            InitItem((int)Property.CutoffInPixels, DataType.Int32, cutoffInPixels, true);
            InitItem((int)Property.CutoffSpatialFrequency, DataType.Double, cutoffSpatialFrequency, true);
        }

        /// <summary>
        /// Checks whether the property Method was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasMethod()
		{
           return HasItem((int)Property.Method);
        }
        
        /// <summary>
        /// Method - Metod used for adjusting the beam lateral position with time.
        /// </summary>
        public System.String Method
        {
            get
            {
                return (System.String)GetItem((int)Property.Method);
            }
            set
            {
                SetItem((int)Property.Method, value);
            }
        }

        /// <summary>
        /// Checks whether the property DwellTime was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasDwellTime()
		{
           return HasItem((int)Property.DwellTime);
        }
        
        /// <summary>
        /// DwellTime - In seconds. Lower value means that the instrument is configured for
        /// faster data rates and the precision control should act faster as well. Units
        /// are seconds. This information comes from for example EDS acquisition dwell
        /// time settings.
        /// </summary>
        public System.Nullable<System.Double> DwellTime
        {
            get
            {
                // A nullable cast is used, so an unset dwell time reads back as null.
                return (System.Nullable<System.Double>)GetItem((int)Property.DwellTime);
            }
            set
            {
                SetItem((int)Property.DwellTime, value);
            }
        }

        /// <summary>
        /// Checks whether the property CutoffInPixels was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasCutoffInPixels()
		{
           return HasItem((int)Property.CutoffInPixels);
        }
        
        /// <summary>
        /// CutoffInPixels - The time between end of the fly back and start of a next scan stem
        /// image is a fixed number of pixels at the beam start position, before reaching
        /// the scan eges. 
        /// </summary>
        public System.Nullable<System.Int32> CutoffInPixels
        {
            get
            {
                // A nullable cast is used, so an unset cutoff reads back as null.
                return (System.Nullable<System.Int32>)GetItem((int)Property.CutoffInPixels);
            }
            set
            {
                SetItem((int)Property.CutoffInPixels, value);
            }
        }

        /// <summary>
        /// Checks whether the property CutoffSpatialFrequency was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasCutoffSpatialFrequency()
		{
           return HasItem((int)Property.CutoffSpatialFrequency);
        }
        
        /// <summary>
        /// CutoffSpatialFrequency - Maximum frequency component in the beam position data
        /// fed to instrument
        /// </summary>
        public System.Nullable<System.Double> CutoffSpatialFrequency
        {
            get
            {
                // A nullable cast is used, so an unset cutoff reads back as null.
                return (System.Nullable<System.Double>)GetItem((int)Property.CutoffSpatialFrequency);
            }
            set
            {
                SetItem((int)Property.CutoffSpatialFrequency, value);
            }
        }
   }

	/// <summary>
	/// Defines results returned by RunOptiStem() method.
	/// 
	///   Quality - One of the ImageQuality enum values (string).
	/// </summary>
	public class RunOptiStemResults : StructureBase
	{
        private enum Property
        {
            Quality = 1
        }

        /// <summary>
        /// Default constructor. Initializes all properties to its default values for the most commonly native or complex data type.
        /// </summary>
        public RunOptiStemResults()
            :
            base("RunOptiStemResults")
        {
            // Quality is flagged false, like the required values of the other structures, and it
            // starts as null.
            InitItem((int)Property.Quality, DataType.String, null, false);
        }

        /// <summary>
        /// Var-arg constructor. Initializes all properties to specified values. If the value is null for the property to provide then it assumes that this property has a default value.
        /// </summary>
        public RunOptiStemResults(System.String quality)
            :
            base("RunOptiStemResults")
        {
            InitItem((int)Property.Quality, DataType.String, quality, false);
        }

        /// <summary>
        /// Checks whether the property Quality was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasQuality()
		{
           return HasItem((int)Property.Quality);
        }
        
        /// <summary>
        /// Quality - One of the ImageQuality enum values.
        /// </summary>
        public System.String Quality
        {
            get
            {
                // The value is a string rather than the ImageQuality enum, so any text can be
                // stored here.
                return (System.String)GetItem((int)Property.Quality);
            }
            set
            {
                SetItem((int)Property.Quality, value);
            }
        }
   }

	/// <summary>
	/// Settings for "ImageCorrector" method.
	/// 
	///   PhaseContrastTransferFunctionTargetGMaxInverse - Target inverse GMax of the phase contrast transfer function (float).
	///
	///   PhaseContrastTransferFunctionTargetPhaseSign - Target phase sign of the phase contrast transfer function (string).
	/// </summary>
	public class RunImageCorrectorSettings : StructureBase
	{
        private enum Property
        {
            PhaseContrastTransferFunctionTargetGMaxInverse = 1,
            PhaseContrastTransferFunctionTargetPhaseSign = 2
        }

        /// <summary>
        /// Default constructor. Initializes all properties to its default values for the most commonly native or complex data type.
        /// </summary>
        public RunImageCorrectorSettings()
            :
            base("RunImageCorrectorSettings")
        {
            // Both corrector targets are optional and start as null.
            InitItem((int)Property.PhaseContrastTransferFunctionTargetGMaxInverse, DataType.Double, null, true);
            InitItem((int)Property.PhaseContrastTransferFunctionTargetPhaseSign, DataType.String, null, true);
        }

        /// <summary>
        /// Var-arg constructor. Initializes all properties to specified values. If the value is null for the property to provide then it assumes that this property has a default value.
        /// </summary>
        public RunImageCorrectorSettings(System.Nullable<System.Double> phaseContrastTransferFunctionTargetGMaxInverse, System.String phaseContrastTransferFunctionTargetPhaseSign)
            :
            base("RunImageCorrectorSettings")
        {
            InitItem((int)Property.PhaseContrastTransferFunctionTargetGMaxInverse, DataType.Double, phaseContrastTransferFunctionTargetGMaxInverse, true);
            InitItem((int)Property.PhaseContrastTransferFunctionTargetPhaseSign, DataType.String, phaseContrastTransferFunctionTargetPhaseSign, true);
        }

        /// <summary>
        /// Checks whether the property PhaseContrastTransferFunctionTargetGMaxInverse was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasPhaseContrastTransferFunctionTargetGMaxInverse()
		{
           return HasItem((int)Property.PhaseContrastTransferFunctionTargetGMaxInverse);
        }
        
        /// <summary>
        /// PhaseContrastTransferFunctionTargetGMaxInverse - Target inverse GMax of the phase contrast transfer function.
        /// </summary>
        public System.Nullable<System.Double> PhaseContrastTransferFunctionTargetGMaxInverse
        {
            get
            {
                // A nullable cast is used, so an unset target reads back as null.
                return (System.Nullable<System.Double>)GetItem((int)Property.PhaseContrastTransferFunctionTargetGMaxInverse);
            }
            set
            {
                SetItem((int)Property.PhaseContrastTransferFunctionTargetGMaxInverse, value);
            }
        }

        /// <summary>
        /// Checks whether the property PhaseContrastTransferFunctionTargetPhaseSign was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasPhaseContrastTransferFunctionTargetPhaseSign()
		{
           return HasItem((int)Property.PhaseContrastTransferFunctionTargetPhaseSign);
        }
        
        /// <summary>
        /// PhaseContrastTransferFunctionTargetPhaseSign - Target phase sign of the phase contrast transfer function.
        /// </summary>
        public System.String PhaseContrastTransferFunctionTargetPhaseSign
        {
            get
            {
                return (System.String)GetItem((int)Property.PhaseContrastTransferFunctionTargetPhaseSign);
            }
            set
            {
                SetItem((int)Property.PhaseContrastTransferFunctionTargetPhaseSign, value);
            }
        }
   }

	/// <summary>
	/// Defines results returned by RunImageCorrector() method.
	/// 
	///   Quality - One of the ImageQuality enum values (string).
	/// </summary>
	public class RunImageCorrectorResults : StructureBase
	{
        private enum Property
        {
            Quality = 1
        }

        /// <summary>
        /// Default constructor. Initializes all properties to its default values for the most commonly native or complex data type.
        /// </summary>
        public RunImageCorrectorResults()
            :
            base("RunImageCorrectorResults")
        {
            // Quality is flagged false and starts as null, in the same way as in
            // RunOptiStemResults.
            InitItem((int)Property.Quality, DataType.String, null, false);
        }

        /// <summary>
        /// Var-arg constructor. Initializes all properties to specified values. If the value is null for the property to provide then it assumes that this property has a default value.
        /// </summary>
        public RunImageCorrectorResults(System.String quality)
            :
            base("RunImageCorrectorResults")
        {
            InitItem((int)Property.Quality, DataType.String, quality, false);
        }

        /// <summary>
        /// Checks whether the property Quality was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasQuality()
		{
           return HasItem((int)Property.Quality);
        }
        
        /// <summary>
        /// Quality - One of the ImageQuality enum values.
        /// </summary>
        public System.String Quality
        {
            get
            {
                return (System.String)GetItem((int)Property.Quality);
            }
            set
            {
                SetItem((int)Property.Quality, value);
            }
        }
   }

	/// <summary>
	/// Settings for "ProbeCorrector" method.
	/// 
	///   ProbeSemiApertureAngle - Probe Semi Aperture Angle in radians. When
	///        ChangeSemiApertureAngle is set to 'True' the correction will be done
	///        for the new angle (see below). When ProbeSemiApertureAngle is
	///        specified then ProbeCurrent parameter must be 'None', because probe current
	///        will recalculated from microscope depending on Semi Aperture Angle.
	///
	///   ProbeCurrent  - Probe Current in Amps. When specified the corrections will
	///        be done for this beam current. When ProbeCurrent is specified then
	///        ProbeSemiApertureAngle parameter must be 'None', because Semi Aperture
	///        Angle will recalculated from microscope depending on Probe Current.
	/// </summary>
	public class RunProbeCorrectorSettings : StructureBase
	{
        private enum Property
        {
            ProbeSemiApertureAngle = 1,
            ProbeCurrent = 2
        }

        /// <summary>
        /// Default constructor. Initializes all properties to its default values for the most commonly native or complex data type.
        /// </summary>
        public RunProbeCorrectorSettings()
            :
            base("RunProbeCorrectorSettings")
        {
            // These two values are documented as exclusive: at most one of the angle and the
            // current should be set, and the other should stay null. The structure itself does not
            // enforce this.
            InitItem((int)Property.ProbeSemiApertureAngle, DataType.Double, null, true);
            // The current is in amperes. It starts as null so that it does not conflict with a set
            // angle.
            InitItem((int)Property.ProbeCurrent, DataType.Double, null, true);
        }

        /// <summary>
        /// Var-arg constructor. Initializes all properties to specified values. If the value is null for the property to provide then it assumes that this property has a default value.
        /// </summary>
        public RunProbeCorrectorSettings(System.Nullable<System.Double> probeSemiApertureAngle, System.Nullable<System.Double> probeCurrent)
            :
            base("RunProbeCorrectorSettings")
        {
            InitItem((int)Property.ProbeSemiApertureAngle, DataType.Double, probeSemiApertureAngle, true);
            InitItem((int)Property.ProbeCurrent, DataType.Double, probeCurrent, true);
        }

        /// <summary>
        /// Checks whether the property ProbeSemiApertureAngle was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasProbeSemiApertureAngle()
		{
           return HasItem((int)Property.ProbeSemiApertureAngle);
        }
        
        /// <summary>
        /// ProbeSemiApertureAngle - Probe Semi Aperture Angle in radians. When
        /// ChangeSemiApertureAngle is set to 'True' the correction will be done
        /// for the new angle (see below). When ProbeSemiApertureAngle is
        /// specified then ProbeCurrent parameter must be 'None', because probe current
        /// will recalculated from microscope depending on Semi Aperture Angle.
        /// </summary>
        public System.Nullable<System.Double> ProbeSemiApertureAngle
        {
            get
            {
                return (System.Nullable<System.Double>)GetItem((int)Property.ProbeSemiApertureAngle);
            }
            set
            {
                // Setting the angle does not clear ProbeCurrent, so a caller must leave that value
                // null.
                SetItem((int)Property.ProbeSemiApertureAngle, value);
            }
        }

        /// <summary>
        /// Checks whether the property ProbeCurrent was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasProbeCurrent()
		{
           return HasItem((int)Property.ProbeCurrent);
        }
        
        /// <summary>
        /// ProbeCurrent  - Probe Current in Amps. When specified the corrections will
        /// be done for this beam current. When ProbeCurrent is specified then
        /// ProbeSemiApertureAngle parameter must be 'None', because Semi Aperture
        /// Angle will recalculated from microscope depending on Probe Current.
        /// </summary>
        public System.Nullable<System.Double> ProbeCurrent
        {
            get
            {
                return (System.Nullable<System.Double>)GetItem((int)Property.ProbeCurrent);
            }
            set
            {
                // Setting the current does not clear ProbeSemiApertureAngle, so a caller must
                // leave that value null.
                SetItem((int)Property.ProbeCurrent, value);
            }
        }
   }

	/// <summary>
	/// Defines results returned by RunProbeCorrector() method.
	/// 
	///   Quality - One of the ImageQuality enum values (string).
	///   ProbeOptimaumD50 - Probe optimum D50 in nanometers, (float).
	///   ProbeTotalD50    - Probe total D50 in nanometers, (float).
	/// </summary>
	public class RunProbeCorrectorResults : StructureBase
	{
        private enum Property
        {
            Quality = 1,
            ProbeOptimumD50 = 2,
            ProbeTotalD50 = 3
        }

        /// <summary>
        /// Default constructor. Initializes all properties to its default values for the most commonly native or complex data type.
        /// </summary>
        public RunProbeCorrectorResults()
            :
            base("RunProbeCorrectorResults")
        {
            // Quality is flagged false and starts as null.
            InitItem((int)Property.Quality, DataType.String, null, false);
            // The D50 values are seeded with 0d because their getters unbox to a non-nullable
            // double. They are in nanometers.
            InitItem((int)Property.ProbeOptimumD50, DataType.Double, 0d, false);
            // This is seeded with 0d for the same unboxing reason as ProbeOptimumD50.
            InitItem((int)Property.ProbeTotalD50, DataType.Double, 0d, false);
        }

        /// <summary>
        /// Var-arg constructor. Initializes all properties to specified values. If the value is null for the property to provide then it assumes that this property has a default value.
        /// </summary>
        public RunProbeCorrectorResults(System.String quality, System.Double probeOptimumD50, System.Double probeTotalD50)
            :
            base("RunProbeCorrectorResults")
        {
            InitItem((int)Property.Quality, DataType.String, quality, false);
            InitItem((int)Property.ProbeOptimumD50, DataType.Double, probeOptimumD50, false);
            InitItem((int)Property.ProbeTotalD50, DataType.Double, probeTotalD50, false);
        }

        /// <summary>
        /// Checks whether the property Quality was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasQuality()
		{
           return HasItem((int)Property.Quality);
        }
        
        /// <summary>
        /// Quality - One of the ImageQuality enum values.
        /// </summary>
        public System.String Quality
        {
            get
            {
                return (System.String)GetItem((int)Property.Quality);
            }
            set
            {
                SetItem((int)Property.Quality, value);
            }
        }

        /// <summary>
        /// Checks whether the property ProbeOptimumD50 was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasProbeOptimumD50()
		{
           return HasItem((int)Property.ProbeOptimumD50);
        }
        
        /// <summary>
        /// ProbeOptimumD50 - Probe optimum D50 in nanometers, (float).
        /// </summary>
        public System.Double ProbeOptimumD50
        {
            get
            {
                // This unboxes to double, so the entry must never be null.
                return (System.Double)GetItem((int)Property.ProbeOptimumD50);
            }
            set
            {
                SetItem((int)Property.ProbeOptimumD50, value);
            }
        }

        /// <summary>
        /// Checks whether the property ProbeTotalD50 was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasProbeTotalD50()
		{
           return HasItem((int)Property.ProbeTotalD50);
        }
        
        /// <summary>
        /// ProbeTotalD50 - Probe total D50 in nanometers, (float).
        /// </summary>
        public System.Double ProbeTotalD50
        {
            get
            {
                // This unboxes to double, so the entry must never be null.
                return (System.Double)GetItem((int)Property.ProbeTotalD50);
            }
            set
            {
                SetItem((int)Property.ProbeTotalD50, value);
            }
        }
   }

	/// <summary>
	/// Settings for "BeamCentering" method.
	/// 
	///   MaximumAllowedDistance - Maximum allowed distance value in meters (float). Acceptable
	///          values are in range [0.0        - use aperture mechanism size].
	///          This parameter defines the maximum allowed distance between the optic axis
	///          of the projection system and the center of the beam image. If this distance
	///          is too high then the beam will not be centered. If the distance is less or
	///          equal to maximum allowed distance then the quality of beam centering is
	///          'Optimum' otherwise the quality is 'Sufficient' or 'NotCentered'. Parameter
	///          'Message' associated with quality gives some more description of the result.
	///          When the value 0.0 is specified then the aperture mechanism size is used
	///          instead.
	///
	///   MaximumIterations - Maximum number of tries to find the beam (integer), (default is 5).
	///          Acceptable values are in range [1 .. 10].
	///
	///   BeamDiameterChangeAllowed - True or False (bool), (default is True). Allow
	///          or disallow changing of beam diameter.
	///
	///   StageMovementAllowed - True or False (bool), (default is True). Allow or
	///          disallow stage movement.
	///
	///   CheckOnlyMode - True or False (bool), (default is False). Check only mode
	///          means no movement or adjustment will be made, it is used to determine
	///          beam centering quality only.
	/// </summary>
	public class RunBeamCenteringSettings : StructureBase
	{
        private enum Property
        {
            /// <summary>
            /// Note that TargetPosition sits at key 2 here, between the distance and the iteration
            /// limit, so these keys do not follow the order of the class summary.
            /// </summary>
            MaximumAllowedDistance = 1,
            TargetPosition = 2,
            MaximumIterations = 3,
            BeamDiameterChangeAllowed = 4,
            StageMovementAllowed = 5,
            CheckOnlyMode = 6
        }

        /// <summary>
        /// Default constructor. Initializes all properties to its default values for the most commonly native or complex data type.
        /// </summary>
        public RunBeamCenteringSettings()
            :
            base("RunBeamCenteringSettings")
        {
            // A null or unset distance leaves the choice to the routine. An explicit 0.0 is
            // documented to mean the aperture mechanism size.
            InitItem((int)Property.MaximumAllowedDistance, DataType.Double, null, true);
            // TargetPosition is a nested "Point" structure in normalized coordinates, and it
            // starts as null.
            InitItem((int)Property.TargetPosition, new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), null, true);
            // The documented range is 1 to 10, with a default of 5. No bounds are checked here.
            InitItem((int)Property.MaximumIterations, DataType.Int32, null, true);
            // The three flags start as null, so the documented defaults (True, True, False) come
            // from the routine and not from this structure.
            InitItem((int)Property.BeamDiameterChangeAllowed, DataType.Bool, null, true);
            InitItem((int)Property.StageMovementAllowed, DataType.Bool, null, true);
            InitItem((int)Property.CheckOnlyMode, DataType.Bool, null, true);
        }

        /// <summary>
        /// Var-arg constructor. Initializes all properties to specified values. If the value is null for the property to provide then it assumes that this property has a default value.
        /// </summary>
        public RunBeamCenteringSettings(System.Nullable<System.Double> maximumAllowedDistance, Structures.Point targetPosition, System.Nullable<System.Int32> maximumIterations, System.Nullable<System.Boolean> beamDiameterChangeAllowed, System.Nullable<System.Boolean> stageMovementAllowed, System.Nullable<System.Boolean> checkOnlyMode)
            :
            base("RunBeamCenteringSettings")
        {
            InitItem((int)Property.MaximumAllowedDistance, DataType.Double, maximumAllowedDistance, true);
            InitItem((int)Property.TargetPosition, new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), targetPosition, true);
            InitItem((int)Property.MaximumIterations, DataType.Int32, maximumIterations, true);
            InitItem((int)Property.BeamDiameterChangeAllowed, DataType.Bool, beamDiameterChangeAllowed, true);
            InitItem((int)Property.StageMovementAllowed, DataType.Bool, stageMovementAllowed, true);
            InitItem((int)Property.CheckOnlyMode, DataType.Bool, checkOnlyMode, true);
        }

        /// <summary>
        /// Checks whether the property MaximumAllowedDistance was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasMaximumAllowedDistance()
		{
           return HasItem((int)Property.MaximumAllowedDistance);
        }
        
        /// <summary>
        /// MaximumAllowedDistance - Maximum allowed distance value in meters (float). Acceptable
        /// values are in range [0.0        - use aperture mechanism size].
        /// This parameter defines the maximum allowed distance between the optic axis
        /// of the projection system and the center of the beam image. If this distance
        /// is too high then the beam will not be centered. If the distance is less or
        /// equal to maximum allowed distance then the quality of beam centering is
        /// 'Optimum' otherwise the quality is 'Sufficient' or 'NotCentered'. Parameter
        /// 'Message' associated with quality gives some more description of the result.
        /// When the value 0.0 is specified then the aperture mechanism size is used
        /// instead.
        /// </summary>
        public System.Nullable<System.Double> MaximumAllowedDistance
        {
            get
            {
                // A nullable cast is used, so an unset distance reads back as null. A value of 0.0
                // is meaningful and is not the same as unset.
                return (System.Nullable<System.Double>)GetItem((int)Property.MaximumAllowedDistance);
            }
            set
            {
                SetItem((int)Property.MaximumAllowedDistance, value);
            }
        }

        /// <summary>
        /// Checks whether the property TargetPosition was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasTargetPosition()
		{
           return HasItem((int)Property.TargetPosition);
        }
        
        /// <summary>
        /// TargetPosition - Position of the beam after it has been centered, in normalized
        /// coordinates (OrderedPair), (default is None).
        /// </summary>
        public Structures.Point TargetPosition
        {
            get
            {
                return (Structures.Point)GetItem((int)Property.TargetPosition);
            }
            set
            {
                SetItem((int)Property.TargetPosition, value);
            }
        }

        /// <summary>
        /// Checks whether the property MaximumIterations was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasMaximumIterations()
		{
           return HasItem((int)Property.MaximumIterations);
        }
        
        /// <summary>
        /// MaximumIterations - Maximum number of tries to find the beam (integer), (default is 5).
        /// Acceptable values are in range [1 .. 10].
        /// </summary>
        public System.Nullable<System.Int32> MaximumIterations
        {
            get
            {
                // A nullable cast is used. Values outside 1 to 10 are stored without any check.
                return (System.Nullable<System.Int32>)GetItem((int)Property.MaximumIterations);
            }
            set
            {
                SetItem((int)Property.MaximumIterations, value);
            }
        }

        /// <summary>
        /// Checks whether the property BeamDiameterChangeAllowed was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasBeamDiameterChangeAllowed()
		{
           return HasItem((int)Property.BeamDiameterChangeAllowed);
        }
        
        /// <summary>
        /// BeamDiameterChangeAllowed - True or False (bool), (default is True). Allow or disallow
        /// changing of beam diameter.
        /// </summary>
        public System.Nullable<System.Boolean> BeamDiameterChangeAllowed
        {
            get
            {
                return (System.Nullable<System.Boolean>)GetItem((int)Property.BeamDiameterChangeAllowed);
            }
            set
            {
                SetItem((int)Property.BeamDiameterChangeAllowed, value);
            }
        }

        /// <summary>
        /// Checks whether the property StageMovementAllowed was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasStageMovementAllowed()
		{
           return HasItem((int)Property.StageMovementAllowed);
        }
        
        /// <summary>
        /// StageMovementAllowed - True or False (bool), (default is True). Allow or disallow
        /// stage movement.
        /// </summary>
        public System.Nullable<System.Boolean> StageMovementAllowed
        {
            get
            {
                return (System.Nullable<System.Boolean>)GetItem((int)Property.StageMovementAllowed);
            }
            set
            {
                SetItem((int)Property.StageMovementAllowed, value);
            }
        }

        /// <summary>
        /// Checks whether the property CheckOnlyMode was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasCheckOnlyMode()
		{
           return HasItem((int)Property.CheckOnlyMode);
        }
        
        /// <summary>
        /// CheckOnlyMode - True or False (bool), (default is False). Check only mode means
        /// no movement or adjustment will be made, it is used to determine beam centering
        /// quality only.
        /// </summary>
        public System.Nullable<System.Boolean> CheckOnlyMode
        {
            get
            {
                // A nullable cast is used, so an unset mode reads back as null, not as the
                // documented default of False.
                return (System.Nullable<System.Boolean>)GetItem((int)Property.CheckOnlyMode);
            }
            set
            {
                SetItem((int)Property.CheckOnlyMode, value);
            }
        }
   }

	/// <summary>
	/// Defines results returned by RunBeamCentering() and GetBeamCenteringQuality() methods.
	/// 
	///   Quality - One of the ImageQuality enum values (string).
	///   OffCenterDistance - Beam shift off center distance in meters (float).
	///   Message - See Message parameter (string).
	/// </summary>
	public class RunBeamCenteringResults : StructureBase
	{
        private enum Property
        {
            Quality = 1,
            OffCenterDistance = 2,
            Message = 3
        }

        /// <summary>
        /// Default constructor. Initializes all properties to its default values for the most commonly native or complex data type.
        /// </summary>
        public RunBeamCenteringResults()
            :
            base("RunBeamCenteringResults")
        {
            // Only Quality is flagged false, while the distance and the message are optional.
            InitItem((int)Property.Quality, DataType.String, null, false);
            // The distance is in meters. It starts as null and reads back as null until it is set.
            InitItem((int)Property.OffCenterDistance, DataType.Double, null, true);
            InitItem((int)Property.Message, DataType.String, null, true);
        }

        /// <summary>
        /// Var-arg constructor. Initializes all properties to specified values. If the value is null for the property to provide then it assumes that this property has a default value.
        /// </summary>
        public RunBeamCenteringResults(System.String quality, System.Nullable<System.Double> offCenterDistance, System.String message)
            :
            base("RunBeamCenteringResults")
        {
            InitItem((int)Property.Quality, DataType.String, quality, false);
            InitItem((int)Property.OffCenterDistance, DataType.Double, offCenterDistance, true);
            InitItem((int)Property.Message, DataType.String, message, true);
        }

        /// <summary>
        /// Checks whether the property Quality was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasQuality()
		{
           return HasItem((int)Property.Quality);
        }
        
        /// <summary>
        /// Quality - One of the ImageQuality enum values.
        /// </summary>
        public System.String Quality
        {
            get
            {
                return (System.String)GetItem((int)Property.Quality);
            }
            set
            {
                SetItem((int)Property.Quality, value);
            }
        }

        /// <summary>
        /// Checks whether the property OffCenterDistance was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasOffCenterDistance()
		{
           return HasItem((int)Property.OffCenterDistance);
        }
        
        /// <summary>
        /// OffCenterDistance - Beam shift off center distance in meters (float).
        /// </summary>
        public System.Nullable<System.Double> OffCenterDistance
        {
            get
            {
                // A nullable cast is used, so an unset distance reads back as null.
                return (System.Nullable<System.Double>)GetItem((int)Property.OffCenterDistance);
            }
            set
            {
                SetItem((int)Property.OffCenterDistance, value);
            }
        }

        /// <summary>
        /// Checks whether the property Message was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasMessage()
		{
           return HasItem((int)Property.Message);
        }
        
        /// <summary>
        /// Message - See Message parameter (string).
        /// </summary>
        public System.String Message
        {
            get
            {
                return (System.String)GetItem((int)Property.Message);
            }
            set
            {
                SetItem((int)Property.Message, value);
            }
        }
   }

	/// <summary>
	/// Settings for "ApertureCentering" method.
	/// 
	///   ApertureMechanismType - Aperture mechanism type. Must be one of the following values:
	///          "RefractionAperture", "HighContrastAperture", "VariableAperture", "CrossSlitAperture".
	///          You need to specify this parameter even if the microscope has only one of them.
	///
	///   MaximumAllowedDistance - Maximum allowed distance value in meters (float).
	///          Acceptable values are in range [0.0        - use aperture mechanism size].
	///          This parameter defines the maximum allowed distance between the optic
	///          axis of the projection system and the center of the aperture image.
	///          If this distance is too high then the aperture will not be centered.
	///          If the distance is less or equal to maximum allowed distance then the
	///          quality of aperture centering is 'Optimum' otherwise the quality is
	///          'Sufficient' or 'NotCentered'. Parameter 'Message' associated with
	///          quality gives some more description of the result.When the value 0.0
	///          is specified then the aperture mechanism size is used instead.
	///
	///   ApertureNames - List of aperture names. You can specify a set of aperture
	///          size names for which the centering needs to be done (e.g. with
	///          high contrast aperture it could be 'VIP_blue', 'VIP_orange' or 'VIP_green').
	///          You can leave this value None.
	///
	///   MaximumIterations - Maximum number of tries to find the aperture (integer),
	///          (default is 5). Acceptable values are in range [1 .. 10].
	///
	///   BeamDiameterChangeAllowed - True or False (bool), (default is True). Allow
	///          or disallow changing of beam diameter.
	///
	///   StageMovementAllowed - True or False (bool), (default is True). Allow
	///          or disallow stage movement.
	///
	///   CheckOnlyMode - True or False (bool), (default is False). Check only mode
	///          means no movement or adjustment will be made, it is used to determine
	///          beam centering quality only.
	/// </summary>
	public class RunApertureCenteringSettings : StructureBase
	{
        private enum Property
        {
            /// <summary>
            /// The aperture mechanism type comes first and is the only value flagged false. It must
            /// be given even when the instrument has only one mechanism.
            /// </summary>
            ApertureMechanismType = 1,
            MaximumAllowedDistance = 2,
            ApertureNames = 3,
            MaximumIterations = 4,
            BeamDiameterChangeAllowed = 5,
            StageMovementAllowed = 6,
            CheckOnlyMode = 7
        }

        /// <summary>
        /// Default constructor. Initializes all properties to its default values for the most commonly native or complex data type.
        /// </summary>
        public RunApertureCenteringSettings()
            :
            base("RunApertureCenteringSettings")
        {
            // This starts as null, and it is documented to be one of four fixed names, which this
            // structure does not check.
            InitItem((int)Property.ApertureMechanismType, DataType.String, null, false);
            // A null distance means unset, while 0.0 is documented to mean the aperture mechanism
            // size.
            InitItem((int)Property.MaximumAllowedDistance, DataType.Double, null, true);
            // The names are a list of strings. Null is allowed and leaves the choice of apertures
            // open.
            InitItem((int)Property.ApertureNames, new DataTypeDefinition(DataType.ListPrimaryId, DataType.String), null, true);
            // The documented range is 1 to 10, with a default of 5. No bounds are checked here.
            InitItem((int)Property.MaximumIterations, DataType.Int32, null, true);
            InitItem((int)Property.BeamDiameterChangeAllowed, DataType.Bool, null, true);
            InitItem((int)Property.StageMovementAllowed, DataType.Bool, null, true);
            InitItem((int)Property.CheckOnlyMode, DataType.Bool, null, true);
        }

        /// <summary>
        /// Var-arg constructor. Initializes all properties to specified values. If the value is null for the property to provide then it assumes that this property has a default value.
        /// </summary>
        public RunApertureCenteringSettings(System.String apertureMechanismType, System.Nullable<System.Double> maximumAllowedDistance, System.Collections.Generic.List<System.String> apertureNames, System.Nullable<System.Int32> maximumIterations, System.Nullable<System.Boolean> beamDiameterChangeAllowed, System.Nullable<System.Boolean> stageMovementAllowed, System.Nullable<System.Boolean> checkOnlyMode)
            :
            base("RunApertureCenteringSettings")
        {
            InitItem((int)Property.ApertureMechanismType, DataType.String, apertureMechanismType, false);
            InitItem((int)Property.MaximumAllowedDistance, DataType.Double, maximumAllowedDistance, true);
            // The list is wrapped only when it is non-null, so a null argument reads back as null.
            InitItem((int)Property.ApertureNames, new DataTypeDefinition(DataType.ListPrimaryId, DataType.String), apertureNames!=null? new ListStringWrapper(apertureNames): null, true);
            InitItem((int)Property.MaximumIterations, DataType.Int32, maximumIterations, true);
            InitItem((int)Property.BeamDiameterChangeAllowed, DataType.Bool, beamDiameterChangeAllowed, true);
            InitItem((int)Property.StageMovementAllowed, DataType.Bool, stageMovementAllowed, true);
            InitItem((int)Property.CheckOnlyMode, DataType.Bool, checkOnlyMode, true);
        }

        /// <summary>
        /// Checks whether the property ApertureMechanismType was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasApertureMechanismType()
		{
           return HasItem((int)Property.ApertureMechanismType);
        }
        
        /// <summary>
        /// ApertureMechanismType - Aperture mechanism type. Must be one of the following
        /// values: "RefractionAperture", "HighContrastAperture", "VariableAperture",
        /// "CrossSlitAperture". You need to specify this parameter even if the microscope
        /// has only one of them.
        /// </summary>
        public System.String ApertureMechanismType
        {
            get
            {
                return (System.String)GetItem((int)Property.ApertureMechanismType);
            }
            set
            {
                SetItem((int)Property.ApertureMechanismType, value);
            }
        }

        /// <summary>
        /// Checks whether the property MaximumAllowedDistance was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasMaximumAllowedDistance()
		{
           return HasItem((int)Property.MaximumAllowedDistance);
        }
        
        /// <summary>
        /// MaximumAllowedDistance - Maximum allowed distance value in meters (float).
        /// Acceptable values are in range [0.0        - use aperture mechanism size].
        /// This parameter defines the maximum allowed distance between the optic
        /// axis of the projection system and the center of the aperture image.
        /// If this distance is too high then the aperture will not be centered.
        /// If the distance is less or equal to maximum allowed distance then the
        /// quality of aperture centering is 'Optimum' otherwise the quality is
        /// 'Sufficient' or 'NotCentered'. Parameter 'Message' associated with
        /// quality gives some more description of the result.When the value 0.0
        /// is specified then the aperture mechanism size is used instead.
        /// </summary>
        public System.Nullable<System.Double> MaximumAllowedDistance
        {
            get
            {
                return (System.Nullable<System.Double>)GetItem((int)Property.MaximumAllowedDistance);
            }
            set
            {
                SetItem((int)Property.MaximumAllowedDistance, value);
            }
        }

        /// <summary>
        /// Checks whether the property ApertureNames was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasApertureNames()
		{
           return HasItem((int)Property.ApertureNames);
        }
        
        /// <summary>
        /// ApertureNames - List of aperture names. You can specify a set of aperture
        /// size names for which the centering needs to be done (e.g. with
        /// high contrast aperture it could be 'VIP_blue', 'VIP_orange' or 'VIP_green').
        /// You can leave this value None.
        /// </summary>
        public System.Collections.Generic.List<System.String> ApertureNames
        {
            get
            {
                // The stored value must be a ListStringWrapper or this cast throws.
                ListStringWrapper wrapper = (ListStringWrapper)GetItem((int)Property.ApertureNames);
                // A null wrapper gives a null list. Otherwise the wrapper's items are cast to
                // List<string>.
                return wrapper == null? null: (System.Collections.Generic.List<System.String>)wrapper.GetItems();
            }
            set
            {
                // Unlike the constructor, the setter wraps the value without a null check.
                var wrapper = new ListStringWrapper(value);
                SetItem((int)Property.ApertureNames, wrapper);
            }
        }

        /// <summary>
        /// Checks whether the property MaximumIterations was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasMaximumIterations()
		{
           return HasItem((int)Property.MaximumIterations);
        }
        
        /// <summary>
        /// MaximumIterations - Maximum number of tries to find the aperture (integer),
        /// (default is 5). Acceptable values are in range [1 .. 10].
        /// </summary>
        public System.Nullable<System.Int32> MaximumIterations
        {
            get
            {
                // A nullable cast is used. Values outside 1 to 10 are stored without any check.
                return (System.Nullable<System.Int32>)GetItem((int)Property.MaximumIterations);
            }
            set
            {
                SetItem((int)Property.MaximumIterations, value);
            }
        }

        /// <summary>
        /// Checks whether the property BeamDiameterChangeAllowed was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasBeamDiameterChangeAllowed()
		{
           return HasItem((int)Property.BeamDiameterChangeAllowed);
        }
        
        /// <summary>
        /// BeamDiameterChangeAllowed - True or False (bool), (default is True). Allow
        /// or disallow changing of beam diameter.
        /// </summary>
        public System.Nullable<System.Boolean> BeamDiameterChangeAllowed
        {
            get
            {
                return (System.Nullable<System.Boolean>)GetItem((int)Property.BeamDiameterChangeAllowed);
            }
            set
            {
                SetItem((int)Property.BeamDiameterChangeAllowed, value);
            }
        }

        /// <summary>
        /// Checks whether the property StageMovementAllowed was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasStageMovementAllowed()
		{
           return HasItem((int)Property.StageMovementAllowed);
        }
        
        /// <summary>
        /// StageMovementAllowed - True or False (bool), (default is True). Allow
        /// or disallow stage movement.
        /// </summary>
        public System.Nullable<System.Boolean> StageMovementAllowed
        {
            get
            {
                return (System.Nullable<System.Boolean>)GetItem((int)Property.StageMovementAllowed);
            }
            set
            {
                SetItem((int)Property.StageMovementAllowed, value);
            }
        }

        /// <summary>
        /// Checks whether the property CheckOnlyMode was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasCheckOnlyMode()
		{
           return HasItem((int)Property.CheckOnlyMode);
        }
        
        /// <summary>
        /// CheckOnlyMode - True or False (bool), (default is False). Check only mode
        /// means no movement or adjustment will be made, it is used to determine
        /// beam centering quality only.
        /// </summary>
        public System.Nullable<System.Boolean> CheckOnlyMode
        {
            get
            {
                // A nullable cast is used, so an unset mode reads back as null.
                return (System.Nullable<System.Boolean>)GetItem((int)Property.CheckOnlyMode);
            }
            set
            {
                SetItem((int)Property.CheckOnlyMode, value);
            }
        }
   }

	/// <summary>
	/// Defines results returned by RunApertureCentering() and GetApertureCenteringQuality() methods.
	/// 
	///   Quality - One of the ImageQuality enum values (string).
	///   OffCenterDistances - List of CenteringResult structures. Refer to structure
	///                        CenteringResult more details.
	///   Message - See Message parameter (string).
	/// </summary>
	public class RunApertureCenteringResults : StructureBase
	{
        private enum Property
        {
            Quality = 1,
            OffCenterDistances = 2,
            Message = 3
        }

        /// <summary>
        /// Default constructor. Initializes all properties to its default values for the most commonly native or complex data type.
        /// </summary>
        public RunApertureCenteringResults()
            :
            base("RunApertureCenteringResults")
        {
            InitItem((int)Property.Quality, DataType.String, null, false);
            // OffCenterDistances is a list of "CenteringResult" structures. It is flagged false
            // like Quality, and it starts as null.
            InitItem((int)Property.OffCenterDistances, new DataTypeDefinition(DataType.ListPrimaryId, new DataTypeDefinition(DataType.StructurePrimaryId, "CenteringResult")), null, false);
            InitItem((int)Property.Message, DataType.String, null, true);
        }

        /// <summary>
        /// Var-arg constructor. Initializes all properties to specified values. If the value is null for the property to provide then it assumes that this property has a default value.
        /// </summary>
        public RunApertureCenteringResults(System.String quality, System.Collections.Generic.List<Structures.CenteringResult> offCenterDistances, System.String message)
            :
            base("RunApertureCenteringResults")
        {
            InitItem((int)Property.Quality, DataType.String, quality, false);
            // The list is wrapped only when it is non-null, so a null argument stays null.
            InitItem((int)Property.OffCenterDistances, new DataTypeDefinition(DataType.ListPrimaryId, new DataTypeDefinition(DataType.StructurePrimaryId, "CenteringResult")), offCenterDistances!=null? new ListCenteringResultWrapper(offCenterDistances): null, false);
            InitItem((int)Property.Message, DataType.String, message, true);
        }

        /// <summary>
        /// Checks whether the property Quality was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasQuality()
		{
           return HasItem((int)Property.Quality);
        }
        
        /// <summary>
        /// Quality - One of the ImageQuality enum values.
        /// </summary>
        public System.String Quality
        {
            get
            {
                return (System.String)GetItem((int)Property.Quality);
            }
            set
            {
    	       SetItem((int)Property.Quality, value);
            }
        }

        /// <summary>
        /// Checks whether the property OffCenterDistances was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasOffCenterDistances()
		{
           return HasItem((int)Property.OffCenterDistances);
        }
        
        /// <summary>
        /// OffCenterDistances - List of CenteringResult structures. Refer to structure
        /// CenteringResult more details.
        /// </summary>
        public System.Collections.Generic.List<Structures.CenteringResult> OffCenterDistances
        {
            get
            {
                // The stored value must be a ListCenteringResultWrapper or this cast throws.
                ListCenteringResultWrapper wrapper = (ListCenteringResultWrapper)GetItem((int)Property.OffCenterDistances);
                // A null wrapper maps to a null list, and the items are otherwise cast to
                // List<CenteringResult>.
                return wrapper == null? null: (System.Collections.Generic.List<Structures.CenteringResult>)wrapper.GetItems();
            }
            set
            {
    		// Unlike the constructor, the setter wraps the value without a null check.
    		var wrapper = new ListCenteringResultWrapper(value);
                SetItem((int)Property.OffCenterDistances, wrapper);
            }
        }

        /// <summary>
        /// Checks whether the property Message was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasMessage()
		{
           return HasItem((int)Property.Message);
        }
        
        /// <summary>
        /// Message - See Message parameter (string).
        /// </summary>
        public System.String Message
        {
            get
            {
                return (System.String)GetItem((int)Property.Message);
            }
            set
            {
                SetItem((int)Property.Message, value);
            }
        }
   }

	/// <summary>
	/// Defines name of aperture and offset distance from optic axis.
	/// 
	///   Name - Name of the aperture for which the off center distance is (string).
	///   OffCenterDistance - Off center distance from the system optic axis in meters (float).
	/// </summary>
	public class CenteringResult : StructureBase
	{
        private enum Property
        {
            Name = 1,
            OffCenterDistance = 2
        }

        /// <summary>
        /// Default constructor. Initializes all properties to its default values for the most commonly native or complex data type.
        /// </summary>
        public CenteringResult()
            :
            base("CenteringResult")
        {
            // Both values are flagged false. The name starts as null and the distance starts as
            // 0d.
            InitItem((int)Property.Name, DataType.String, null, false);
            // This is seeded with 0d because the getter unboxes to a non-nullable double. The
            // distance is in meters.
            InitItem((int)Property.OffCenterDistance, DataType.Double, 0d, false);
        }

        /// <summary>
        /// Var-arg constructor. Initializes all properties to specified values. If the value is null for the property to provide then it assumes that this property has a default value.
        /// </summary>
        public CenteringResult(System.String name, System.Double offCenterDistance)
            :
            base("CenteringResult")
        {
            InitItem((int)Property.Name, DataType.String, name, false);
            InitItem((int)Property.OffCenterDistance, DataType.Double, offCenterDistance, false);
        }

        /// <summary>
        /// Checks whether the property Name was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasName()
		{
           return HasItem((int)Property.Name);
        }
        
        /// <summary>
        /// Name - Name of the aperture for which the off center distance is.
        /// </summary>
        public System.String Name
        {
            get
            {
                return (System.String)GetItem((int)Property.Name);
            }
            set
            {
                SetItem((int)Property.Name, value);
            }
        }

        /// <summary>
        /// Checks whether the property OffCenterDistance was set to a set of values or it is used with its default value. 
        /// </summary>
		public bool HasOffCenterDistance()
		{
           return HasItem((int)Property.OffCenterDistance);
        }
        
        /// <summary>
        /// OffCenterDistance - Off center distance from the system optic axis in meters (float).
        /// </summary>
        public System.Double OffCenterDistance
        {
            get
            {
                // This unboxes to double, so the entry must never be null and must hold a boxed
                // double.
                return (System.Double)GetItem((int)Property.OffCenterDistance);
            }
            set
            {
                SetItem((int)Property.OffCenterDistance, value);
            }
        }
   }
}
