/*
 * Holds data-contract and XML-serializable types for shape and label display settings, error
 * notifications, data-export arguments and purge status. DisplayProperties<T> is a
 * self-referencing base: each shape class passes itself as T, so one static XmlSerializer per
 * shape type turns instances into XML strings and back, and Copy reuses that round trip.
 * LabelProperties keeps most values nullable and pairs each with a ShouldSerialize method, so
 * XmlSerializer writes only the values that are set. ShouldSerializeClass asks all of those
 * methods by reflection, and the shape classes use it to leave out empty labels. Colors pass
 * through XmlColor, which writes the HTML color as text and the alpha as an attribute.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;

using System.Collections.Generic;

namespace Rendario.DataServices.Types
{
    #region Table: DisplayProperties<T>

    /// <summary>
    /// The KnownType list lets DataContractSerializer accept these derived shape classes wherever a
    /// member is declared with the abstract base type.
    /// </summary>
    [DataContract]
    [KnownType(typeof(LineDisplayProperties))] //T get serialized even though we are setting the type to the abstract type below.
    [KnownType(typeof(AnnotationDisplayProperties))] //T get serialized even though we are setting the type to the abstract type below.
    [KnownType(typeof(AngleDisplayProperties))] //T get serialized even though we are setting the type to the abstract type below.
    [KnownType(typeof(RectangleDisplayProperties))] //T get serialized even though we are setting the type to the abstract type below.
    [KnownType(typeof(PolygonDisplayProperties))] //T get serialized even though we are setting the type to the abstract type below.
    public abstract class DisplayProperties<T>
    {
        /// <summary>
        /// Statics in a generic class exist once per type argument, so LineDisplayProperties and
        /// PolygonDisplayProperties each cache their own serializer, built on first use by the
        /// getter below.
        /// </summary>
        private static XmlSerializer _serializer;
        private static XmlSerializer serializer
        {
            get
            {
                if (_serializer == null)
                    _serializer = new XmlSerializer(typeof(T));
                return _serializer;
            }
        }

        /// <summary>
        /// Never lets an exception escape: on success obj holds the result and exception is null;
        /// on any failure obj stays default(T), the exception is handed back and false is returned.
        /// A null xml also lands here, because StringReader rejects null.
        /// </summary>
        public static bool Deserialize(string xml, out T obj, out Exception exception)
        {
            exception = null;
            obj = default(T);
            try
            {
                obj = Deserialize(xml);
                return true;
            }
            catch (Exception e)
            {
                exception = e;
                return false;
            }
        }
        /// <summary>
        /// Same as the overload above, for callers that do not need the cause of a failure.
        /// </summary>
        public static bool Deserialize(string xml, out T obj)
        {
            Exception exception;
            return Deserialize(xml, out obj, out exception);
        }
        /// <summary>
        /// Throws if the text is not well-formed XML or its root does not match T. The using
        /// disposes the StringReader once the object has been read.
        /// </summary>
        public static T Deserialize(string xml)
        {
            using (var input = new StringReader(xml))
            {
                return (T)serializer.Deserialize(XmlReader.Create(input));
            }
        }
        /// <summary>
        /// Serializes into a rewound MemoryStream and decodes it with a StreamReader, so the result
        /// is the whole document XmlSerializer wrote. Both streams are disposed before returning.
        /// </summary>
        public string Serialize()
        {
            using (var input = serializeToStream())  
            using (var reader = new StreamReader(input))
            {
                var xml = reader.ReadToEnd();
                return xml;
            }
        }
        /// <summary>
        /// Returns string.Empty when serialization fails, so callers must check exception to tell a
        /// failure apart from an empty result.
        /// </summary>
        public string Serialize(out Exception exception)
        {
            var s = string.Empty;
            exception = null;
            try
            {
                s = Serialize();
            }
            catch (Exception e)
            {
                exception = e;
            }
            return s;
        }
        /// <summary>
        /// The caller owns and disposes the returned stream. The rewind matters: after Serialize
        /// the position is at the end, and without Seek the ReadToEnd in Serialize would return an
        /// empty string.
        /// </summary>
        private MemoryStream serializeToStream()
        {
            var stream = new MemoryStream();
            // The instance is passed as itself but the serializer is built for typeof(T). That
            // matches because every subclass here names itself as T.
            serializer.Serialize(stream, this);
            stream.Seek(0, SeekOrigin.Begin);
            return stream;
        }

        /// <summary>
        /// Shallow copy: reference members such as nested LabelProperties are shared. Changing
        /// clone.DistanceLabel.Color therefore also changes the original's label.
        /// </summary>
        public T Clone()
        {
            var clone = (T)MemberwiseClone();
            return clone;
        }
        /// <summary>
        /// Deep copy through an XML round trip, so only what XmlSerializer writes survives. A label
        /// whose ShouldSerialize check returns false is left out, and on the copy its lazy getter
        /// builds a new empty LabelProperties instead.
        /// </summary>
        public T Copy()
        {
            var copy = Deserialize(Serialize());
            return copy;
        }
    }

    #endregion

    #region Table: VisibleElement

    /// <summary>
    /// Records whether visibility was set explicitly, so an explicit false can be told apart from
    /// the default false.
    /// </summary>
    [DataContract]
    public class VisibleElement : IHasVisibility
    {
        /// <summary>
        /// Both this backing field and the IsVisible property are contract members, so the value
        /// travels under two member names.
        /// </summary>
        [DataMember] private bool _isVisible;

        [DataMember]
        public DSID VisibleElementID { get; set; }

        [DataMember]
        public bool IsVisibleIsSet { get; set; }

        [DataMember]
        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                _isVisible = value;
                // Any assignment to IsVisible, including false, marks the value as explicitly set.
                IsVisibleIsSet = true;
            }
        }

        /// <summary>
        /// Initializer assignments run in order. IsVisible's setter first forces IsVisibleIsSet to
        /// true, then the next assignment overwrites it with the source's flag. A source with
        /// IsVisible false and IsVisibleIsSet false therefore copies as false/false, not
        /// false/true.
        /// </summary>
        public static VisibleElement FromIHasVisibility(IHasVisibility v)
        {
            return new VisibleElement
            {
                VisibleElementID = v.VisibleElementID,
                IsVisible = v.IsVisible,
                IsVisibleIsSet = v.IsVisibleIsSet
            };
        }
    }

    #endregion

    /// <summary>
    /// Properties for custom label
    /// Most properties are nullable such that we can infer which ones are set by the update request
    /// </summary>
    [Serializable]
    [DataContract]
    public class LabelProperties
    {
        #region Color: Background

        /// <summary>
        /// RGBA
        /// </summary>
        [DataMember]
        [XmlElement(Type = typeof(XmlColor))]
        public Color? BackgroundColor { get; set; }

        /// <summary>
        /// <see cref="http://msdn.microsoft.com/es-es/library/ms229413(v=vs.80).aspx"/>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual bool ShouldSerializeBackgroundColor()
        {
            // XmlSerializer calls ShouldSerializeX before writing X and skips X when it returns
            // false. Here null and Color.Empty are skipped, while a transparent black made with
            // Color.FromArgb(0,0,0,0) is not IsEmpty and is still written.
            return BackgroundColor != null && !BackgroundColor.Value.IsEmpty;
        }

        #endregion

        #region Color: Foreground/Text

        /// <summary>
        /// RGBA
        /// </summary>
        [DataMember]
        [XmlElement(Type = typeof(XmlColor))]
        public Color? Color { get; set; }

        /// <summary>
        /// <see cref="http://msdn.microsoft.com/es-es/library/ms229413(v=vs.80).aspx"/>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual bool ShouldSerializeColor()
        {
            // Same rule as BackgroundColor: null or Color.Empty means the text color is not
            // written.
            return Color != null && !Color.Value.IsEmpty;
        }

        #endregion

        #region Font

        [DataMember]
        public string FontFamily { get; set; }
        /// <summary>
        /// <see cref="http://msdn.microsoft.com/es-es/library/ms229413(v=vs.80).aspx"/>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual bool ShouldSerializeFontFamily()
        {
            // A null or empty family is treated as unset and is not written.
            return !string.IsNullOrEmpty(FontFamily) && !string.Equals(FontFamily, string.Empty);
        }

        #region Size

        /// <summary>
        /// Also in DisplayPreferences
        /// </summary>
        [DataMember]
        public float? FontSizeInPoints { get; set; }
        /// <summary>
        /// <see cref="http://msdn.microsoft.com/es-es/library/ms229413(v=vs.80).aspx"/>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual bool ShouldSerializeFontSizeInPoints()
        {
            // Null, NaN and exactly float.MinValue count as unset, because MinValue.CompareTo(x)
            // is 0 only when x equals MinValue. So 12f is written, NaN is not, and 0f is written.
            return FontSizeInPoints != null && !float.IsNaN(FontSizeInPoints.Value) &&
                   !float.MinValue.CompareTo(FontSizeInPoints.Value).Equals(0);
        }

        #endregion

        #region Weight: Regular/Bold

        [DataMember]
        public System.Drawing.FontStyle? FontStyle { get; set; }

        /// <summary>
        /// Holds a bold flag kept apart from FontStyle. The getter below combines the two.
        /// </summary>
        private bool _fontWeightBold;

       [DataMember]
        public bool FontWeightBold
        {
            get
            {
                // Reads true when the flag is set or FontStyle carries the Bold bit; Regular is 0,
                // so any nonzero masked value means Bold. With FontStyle = Bold | Italic, setting
                // this property to false still reads back true. There is no ShouldSerialize method
                // for this property, so XmlSerializer always writes it, and ShouldSerializeClass
                // ignores it.
                return _fontWeightBold || (FontStyle != null &&
                                           (FontStyle & System.Drawing.FontStyle.Bold) !=
                                           System.Drawing.FontStyle.Regular);
            }
            set { _fontWeightBold = value; }
        }

       [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual bool ShouldSerializeFontStyle()
        {
            // Regular has the value 0, so a style of Regular alone is left out, the same as null.
            // Bold, Italic and the other flags make it written.
            return FontStyle != null && ((uint)FontStyle != 0);
        }
        #endregion

        #endregion

        #region Double Opacity

        [DataMember]
        public double? Opacity { get; set; }
        /// <summary>
        /// <see cref="http://msdn.microsoft.com/es-es/library/ms229413(v=vs.80).aspx"/>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual bool ShouldSerializeOpacity()
        {
            // Opacity follows the same unset rule as font size: null, NaN or exactly
            // double.MinValue is not written.
            return Opacity != null && !double.IsNaN(Opacity.Value) && !double.MinValue.CompareTo(Opacity.Value).Equals(0);
        }
 
        #endregion

        #region Point Position, double RotationAngleDegrees

        /// <summary>
        /// X,Y
        /// </summary>
        [DataMember]
        public System.Windows.Point? Position { get; set; }
        /// <summary>
        /// <see cref="http://msdn.microsoft.com/es-es/library/ms229413(v=vs.80).aspx"/>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual bool ShouldSerializePosition()
        {
            // Both coordinates must be valid or the whole point is skipped. (NaN, 5) is not
            // written, while (0, 0) is.
            return Position != null
                   && !double.IsNaN(Position.Value.X)
                   && !double.MinValue.CompareTo(Position.Value.X).Equals(0)
                   && !double.IsNaN(Position.Value.Y)
                   && !double.MinValue.CompareTo(Position.Value.Y).Equals(0);
        }

        /// <summary>
        /// DegreesCCW
        /// </summary>
        [DataMember]
        public double? RotationAngleDegrees { get; set; }
        /// <summary>
        /// <see cref="http://msdn.microsoft.com/es-es/library/ms229413(v=vs.80).aspx"/>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual bool ShouldSerializeRotationAngleDegrees()
        {
            // The angle is unset when null, NaN or exactly double.MinValue. Any other value,
            // including negative angles, is written.
            return RotationAngleDegrees != null && !double.IsNaN(RotationAngleDegrees.Value) &&
                   !double.MinValue.CompareTo(RotationAngleDegrees.Value).Equals(0);
        }
 
        #endregion

        #region String FormatString, Prefix, DisplayUnits

        /// <summary>
        /// format string applied to Value(s)
        /// </summary>
        [DataMember]
        public string FormatString { get; set; }
        /// <summary>
        /// <see cref="http://msdn.microsoft.com/es-es/library/ms229413(v=vs.80).aspx"/>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual bool ShouldSerializeFormatString()
        {
            // Written only when it is neither null nor empty.
            return !string.IsNullOrEmpty(FormatString) && !string.Equals(FormatString, string.Empty);
        }

        /// <summary>
        /// string that precedes its corresponding Value
        /// </summary>
        [DataMember]
        public string Prefix { get; set; }
        /// <summary>
        /// <see cref="http://msdn.microsoft.com/es-es/library/ms229413(v=vs.80).aspx"/>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual bool ShouldSerializePrefix()
        {
            // Same rule as FormatString: a null or empty prefix is not written.
            return !string.IsNullOrEmpty(Prefix) && !string.Equals(Prefix, string.Empty);
        }

        /// <summary>
        /// string that follows its corresponding Value
        /// can be a non-empty string or a number for a fixed scale factor (divisor) multiple of ten
        /// </summary>
        [DataMember]
        public string DisplayUnits { get; set; }
        /// <summary>
        /// Test code: TestValidation
        /// <see cref="http://msdn.microsoft.com/es-es/library/ms229413(v=vs.80).aspx"/>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual bool ShouldSerializeDisplayUnits()
        {
            // Skipped when empty, when it contains "auto" in any letter case, or when it parses as
            // a number with invariant culture and NumberStyles.Any. "mm" is written, but "Auto",
            // "1000" and "1e3" are not, so a label holding only "1000" counts as empty.
            return !string.IsNullOrEmpty(DisplayUnits) && !string.Equals(DisplayUnits, string.Empty)
                   && !DisplayUnits.ToLower().Contains("auto")
                   && !double.TryParse(DisplayUnits, System.Globalization.NumberStyles.Any,
                                       System.Globalization.NumberFormatInfo.InvariantInfo, out _);
        }

        #endregion

        #region bool IsVisible

        [DataMember]
        public bool? IsVisible { get; set; }
        /// <summary>
        /// <see cref="http://msdn.microsoft.com/es-es/library/ms229413(v=vs.80).aspx"/>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual bool ShouldSerializeIsVisible()
        {
            // Only null is unset, so an explicit false is written and makes the label non-empty.
            return IsVisible != null;
        }

        #endregion

        #region Everything else

        public bool IsEmpty
        {
            // True when every ShouldSerialize method on the runtime type returns false.
            get { return !ShouldSerializeClass(); }
        }
        public static bool IsNullOrEmpty(LabelProperties labelProperties)
        {
            // Lets callers treat a missing label and a label with nothing set the same way.
            return labelProperties == null || labelProperties.IsEmpty;
        }
        internal bool ShouldSerializeClass()
        {
            var serialize = false;
            // GetMethods returns the public methods of the runtime type, inherited ones included,
            // so a public ShouldSerialize method added in a subclass joins the check. Each
            // matching method is invoked with no arguments and its result cast to bool, so any
            // public method whose name contains that text must take no parameters and return bool,
            // or Invoke or the cast throws.
            foreach (var method in GetType().GetMethods())
            {
                if (!method.Name.Contains("ShouldSerialize")) continue;
                // Skips the current method by name so the check never calls itself.
                if (method.Name == System.Reflection.MethodBase.GetCurrentMethod().Name) continue;
                serialize = (bool)method.Invoke(this, null);
                // Stops at the first true. The order GetMethods returns does not change the
                // result, because one set value is enough to make the label non-empty.
                if (serialize) break;
            }
            return serialize;
        }

        #endregion
    }

    #region class XmlColor

    /// <summary>
    /// <see cref="http://msdn.microsoft.com/es-es/library/ms229413(v=vs.80).aspx"/>
    /// </summary>
    /// <see cref="http://www.codeproject.com/Tips/468054/Serializing-Colors-in-DataContract-MessageContract"/>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public class XmlColor
    {
        /// <summary>
        /// Black is the starting color for a new instance and the fallback when the text cannot be
        /// parsed.
        /// </summary>
        private Color _color = Color.Black;

        public XmlColor()
        {
            // Default parameterless constructor for serialization 
        }

        public XmlColor(Color c)
        {
            _color = c;
        }

        private Color toColor()
        {
            return _color;
        }

        /// <summary>
        /// Converts both ways so properties typed Color? can be serialized through this wrapper.
        /// Converting a null XmlColor throws NullReferenceException.
        /// </summary>
        public static implicit operator Color(XmlColor x)
        {
            return x.toColor();
        }

        public static implicit operator XmlColor(Color c)
        {
            return new XmlColor(c);
        }

        [XmlText()]
        public string Name
        {
            // ColorTranslator.ToHtml drops alpha: Color.FromArgb(128,255,0,0) becomes the text
            // "#FF0000", and the 128 travels in the Alpha attribute instead.
            get { return ColorTranslator.ToHtml(_color); }
            set
            {
                try
                {
                    // FromHtml returns an opaque color, so a lower alpha already set is applied
                    // again. XmlSerializer reads attributes before element text, so for <X
                    // Alpha="128">#FF0000</X> Alpha first turns Black into (128,0,0,0), then this
                    // setter yields (128,255,0,0).
                    _color = Alpha == 0xFF
                                 ? ColorTranslator.FromHtml(value)
                                 : Color.FromArgb(Alpha, ColorTranslator.FromHtml(value));
                }
                catch
                {
                    // Any parse failure turns the color into opaque Black, and the alpha read
                    // earlier is discarded.
                    _color = Color.Black; // Set a default when deserilisation fails to avoid crash
                }
            }
        }

        [XmlAttribute]
        public byte Alpha
        {
            get { return _color.A; }
            set
            {
                if (value == _color.A) return;
                // Keeps the red, green and blue of the current color and replaces only alpha. The
                // early return skips rebuilding the color when alpha is unchanged.
                _color = Color.FromArgb(value, _color);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeAlpha()
        {
            // The attribute is left out for opaque colors. On reading, a missing Alpha keeps the
            // 255 of the default Black.
            return Alpha < 255;
        }
    }

    #endregion

    #region Table: Shape DisplayProperties

    [Serializable]
    [DataContract]
    public class LineDisplayProperties : DisplayProperties<LineDisplayProperties>
    {
        /// <summary>
        /// Each label getter builds an empty LabelProperties on first read, so reading never
        /// returns null, even right after null was assigned.
        /// </summary>
        private LabelProperties _distanceLabel;
        [DataMember]
        public LabelProperties DistanceLabel
        {
            get { return _distanceLabel ?? (_distanceLabel = new LabelProperties()); }
            set { _distanceLabel = value; }

        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeDistanceLabel()
        {
            // Checks the field rather than the property so that asking the question does not
            // create a label. The label is written only if it exists and has at least one value
            // set.
            return _distanceLabel != null && _distanceLabel.ShouldSerializeClass();
        }

        private LabelProperties _heightLabel;
        [DataMember]
        public LabelProperties HeightLabel
        {
            get { return _heightLabel ?? (_heightLabel = new LabelProperties()); }
            set { _heightLabel = value; }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeHeightLabel()
        {
            return _heightLabel != null && _heightLabel.ShouldSerializeClass();
        }

        private LabelProperties _slopeLabel;
        [DataMember]
        public LabelProperties SlopeLabel
        {
            get { return _slopeLabel ?? (_slopeLabel = new LabelProperties()); }
            set { _slopeLabel = value; }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeSlopeLabel()
        {
            return _slopeLabel != null && _slopeLabel.ShouldSerializeClass();
        }

        private LabelProperties _widthLabel;
        [DataMember]
        public LabelProperties WidthLabel
        {
            get { return _widthLabel ?? (_widthLabel = new LabelProperties()); }
            set { _widthLabel = value; }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeWidthLabel()
        {
            return _widthLabel != null && _widthLabel.ShouldSerializeClass();
        }

        #region Color

        /// <summary>
        /// this color should be used to draw the perimeter of the line and to shade the control points.
        /// </summary>
        [DataMember]
        [XmlElement(Type = typeof(XmlColor))]
        public Color? Color { get; set; }

        #endregion
        /// <summary>
        /// <see cref="http://msdn.microsoft.com/es-es/library/ms229413(v=vs.80).aspx"/>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual bool ShouldSerializeColor()
        {
            // The line color is written only when it is non-null and not Color.Empty.
            return Color != null && !Color.Value.IsEmpty;
        }
    }

    [Serializable]
    [DataContract]
    public class AnnotationDisplayProperties : DisplayProperties<AnnotationDisplayProperties>
    {
        private LabelProperties _labelProperties;
        [DataMember]
        public LabelProperties LabelProperties
        {
            // Builds an empty label on first read, the same as the line labels.
            get { return _labelProperties ?? (_labelProperties = new LabelProperties()); }
            set { _labelProperties = value; }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeLabelProperties()
        {
            // Like the line labels: a label that was never created or has nothing set is not
            // written.
            return _labelProperties != null && _labelProperties.ShouldSerializeClass();
        }
    }

    [Serializable]
    [DataContract]
    public class RectangleDisplayProperties : DisplayProperties<RectangleDisplayProperties>
    {
        private LabelProperties _label;
        [DataMember]
        public LabelProperties Label
        {
            // Reading Label creates an empty LabelProperties on first access, so it never returns
            // null.
            get { return _label ?? (_label = new LabelProperties()); }
            set { _label = value; }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeLabelProperties()
        {
            return _label != null && _label.ShouldSerializeClass();
        }

        #region Color

        /// <summary>
        /// this color should be used to draw the perimeter of the rectangle and to shade the control points.
        /// </summary>
        [DataMember]
        [XmlElement(Type = typeof(XmlColor))]
        public Color? Color { get; set; }

        #endregion
        /// <summary>
        /// <see cref="http://msdn.microsoft.com/es-es/library/ms229413(v=vs.80).aspx"/>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual bool ShouldSerializeColor()
        {
            // The rectangle color is written only when it is non-null and not Color.Empty.
            return Color != null && !Color.Value.IsEmpty;
        }
    }

    [Serializable]
    [DataContract]
    public class PolygonDisplayProperties : DisplayProperties<PolygonDisplayProperties>
    {
        private LabelProperties _labelProperties;
        
        #region Double AnchorSize { get; set; } = 0.1;

        /// <summary>
        /// The initializer runs in the parameterless constructor that XmlSerializer calls, so a
        /// document without this element leaves it at 0.1.
        /// </summary>
        [DataMember]
        public double AnchorSize { get; set; } = 0.1;

        #endregion

        #region uint Label

        [DataMember]
        public uint Label { get; set; }

        #endregion

        #region Colors

        /// <summary>
        /// SereializeColor
        /// </summary>
        [DataMember]
        [XmlElement(Type = typeof(XmlColor))]
        public Color FillBrush { get; set; }

        /// <summary>
        /// Unlike the nullable colors elsewhere, FillBrush and StrokeBrush are plain Color values
        /// with no ShouldSerialize method, so XmlSerializer always writes them through XmlColor.
        /// </summary>
        [DataMember]
        [XmlElement(Type = typeof(XmlColor))]
        public Color StrokeBrush { get; set; }

        [DataMember]
        public int StrokeThickness { get; set; }

        #endregion

        [DataMember]
        public LabelProperties LabelProperties
        {
            // Builds an empty label on first read, like the other shape classes.
            get { return _labelProperties ?? (_labelProperties = new LabelProperties()); }
            set { _labelProperties = value; }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeLabelProperties()
        {
            // The label is written only when it exists and reports at least one value set.
            return _labelProperties != null && _labelProperties.ShouldSerializeClass();
        }
    }

    #endregion

    /// <summary>
    /// The KnownType entry lets the ErrorIdentifier member carry an ErrorSubsystemDeviceIdentifier
    /// through DataContractSerializer.
    /// </summary>
    [DataContract]
    [KnownType(typeof(ErrorSubsystemDeviceIdentifier))] //T get serialized even though we are setting the type to the abstract type below.
    public class ErrorNotification
    {
        [DataMember]
        public DSID SoftwareInstanceID { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public DateTimeOffset ErrorDateTime { get; set; }

        [DataMember]
        public ErrorIdentifier ErrorIdentifier { get; set; }
    }

    [DataContract]
    public abstract class ErrorIdentifier
    {
        /// <summary>
        /// The protected constructor means only derived types can be created.
        /// </summary>
        protected ErrorIdentifier() { }
    }

    [DataContract]
    public class ErrorSubsystemDeviceIdentifier : ErrorIdentifier
    {
        [DataMember]
        public int ErrorCodeID { get; set; }

        [DataMember]
        public int SubsystemID { get; set; }

        [DataMember]
        public int DeviceTypeID { get; set; }

        [DataMember]
        public int DeviceInstanceID { get; set; }

        /// <summary>
        /// Stores the four IDs as given; no value is checked.
        /// </summary>
        public ErrorSubsystemDeviceIdentifier(int errorCodeID, int subsystemID, int deviceTypeID, int deviceInstanceID)
        {
            ErrorCodeID = errorCodeID;
            SubsystemID = subsystemID;
            DeviceTypeID = deviceTypeID;
            DeviceInstanceID = deviceInstanceID;
        }
        /// <summary>
        /// The parameterless form leaves all four IDs at 0.
        /// </summary>
        public ErrorSubsystemDeviceIdentifier() { }
    }

    #region Table: ExportFiles, Data export related data objects
    [DataContract]
    public class DataExport
    {
        [DataMember]
        public  List<FileFormatOption> FileFormatOptions { get; set; }

        [DataMember]
        public DataExportArgs DataExportArgs { get; set; }

        /// <summary>
        /// Has no DataMember attribute, so it is not part of the contract and is not sent.
        /// </summary>
        internal System.Collections.ObjectModel.ReadOnlyCollection<string> exportFilesList;


        public DataExport()
        {
            // New instances start with an empty list. DataContractSerializer does not run
            // constructors, so a received message without this member leaves the list null.
            FileFormatOptions = new List<FileFormatOption>();
        }
    }

    [DataContract]
    public class FileFormatOption
    {
        [DataMember]
        public string TableName { get; set; }

        [DataMember]
        public string FileName { get; set; }

       [DataMember]
        public List<string> FormatColumnsForExcel { get; set; }
    }

    /// <summary>
    /// The KnownType list lets DataExport.DataExportArgs hold any of these five derived types
    /// through DataContractSerializer.
    /// </summary>
    [DataContract]
    [KnownType(typeof(EventParmsExportArgs))]
    [KnownType(typeof(ErrorNotificationExportArgs))]
    [KnownType(typeof(SysConfigExportArgs))]
    [KnownType(typeof(DiagnosticActivitiesExportArg))]
    [KnownType(typeof(EventPropertyExportArgs))]
    public abstract class DataExportArgs
    {
        /// <summary>
        /// Internal and not a DataMember, so it never crosses the wire.
        /// </summary>
        internal System.Collections.ObjectModel.ReadOnlyCollection<string> exportFilesList;

        protected DataExportArgs()
        {
        }
    }

    [DataContract]
    public class ErrorNotificationExportArgs : DataExportArgs
    {
        [DataMember]
        public List<DSID> InstrumentIDs { get; set; }

        [DataMember]
        public DateTimeOffset StartDate { get; set; }

        [DataMember]
        public DateTimeOffset EndDate { get; set; }

        public void Validate()
        {
            // Equal dates are allowed. When only one date is set, the MinValue check below lets it
            // through, and an unset end date (MinValue) skips the order check.
            if (EndDate != DateTimeOffset.MinValue && EndDate < StartDate)
                throw new DSArgumentException("EndDate should be later than StartDate.");
            if (EndDate == DateTimeOffset.MinValue && StartDate == DateTimeOffset.MinValue)
                throw new DSArgumentException("Either use start or end date.");
        }
    }

    [DataContract]
    public class EventParmsExportArgs : DataExportArgs
    {
        /// <summary>
        /// These export arguments are public fields rather than properties; DataContractSerializer
        /// handles both.
        /// </summary>
        [DataMember]
        public DSID InstrumentID;

        [DataMember]
        public List<DSID> InstrumentIDs;

        [DataMember]
        public List<Int64> ParmIDs;

        [DataMember]
        public Boolean PlatformLoggedOnly;

        [DataMember]
        public Boolean LatestOnly;

        [DataMember]
        public DateTimeOffset AsOfDate;

        [DataMember]
        public DateTimeOffset StartDate;

        [DataMember]
        public DateTimeOffset EndDate;

        [DataMember]
        public bool ForceParmSearch { get; set; }

        public EventParmsExportArgs()
        {
            // false is also the default for bool, so this assignment has the same effect as
            // leaving the value unset.
            ForceParmSearch = false;
        }
    }

    [DataContract]
    public class SysConfigExportArgs : DataExportArgs
    {
        [DataMember]
        public DateTimeOffset StartDate { get; set; }

        [DataMember]
        public DateTimeOffset EndDate { get; set; }

        /// <summary>
        /// Same rules as ErrorNotificationExportArgs.Validate: an end before the start throws, both
        /// dates left at MinValue throw, and equal dates pass.
        /// </summary>
        public void Validate()
        {
            if (EndDate != DateTimeOffset.MinValue && EndDate < StartDate)
                throw new DSArgumentException("EndDate should be later than StartDate.");
            if (EndDate == DateTimeOffset.MinValue && StartDate == DateTimeOffset.MinValue)
                throw new DSArgumentException("Either use start or end date.");
        }
    }

    [DataContract]
    public class DiagnosticActivitiesExportArg : DataExportArgs
    {
        [DataMember]
        public DateTimeOffset StartDate { get; set; }

        [DataMember]
        public DateTimeOffset EndDate { get; set; }

        /// <summary>
        /// Same rules again: an end earlier than the start fails, and so does leaving both dates at
        /// MinValue.
        /// </summary>
        public void Validate()
        {
            if (EndDate != DateTimeOffset.MinValue && EndDate < StartDate)
                throw new DSArgumentException("EndDate should be later than StartDate.");
            if (EndDate == DateTimeOffset.MinValue && StartDate == DateTimeOffset.MinValue)
                throw new DSArgumentException("Either use start or end date.");
        }
    }

    [DataContract]
    public class EventPropertyExportArgs : DataExportArgs
    {
        [DataMember]
        public DSID InstrumentID;

        [DataMember]
        public List<DSID> InstrumentIDs;

        [DataMember]
        public List<Int64> ParmIDs;

        [DataMember]
        public Boolean PlatformLoggedOnly;

        [DataMember]
        public Boolean LatestOnly;

        [DataMember]
        public DateTimeOffset AsOfDate;

        [DataMember]
        public DateTimeOffset StartDate;

        [DataMember]
        public DateTimeOffset EndDate;

        [DataMember]
        public bool ForceParmSearch { get; set; }

        public EventPropertyExportArgs()
        {
            // Sets false explicitly, the same value an unassigned bool already has.
            ForceParmSearch = false;
        }
    }

    #endregion

    #region Data Purge Service related

    /// <summary>
    /// Holds purge state as plain values with no logic. Unassigned DateTimeOffset members equal
    /// DateTimeOffset.MinValue and unassigned TimeSpan members are zero.
    /// </summary>
    [DataContract]
    public class DataPurgeStatus
    {
        [DataMember]
        public bool IsEnabled { get; set; }

        [DataMember]
        public bool IsSetToAutoStart { get; set; }

        [DataMember]
        public bool IsRunning { get; set; }

        [DataMember]
        public DateTimeOffset StartedRunningAt { get; set; }

        [DataMember]
        public string RunningPurgeType { get; set; }

        [DataMember]
        public DateTimeOffset LastDBPurgeStartedAt { get; set; }

        [DataMember]
        public TimeSpan LastDBPurgeDuration { get; set; }

        [DataMember]
        public DateTimeOffset LastFilePurgeStartedAt { get; set; }

        [DataMember]
        public TimeSpan LastFilePurgeDuration { get; set; }
    }

    #endregion
}
