/*
 * Defines record types on top of StructureBase in which every field is a numbered slot, not a C#
 * field. Each constructor calls InitItem once per slot with a slot number, a DataType or
 * DataTypeDefinition, a starting value and a boolean flag. Every HasX method forwards to HasItem
 * with the same number. Every property casts the result of GetItem to its C# type, and settable
 * properties pass the value to SetItem. The slot numbers, data types and casts must agree between
 * the two constructors and the accessors of a class. Some types nest others by naming a structure
 * in a DataTypeDefinition, such as ImageMatch holding a Point.
 */
namespace BrimeTor.Libraries.TemMicroscope._StructuresShell
{
    using System;
    using BrimeTor.Common.CSharp;
    using BrimeTor.Serialization.CSharp;
    using BrimeTor.Libraries.TemMicroscope.Structures;

    /// <summary>
    /// Six read-only slots: three doubles in slots 1 to 3 and three strings in slots 4 to 6. The
    /// class has no setters, so through this type the values can only be supplied by the
    /// constructors.
    /// </summary>
    public class MagnificationData : StructureBase
    {
        /// <summary>
        /// The parameterless constructor stores 0.0d, not null, in slots 1 to 3. This lets Nominal,
        /// Calibrated and Rotation unbox to 0.0 on a default instance instead of throwing. The
        /// three strings start as null.
        /// </summary>
        public MagnificationData() : 
                base("MagnificationData")
        {
            this.InitItem(1, DataType.Double,  0.0d, false);
            this.InitItem(2, DataType.Double,  0.0d, false);
            this.InitItem(3, DataType.Double,  0.0d, false);
            this.InitItem(4, DataType.String,  null, false);
            // Slot 5 is the only slot in this class whose flag is true. It is passed the same way
            // in both constructors, and the flag values should stay matched if either constructor
            // changes.
            this.InitItem(5, DataType.String,  null, true);
            this.InitItem(6, DataType.String,  null, false);
        }
    
        /// <summary>
        /// Takes the same slot numbers, types and flags as the parameterless constructor, in
        /// parameter order. Editing one constructor without the other would give default-built and
        /// value-built instances different slot definitions.
        /// </summary>
        public MagnificationData(double nominal, double calibrated, double rotation, string label, string magnificationSubMode, string objectiveLensMode) : 
                base("MagnificationData")
        {
            this.InitItem(1, DataType.Double, nominal, false);
            this.InitItem(2, DataType.Double, calibrated, false);
            this.InitItem(3, DataType.Double, rotation, false);
            this.InitItem(4, DataType.String, label, false);
            this.InitItem(5, DataType.String, magnificationSubMode, true);
            this.InitItem(6, DataType.String, objectiveLensMode, false);
        }

        /// <summary>
        /// Forwards to HasItem with slot 1. Callers can test this before reading Nominal, whose
        /// getter casts the stored value directly.
        /// </summary>
        public bool HasNominal()
        {
            return this.HasItem(1);
        }

        public double Nominal
        {
            get
            {
                // An unboxing cast to double: the stored object must be a boxed double. A null
                // reference throws NullReferenceException, and a boxed value of another numeric
                // type, such as a boxed int, throws InvalidCastException even when the number
                // would fit.
                return (double)this.GetItem(1);
            }
        }

        public bool HasCalibrated()
        {
            return this.HasItem(2);
        }

        public double Calibrated
        {
            get
            {
                return (double)this.GetItem(2);
            }
        }

        public bool HasRotation()
        {
            return this.HasItem(3);
        }

        public double Rotation
        {
            get
            {
                return (double)this.GetItem(3);
            }
        }

        public bool HasLabel()
        {
            return this.HasItem(4);
        }

        public string Label
        {
            get
            {
                // A reference cast, so a null string in slot 4 comes back as null without an
                // exception. A stored object that is not a string throws InvalidCastException.
                return (string)this.GetItem(4);
            }
        }

        public bool HasMagnificationSubMode()
        {
            return this.HasItem(5);
        }

        public string MagnificationSubMode
        {
            get
            {
                // May return null. The parameterless constructor stores null here, as in slots 4
                // and 6.
                return (string)this.GetItem(5);
            }
        }

        public bool HasObjectiveLensMode()
        {
            return this.HasItem(6);
        }

        public string ObjectiveLensMode
        {
            get
            {
                return (string)this.GetItem(6);
            }
        }
    }  // Class MagnificationData

    /// <summary>
    /// A pair of optional bounds. Both slots are double? and flagged true, and unlike
    /// MagnificationData both have setters, so either bound can be cleared or changed after
    /// construction.
    /// </summary>
    public class Limits : StructureBase
    {
        public Limits() : 
                base("Limits")
        {
            // Both bounds start as null, so Min and Max return null on a default instance instead
            // of throwing as the non-nullable getters would.
            this.InitItem(1, DataType.Double,  null, true);
            this.InitItem(2, DataType.Double,  null, true);
        }
    
        public Limits(double? min, double? max) : 
                base("Limits")
        {
            this.InitItem(1, DataType.Double, min, true);
            this.InitItem(2, DataType.Double, max, true);
        }

        public bool HasMin()
        {
            return this.HasItem(1);
        }

        public double? Min
        {
            get
            {
                // Casting to double? accepts either null or a boxed double. A boxed int or float
                // in this slot would still throw InvalidCastException.
                return (double?)this.GetItem(1);
            }
            set
            {
                // The setter's double? argument is boxed on the way into SetItem: a double? with
                // no value boxes to a null reference, and one with a value boxes to a plain boxed
                // double. This keeps both cases readable by the getter's cast.
                this.SetItem(1, value);
            }
        }

        public bool HasMax()
        {
            return this.HasItem(2);
        }

        public double? Max
        {
            get
            {
                return (double?)this.GetItem(2);
            }
            set
            {
                this.SetItem(2, value);
            }
        }
    }  // Class Limits

    /// <summary>
    /// Nullable X and Y coordinates with setters, laid out like Limits. Inside this namespace the
    /// simple name Point refers to this class. ImageMatch and RunBeamTiltAutoFocusResults instead
    /// name the Point type in the Structures namespace in full.
    /// </summary>
    public class Point : StructureBase
    {
        public Point() : 
                base("Point")
        {
            // Both coordinates default to null, so a default Point carries no position until X or
            // Y is assigned.
            this.InitItem(1, DataType.Double,  null, true);
            this.InitItem(2, DataType.Double,  null, true);
        }
    
        public Point(double? x, double? y) : 
                base("Point")
        {
            this.InitItem(1, DataType.Double, x, true);
            this.InitItem(2, DataType.Double, y, true);
        }

        public bool HasX()
        {
            return this.HasItem(1);
        }

        public double? X
        {
            get
            {
                return (double?)this.GetItem(1);
            }
            set
            {
                this.SetItem(1, value);
            }
        }

        public bool HasY()
        {
            return this.HasItem(2);
        }

        public double? Y
        {
            get
            {
                return (double?)this.GetItem(2);
            }
            set
            {
                this.SetItem(2, value);
            }
        }
    }  // Class Point

    /// <summary>
    /// Two string slots flagged false and one double? diameter flagged true. All three slots have
    /// setters, so an Aperture can be filled in after default construction.
    /// </summary>
    public class Aperture : StructureBase
    {
        public Aperture() : 
                base("Aperture")
        {
            this.InitItem(1, DataType.String,  null, false);
            this.InitItem(2, DataType.String,  null, false);
            // The diameter starts as null in the default constructor, and Diameter then returns
            // null rather than 0.
            this.InitItem(3, DataType.Double,  null, true);
        }
    
        public Aperture(string name, string type, double? diameter) : 
                base("Aperture")
        {
            this.InitItem(1, DataType.String, name, false);
            this.InitItem(2, DataType.String, type, false);
            this.InitItem(3, DataType.Double, diameter, true);
        }

        public bool HasName()
        {
            return this.HasItem(1);
        }

        public string Name
        {
            get
            {
                return (string)this.GetItem(1);
            }
            set
            {
                this.SetItem(1, value);
            }
        }

        public bool HasType()
        {
            return this.HasItem(2);
        }

        public string Type
        {
            get
            {
                return (string)this.GetItem(2);
            }
            set
            {
                this.SetItem(2, value);
            }
        }

        public bool HasDiameter()
        {
            return this.HasItem(3);
        }

        public double? Diameter
        {
            get
            {
                return (double?)this.GetItem(3);
            }
            set
            {
                this.SetItem(3, value);
            }
        }
    }  // Class Aperture

    /// <summary>
    /// A unit name with an optional integer power. Both slots are flagged true, including the
    /// string name, which differs from the string name slot of Aperture.
    /// </summary>
    public class Unit : StructureBase
    {
        public Unit() : 
                base("Unit")
        {
            this.InitItem(1, DataType.String,  null, true);
            // DataType.Int32 pairs with the int? property. A default instance holds null, and
            // PrefixPower returns null.
            this.InitItem(2, DataType.Int32,  null, true);
        }
    
        public Unit(string name, int? prefixPower) : 
                base("Unit")
        {
            this.InitItem(1, DataType.String, name, true);
            this.InitItem(2, DataType.Int32, prefixPower, true);
        }

        public bool HasName()
        {
            return this.HasItem(1);
        }

        public string Name
        {
            get
            {
                return (string)this.GetItem(1);
            }
            set
            {
                this.SetItem(1, value);
            }
        }

        public bool HasPrefixPower()
        {
            return this.HasItem(2);
        }

        public int? PrefixPower
        {
            get
            {
                // Casting to int? accepts null or a boxed int only. A boxed long or short stored
                // through some other path would throw InvalidCastException, so SetItem should be
                // given int values.
                return (int?)this.GetItem(2);
            }
            set
            {
                this.SetItem(2, value);
            }
        }
    }  // Class Unit

    /// <summary>
    /// Two string slots, both flagged true. The value is kept as text next to a type string, and
    /// nothing in this class parses or checks one against the other.
    /// </summary>
    public class ValueAndType : StructureBase
    {
        public ValueAndType() : 
                base("ValueAndType")
        {
            this.InitItem(1, DataType.String,  null, true);
            this.InitItem(2, DataType.String,  null, true);
        }
    
        /// <summary>
        /// Here value is an ordinary constructor parameter that fills slot 1. In the Value setter
        /// below, value is instead the implicit setter argument.
        /// </summary>
        public ValueAndType(string value, string type) : 
                base("ValueAndType")
        {
            this.InitItem(1, DataType.String, value, true);
            this.InitItem(2, DataType.String, type, true);
        }

        public bool HasValue()
        {
            return this.HasItem(1);
        }

        public string Value
        {
            get
            {
                return (string)this.GetItem(1);
            }
            set
            {
                // The implicit setter argument is what goes into slot 1. Assigning null stores
                // null, and HasValue is still asked through HasItem, not by testing the string.
                this.SetItem(1, value);
            }
        }

        public bool HasType()
        {
            return this.HasItem(2);
        }

        public string Type
        {
            get
            {
                return (string)this.GetItem(2);
            }
            set
            {
                this.SetItem(2, value);
            }
        }
    }  // Class ValueAndType

    /// <summary>
    /// A nested Point as the match centre plus an optional score. The centre slot is declared with
    /// DataTypeDefinition and StructurePrimaryId rather than a plain DataType, because it holds
    /// another structure rather than a primitive value.
    /// </summary>
    public class ImageMatch : StructureBase
    {
        public ImageMatch() : 
                base("ImageMatch")
        {
            // The string "Point" names the nested structure type. The Point class in this
            // namespace passes the same string to its base constructor, and this argument would
            // need to change if that base name did.
            this.InitItem(1, new DataTypeDefinition(DataType.StructurePrimaryId, "Point"),  null, false);
            this.InitItem(2, DataType.Double,  null, true);
        }
    
        /// <summary>
        /// Point is written in full because a type declared in this namespace takes precedence over
        /// one brought in by a using directive. Plain Point here would bind to the local Point
        /// class rather than the one in the Structures namespace.
        /// </summary>
        public ImageMatch(BrimeTor.Libraries.TemMicroscope.Structures.Point center, double? score) : 
                base("ImageMatch")
        {
            this.InitItem(1, new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), center, false);
            this.InitItem(2, DataType.Double, score, true);
        }

        public bool HasCenter()
        {
            return this.HasItem(1);
        }

        public BrimeTor.Libraries.TemMicroscope.Structures.Point Center
        {
            get
            {
                // A reference cast to the Structures Point type. A null slot returns null, and an
                // instance of the local Point class, which is a separate type, would throw
                // InvalidCastException.
                return (BrimeTor.Libraries.TemMicroscope.Structures.Point)this.GetItem(1);
            }
            set
            {
                this.SetItem(1, value);
            }
        }

        public bool HasScore()
        {
            return this.HasItem(2);
        }

        public double? Score
        {
            get
            {
                return (double?)this.GetItem(2);
            }
            set
            {
                this.SetItem(2, value);
            }
        }
    }  // Class ImageMatch

    /// <summary>
    /// Holds one string slot, numbered 19, with no other slots defined. Its only members are
    /// protected, so only derived classes can test, read or replace the raw XML.
    /// </summary>
    public class AdornedImageMetadata : StructureBase
    {
        public AdornedImageMetadata() : 
                base("AdornedImageMetadata")
        {
            // Slot 19 is the only slot this type defines, so HasItem, GetItem and SetItem calls
            // for this class use 19, not 1.
            this.InitItem(19, DataType.String,  null, false);
        }
    
        public AdornedImageMetadata(string rawMetadataAsXml) : 
                base("AdornedImageMetadata")
        {
            this.InitItem(19, DataType.String, rawMetadataAsXml, false);
        }

        protected bool HasRawMetadataAsXml()
        {
            return this.HasItem(19);
        }

        protected string RawMetadataAsXml
        {
            get
            {
                return (string)this.GetItem(19);
            }
            set
            {
                this.SetItem(19, value);
            }
        }
    }  // Class AdornedImageMetadata

    /// <summary>
    /// Image record with five fixed slots (byte data, width, height, encoding, bit depth) and one
    /// optional settable metadata structure. RawData and RawEncoding are protected, while Width,
    /// Height and BitDepth are public and read-only.
    /// </summary>
    public class AdornedImage : StructureBase
    {
        public AdornedImage() : 
                base("AdornedImage")
        {
            this.InitItem(1, DataType.ByteArray,  null, false);
            // The four Int32 slots start at boxed 0, so Width, Height and BitDepth unbox to 0 on a
            // default instance. The byte array starts as null.
            this.InitItem(2, DataType.Int32,  0, false);
            this.InitItem(3, DataType.Int32,  0, false);
            this.InitItem(4, DataType.Int32,  0, false);
            this.InitItem(5, DataType.Int32,  0, false);
            // The nested metadata is named by the string "AdornedImageMetadata" and flagged true.
            // It is the only slot in this class that has a setter.
            this.InitItem(6, new DataTypeDefinition(DataType.StructurePrimaryId, "AdornedImageMetadata"),  null, true);
        }
    
        /// <summary>
        /// The metadata parameter uses the AdornedImageMetadata type from the Structures namespace.
        /// The same-named class in this namespace is a different type and would not match this
        /// parameter.
        /// </summary>
        public AdornedImage(byte[] rawData, int width, int height, int rawEncoding, int bitDepth, BrimeTor.Libraries.TemMicroscope.Structures.AdornedImageMetadata metadata) : 
                base("AdornedImage")
        {
            this.InitItem(1, DataType.ByteArray, rawData, false);
            this.InitItem(2, DataType.Int32, width, false);
            this.InitItem(3, DataType.Int32, height, false);
            this.InitItem(4, DataType.Int32, rawEncoding, false);
            this.InitItem(5, DataType.Int32, bitDepth, false);
            this.InitItem(6, new DataTypeDefinition(DataType.StructurePrimaryId, "AdornedImageMetadata"), metadata, true);
        }

        protected bool HasRawData()
        {
            return this.HasItem(1);
        }

        protected byte[] RawData
        {
            get
            {
                // A reference cast to byte[]. It returns null when slot 1 holds null, which is the
                // state after the parameterless constructor.
                return (byte[])this.GetItem(1);
            }
        }

        public bool HasWidth()
        {
            return this.HasItem(2);
        }

        public int Width
        {
            get
            {
                // An unboxing cast to int. It relies on slot 2 always holding a boxed int; a null
                // or a value of another numeric type stored through SetItem elsewhere would throw
                // here.
                return (int)this.GetItem(2);
            }
        }

        public bool HasHeight()
        {
            return this.HasItem(3);
        }

        public int Height
        {
            get
            {
                return (int)this.GetItem(3);
            }
        }

        protected bool HasRawEncoding()
        {
            return this.HasItem(4);
        }

        protected int RawEncoding
        {
            get
            {
                return (int)this.GetItem(4);
            }
        }

        public bool HasBitDepth()
        {
            return this.HasItem(5);
        }

        public int BitDepth
        {
            get
            {
                return (int)this.GetItem(5);
            }
        }

        public bool HasMetadata()
        {
            return this.HasItem(6);
        }

        public BrimeTor.Libraries.TemMicroscope.Structures.AdornedImageMetadata Metadata
        {
            get
            {
                return (BrimeTor.Libraries.TemMicroscope.Structures.AdornedImageMetadata)this.GetItem(6);
            }
            set
            {
                // Only Metadata can be reassigned after construction, and assigning null stores
                // null in slot 6.
                this.SetItem(6, value);
            }
        }
    }  // Class AdornedImage

    /// <summary>
    /// Spectrum record with raw bytes, an encoding string and optional metadata. The slots are
    /// numbered 1, 2 and 4, and slot 3 is never initialised, so its accessors must keep using 4 for
    /// the metadata.
    /// </summary>
    public class AdornedSpectrum : StructureBase
    {
        public AdornedSpectrum() : 
                base("AdornedSpectrum")
        {
            this.InitItem(1, DataType.ByteArray,  null, false);
            this.InitItem(2, DataType.String,  null, false);
            // Same metadata structure name and flag as AdornedImage uses, but in slot 4 instead of
            // slot 6.
            this.InitItem(4, new DataTypeDefinition(DataType.StructurePrimaryId, "AdornedImageMetadata"),  null, true);
        }
    
        public AdornedSpectrum(byte[] rawData, string encoding, BrimeTor.Libraries.TemMicroscope.Structures.AdornedImageMetadata metadata) : 
                base("AdornedSpectrum")
        {
            this.InitItem(1, DataType.ByteArray, rawData, false);
            this.InitItem(2, DataType.String, encoding, false);
            this.InitItem(4, new DataTypeDefinition(DataType.StructurePrimaryId, "AdornedImageMetadata"), metadata, true);
        }

        protected bool HasRawData()
        {
            return this.HasItem(1);
        }

        protected byte[] RawData
        {
            get
            {
                return (byte[])this.GetItem(1);
            }
        }

        public bool HasEncoding()
        {
            return this.HasItem(2);
        }

        /// <summary>
        /// Encoding is kept as a string here, whereas AdornedImage stores its encoding as an int in
        /// a protected slot.
        /// </summary>
        public string Encoding
        {
            get
            {
                return (string)this.GetItem(2);
            }
        }

        public bool HasMetadata()
        {
            return this.HasItem(4);
        }

        public BrimeTor.Libraries.TemMicroscope.Structures.AdornedImageMetadata Metadata
        {
            get
            {
                return (BrimeTor.Libraries.TemMicroscope.Structures.AdornedImageMetadata)this.GetItem(4);
            }
            set
            {
                this.SetItem(4, value);
            }
        }
    }  // Class AdornedSpectrum

    /// <summary>
    /// Settings for a beam-tilt autofocus run. Slot 1, the camera detector string, is flagged
    /// false, and the other nine slots are nullable and flagged true. All ten have setters, so a
    /// caller can build a default instance and assign only the settings it wants.
    /// </summary>
    public class RunBeamTiltAutoFocusSettings : StructureBase
    {
        public RunBeamTiltAutoFocusSettings() : 
                base("RunBeamTiltAutoFocusSettings")
        {
            this.InitItem(1, DataType.String,  null, false);
            // Each of slots 2 to 10 starts as null, so every nullable getter returns null on a
            // default instance until that slot is assigned.
            this.InitItem(2, DataType.Int32,  null, true);
            this.InitItem(3, DataType.Double,  null, true);
            this.InitItem(4, DataType.String,  null, true);
            this.InitItem(5, DataType.Bool,  null, true);
            this.InitItem(6, DataType.Bool,  null, true);
            this.InitItem(7, DataType.Double,  null, true);
            this.InitItem(8, DataType.Int32,  null, true);
            this.InitItem(9, DataType.Double,  null, true);
            this.InitItem(10, DataType.Double,  null, true);
        }
    
        /// <summary>
        /// Arguments are positional and several neighbours share a type: autoStigmate and
        /// useThreeImageMethod are both bool?, and maximumFocusChange, maximumAstigmatismChange and
        /// iterateToDefocus are double?. Swapping two of these at a call site compiles without
        /// warning.
        /// </summary>
        public RunBeamTiltAutoFocusSettings(string cameraDetector, int? size, double? exposureTime, string focusMethod, bool? autoStigmate, bool? useThreeImageMethod, double? maximumFocusChange, int? maximumIterations, double? maximumAstigmatismChange, double? iterateToDefocus) : 
                base("RunBeamTiltAutoFocusSettings")
        {
            this.InitItem(1, DataType.String, cameraDetector, false);
            this.InitItem(2, DataType.Int32, size, true);
            this.InitItem(3, DataType.Double, exposureTime, true);
            this.InitItem(4, DataType.String, focusMethod, true);
            this.InitItem(5, DataType.Bool, autoStigmate, true);
            this.InitItem(6, DataType.Bool, useThreeImageMethod, true);
            this.InitItem(7, DataType.Double, maximumFocusChange, true);
            this.InitItem(8, DataType.Int32, maximumIterations, true);
            this.InitItem(9, DataType.Double, maximumAstigmatismChange, true);
            this.InitItem(10, DataType.Double, iterateToDefocus, true);
        }

        public bool HasCameraDetector()
        {
            return this.HasItem(1);
        }

        public string CameraDetector
        {
            get
            {
                return (string)this.GetItem(1);
            }
            set
            {
                this.SetItem(1, value);
            }
        }

        public bool HasSize()
        {
            return this.HasItem(2);
        }

        public int? Size
        {
            get
            {
                // Casting to int? requires null or a boxed int in slot 2, matching the
                // DataType.Int32 given in both constructors.
                return (int?)this.GetItem(2);
            }
            set
            {
                this.SetItem(2, value);
            }
        }

        public bool HasExposureTime()
        {
            return this.HasItem(3);
        }

        public double? ExposureTime
        {
            get
            {
                return (double?)this.GetItem(3);
            }
            set
            {
                this.SetItem(3, value);
            }
        }

        public bool HasFocusMethod()
        {
            return this.HasItem(4);
        }

        public string FocusMethod
        {
            get
            {
                return (string)this.GetItem(4);
            }
            set
            {
                this.SetItem(4, value);
            }
        }

        public bool HasAutoStigmate()
        {
            return this.HasItem(5);
        }

        public bool? AutoStigmate
        {
            get
            {
                // Casting to bool? accepts null or a boxed bool only. A default instance yields
                // null rather than false.
                return (bool?)this.GetItem(5);
            }
            set
            {
                this.SetItem(5, value);
            }
        }

        public bool HasUseThreeImageMethod()
        {
            return this.HasItem(6);
        }

        public bool? UseThreeImageMethod
        {
            get
            {
                return (bool?)this.GetItem(6);
            }
            set
            {
                this.SetItem(6, value);
            }
        }

        public bool HasMaximumFocusChange()
        {
            return this.HasItem(7);
        }

        public double? MaximumFocusChange
        {
            get
            {
                return (double?)this.GetItem(7);
            }
            set
            {
                this.SetItem(7, value);
            }
        }

        public bool HasMaximumIterations()
        {
            return this.HasItem(8);
        }

        public int? MaximumIterations
        {
            get
            {
                return (int?)this.GetItem(8);
            }
            set
            {
                this.SetItem(8, value);
            }
        }

        public bool HasMaximumAstigmatismChange()
        {
            return this.HasItem(9);
        }

        public double? MaximumAstigmatismChange
        {
            get
            {
                return (double?)this.GetItem(9);
            }
            set
            {
                this.SetItem(9, value);
            }
        }

        public bool HasIterateToDefocus()
        {
            return this.HasItem(10);
        }

        public double? IterateToDefocus
        {
            get
            {
                return (double?)this.GetItem(10);
            }
            set
            {
                // Writing null here clears the requested defocus target in the same way the
                // parameterless constructor leaves it.
                this.SetItem(10, value);
            }
        }
    }  // Class RunBeamTiltAutoFocusSettings

    /// <summary>
    /// Read-only results of a beam-tilt autofocus run. Astigmatism and defocus are non-nullable
    /// doubles defaulting to 0.0, and drift is a nested Point that defaults to null.
    /// </summary>
    public class RunBeamTiltAutoFocusResults : StructureBase
    {
        public RunBeamTiltAutoFocusResults() : 
                base("RunBeamTiltAutoFocusResults")
        {
            this.InitItem(1, DataType.Double,  0.0d, false);
            this.InitItem(2, DataType.Double,  0.0d, false);
            // Drift is flagged false like the two doubles, but its default value is null. On a
            // default instance Drift returns null, while Astigmatism and Defocus return 0.0.
            this.InitItem(3, new DataTypeDefinition(DataType.StructurePrimaryId, "Point"),  null, false);
        }
    
        public RunBeamTiltAutoFocusResults(double astigmatism, double defocus, BrimeTor.Libraries.TemMicroscope.Structures.Point drift) : 
                base("RunBeamTiltAutoFocusResults")
        {
            this.InitItem(1, DataType.Double, astigmatism, false);
            this.InitItem(2, DataType.Double, defocus, false);
            this.InitItem(3, new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), drift, false);
        }

        public bool HasAstigmatism()
        {
            return this.HasItem(1);
        }

        public double Astigmatism
        {
            get
            {
                return (double)this.GetItem(1);
            }
        }

        public bool HasDefocus()
        {
            return this.HasItem(2);
        }

        public double Defocus
        {
            get
            {
                return (double)this.GetItem(2);
            }
        }

        public bool HasDrift()
        {
            return this.HasItem(3);
        }

        public BrimeTor.Libraries.TemMicroscope.Structures.Point Drift
        {
            get
            {
                // The cast targets the Structures Point, matching the constructor parameter. A
                // null drift comes back as null without an exception.
                return (BrimeTor.Libraries.TemMicroscope.Structures.Point)this.GetItem(3);
            }
        }
    }  // Class RunBeamTiltAutoFocusResults

    /// <summary>
    /// Settings for a scanning autofocus run, built like the beam-tilt settings. A required-flagged
    /// detector string sits in slot 1, and five nullable slots flagged true sit in slots 2 to 6,
    /// all with setters.
    /// </summary>
    public class RunStemAutoFocusSettings : StructureBase
    {
        public RunStemAutoFocusSettings() : 
                base("RunStemAutoFocusSettings")
        {
            this.InitItem(1, DataType.String,  null, false);
            this.InitItem(2, DataType.Int32,  null, true);
            this.InitItem(3, DataType.Double,  null, true);
            this.InitItem(4, DataType.Bool,  null, true);
            this.InitItem(5, DataType.String,  null, true);
            this.InitItem(6, DataType.Bool,  null, true);
        }
    
        /// <summary>
        /// autoStigmate and resetBeamBlankerAfterwards are both bool? and are separated only by
        /// accuracyLevel. Passing them in the wrong order still compiles.
        /// </summary>
        public RunStemAutoFocusSettings(string scanningDetector, int? size, double? dwellTime, bool? autoStigmate, string accuracyLevel, bool? resetBeamBlankerAfterwards) : 
                base("RunStemAutoFocusSettings")
        {
            this.InitItem(1, DataType.String, scanningDetector, false);
            this.InitItem(2, DataType.Int32, size, true);
            this.InitItem(3, DataType.Double, dwellTime, true);
            this.InitItem(4, DataType.Bool, autoStigmate, true);
            this.InitItem(5, DataType.String, accuracyLevel, true);
            this.InitItem(6, DataType.Bool, resetBeamBlankerAfterwards, true);
        }

        public bool HasScanningDetector()
        {
            return this.HasItem(1);
        }

        public string ScanningDetector
        {
            get
            {
                return (string)this.GetItem(1);
            }
            set
            {
                this.SetItem(1, value);
            }
        }

        public bool HasSize()
        {
            return this.HasItem(2);
        }

        public int? Size
        {
            get
            {
                return (int?)this.GetItem(2);
            }
            set
            {
                this.SetItem(2, value);
            }
        }

        public bool HasDwellTime()
        {
            return this.HasItem(3);
        }

        public double? DwellTime
        {
            get
            {
                // Slot 3 holds a double? dwell time, whereas the beam-tilt settings use slot 3 for
                // exposure time. Slot numbers are local to each class.
                return (double?)this.GetItem(3);
            }
            set
            {
                this.SetItem(3, value);
            }
        }

        public bool HasAutoStigmate()
        {
            return this.HasItem(4);
        }

        public bool? AutoStigmate
        {
            get
            {
                return (bool?)this.GetItem(4);
            }
            set
            {
                this.SetItem(4, value);
            }
        }

        public bool HasAccuracyLevel()
        {
            return this.HasItem(5);
        }

        public string AccuracyLevel
        {
            get
            {
                return (string)this.GetItem(5);
            }
            set
            {
                this.SetItem(5, value);
            }
        }

        public bool HasResetBeamBlankerAfterwards()
        {
            return this.HasItem(6);
        }

        public bool? ResetBeamBlankerAfterwards
        {
            get
            {
                return (bool?)this.GetItem(6);
            }
            set
            {
                this.SetItem(6, value);
            }
        }
    }  // Class RunStemAutoFocusSettings

    /// <summary>
    /// Read-only results with two non-nullable doubles. It matches RunBeamTiltAutoFocusResults in
    /// slots 1 and 2 but has no drift slot.
    /// </summary>
    public class RunStemAutoFocusResults : StructureBase
    {
        public RunStemAutoFocusResults() : 
                base("RunStemAutoFocusResults")
        {
            // Both slots start at 0.0d, so a default instance reads Astigmatism and Defocus as 0.0
            // rather than throwing on a null unbox.
            this.InitItem(1, DataType.Double,  0.0d, false);
            this.InitItem(2, DataType.Double,  0.0d, false);
        }
    
        public RunStemAutoFocusResults(double astigmatism, double defocus) : 
                base("RunStemAutoFocusResults")
        {
            this.InitItem(1, DataType.Double, astigmatism, false);
            this.InitItem(2, DataType.Double, defocus, false);
        }

        public bool HasAstigmatism()
        {
            return this.HasItem(1);
        }

        public double Astigmatism
        {
            get
            {
                return (double)this.GetItem(1);
            }
        }

        public bool HasDefocus()
        {
            return this.HasItem(2);
        }

        public double Defocus
        {
            get
            {
                return (double)this.GetItem(2);
            }
        }
    }  // Class RunStemAutoFocusResults

    /// <summary>
    /// Settings for an objective auto-stigmator run. The camera detector string is in slot 1 and
    /// flagged false, Int32 slots are 2, 4 and 9, Double slots are 3 and 5 to 8, and slot 10 is a
    /// Bool. Slots 2 to 10 are all nullable, flagged true and settable.
    /// </summary>
    public class RunObjectiveAutoStigmatorSettings : StructureBase
    {
        public RunObjectiveAutoStigmatorSettings() : 
                base("RunObjectiveAutoStigmatorSettings")
        {
            this.InitItem(1, DataType.String,  null, false);
            this.InitItem(2, DataType.Int32,  null, true);
            this.InitItem(3, DataType.Double,  null, true);
            // Slot 4 is Int32 here, while in the beam-tilt settings slot 4 is a string. Copying
            // InitItem lines between these classes needs the types checked slot by slot.
            this.InitItem(4, DataType.Int32,  null, true);
            this.InitItem(5, DataType.Double,  null, true);
            this.InitItem(6, DataType.Double,  null, true);
            this.InitItem(7, DataType.Double,  null, true);
            this.InitItem(8, DataType.Double,  null, true);
            this.InitItem(9, DataType.Int32,  null, true);
            this.InitItem(10, DataType.Bool,  null, true);
        }
    
        /// <summary>
        /// Four double? parameters come in a row, maximumRemainingAstigmatism through
        /// maximumAstigmatismFitError, filling slots 5 to 8. Any reordering at a call site still
        /// compiles, so named arguments help here.
        /// </summary>
        public RunObjectiveAutoStigmatorSettings(string cameraDetector, int? size, double? exposureTime, int? maximumIterations, double? maximumRemainingAstigmatism, double? defocusStep, double? maximumAnisotropy, double? maximumAstigmatismFitError, int? tileSize, bool? isThonRingMaskImageCrossedOutWhenFittingFails) : 
                base("RunObjectiveAutoStigmatorSettings")
        {
            this.InitItem(1, DataType.String, cameraDetector, false);
            this.InitItem(2, DataType.Int32, size, true);
            this.InitItem(3, DataType.Double, exposureTime, true);
            this.InitItem(4, DataType.Int32, maximumIterations, true);
            this.InitItem(5, DataType.Double, maximumRemainingAstigmatism, true);
            this.InitItem(6, DataType.Double, defocusStep, true);
            this.InitItem(7, DataType.Double, maximumAnisotropy, true);
            this.InitItem(8, DataType.Double, maximumAstigmatismFitError, true);
            this.InitItem(9, DataType.Int32, tileSize, true);
            this.InitItem(10, DataType.Bool, isThonRingMaskImageCrossedOutWhenFittingFails, true);
        }

        public bool HasCameraDetector()
        {
            return this.HasItem(1);
        }

        public string CameraDetector
        {
            get
            {
                return (string)this.GetItem(1);
            }
            set
            {
                this.SetItem(1, value);
            }
        }

        public bool HasSize()
        {
            return this.HasItem(2);
        }

        public int? Size
        {
            get
            {
                return (int?)this.GetItem(2);
            }
            set
            {
                this.SetItem(2, value);
            }
        }

        public bool HasExposureTime()
        {
            return this.HasItem(3);
        }

        public double? ExposureTime
        {
            get
            {
                return (double?)this.GetItem(3);
            }
            set
            {
                this.SetItem(3, value);
            }
        }

        public bool HasMaximumIterations()
        {
            return this.HasItem(4);
        }

        public int? MaximumIterations
        {
            get
            {
                return (int?)this.GetItem(4);
            }
            set
            {
                this.SetItem(4, value);
            }
        }

        public bool HasMaximumRemainingAstigmatism()
        {
            return this.HasItem(5);
        }

        public double? MaximumRemainingAstigmatism
        {
            get
            {
                return (double?)this.GetItem(5);
            }
            set
            {
                this.SetItem(5, value);
            }
        }

        public bool HasDefocusStep()
        {
            return this.HasItem(6);
        }

        public double? DefocusStep
        {
            get
            {
                return (double?)this.GetItem(6);
            }
            set
            {
                this.SetItem(6, value);
            }
        }

        public bool HasMaximumAnisotropy()
        {
            return this.HasItem(7);
        }

        public double? MaximumAnisotropy
        {
            get
            {
                return (double?)this.GetItem(7);
            }
            set
            {
                this.SetItem(7, value);
            }
        }

        public bool HasMaximumAstigmatismFitError()
        {
            return this.HasItem(8);
        }

        public double? MaximumAstigmatismFitError
        {
            get
            {
                return (double?)this.GetItem(8);
            }
            set
            {
                this.SetItem(8, value);
            }
        }

        public bool HasTileSize()
        {
            return this.HasItem(9);
        }

        public int? TileSize
        {
            get
            {
                // Casting to int? matches the DataType.Int32 of slot 9. A boxed value of another
                // integer type stored here would throw InvalidCastException.
                return (int?)this.GetItem(9);
            }
            set
            {
                this.SetItem(9, value);
            }
        }

        public bool HasIsThonRingMaskImageCrossedOutWhenFittingFails()
        {
            return this.HasItem(10);
        }

        public bool? IsThonRingMaskImageCrossedOutWhenFittingFails
        {
            get
            {
                // Returns null when the flag was never given, so callers must treat null as
                // distinct from an explicit false.
                return (bool?)this.GetItem(10);
            }
            set
            {
                this.SetItem(10, value);
            }
        }
    }  // Class RunObjectiveAutoStigmatorSettings
}  // Namespace BrimeTor.Libraries.TemMicroscope._StructuresShell
