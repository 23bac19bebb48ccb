/*
 * Stores the coordinate, index, naming and measurement values of a location, and pairs every value
 * with a flag that records whether it has been assigned. Each internal property writes its private
 * field and raises its flag in the setter, and nothing in this class clears a flag, so once set it
 * stays set. The fields and flags are separate data members, so a serialized copy keeps both the
 * values and which of them were set. LocationBase reads the flags, for example decorating a site
 * name only when both offset flags are true, but it compares and hashes the raw values.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
    /// <summary>
    /// A internal class that holds the normal locator properties while keeping track of default values and 
    /// if the property has been set.
    /// Rev 730: This class can now handle RowColumn
    /// </summary>
    [DataContract()]
    public class LocatorProperties
    {
        // Sample Id
        [DataMember()]
        private int _index;
        /// <summary>
        /// Serialized on its own because the data contract serializer writes the private field
        /// directly and never runs the Index setter, so without this member the flag would come
        /// back false after a round trip.
        /// </summary>
        [DataMember()]
        internal bool IndexIsSet { get; set; }
        internal int Index
        {
            get
            {
                // Get...
                return _index;
            }
            set
            {
                // Set and set the flag...
                _index = value;
                // The flag rises even when the value equals the default, so after Index = 0 it
                // reads as set while a fresh instance reads as unset, though both return 0.
                IndexIsSet = true;
            }
        }

        // X...
        [DataMember()]
        private double _x;
        /// <summary>
        /// X, Y and Z follow the same pattern. Equals compares their values, never their flags, so
        /// an unset X of 0 equals an explicitly set X of 0.
        /// </summary>
        [DataMember()]
        internal bool XIsSet { get; set; }
        internal double X
        {
            get
            {
                // Get...
                return _x;
            }
            set
            {
                // Set and set the flag...
                _x = value;
                XIsSet = true;
            }
        }
        /// <summary>
        /// OffsetX and OffsetY feed ToFormattedSiteName, which adds the offsets only when both
        /// flags are set, so setting just OffsetX still gives the plain site name.
        /// </summary>
        [DataMember()]
        private double _offsetX;
        [DataMember()]
        internal bool OffsetXIsSet { get; set; }
        internal double OffsetX
        {
            get
            {
                // Get...
                return _offsetX;
            }
            set
            {
                // Set and set the flag...
                _offsetX = value;
                OffsetXIsSet = true;
            }
        }


        [DataMember()]
        private double _y;
        [DataMember()]
        internal bool YIsSet { get; set; }
        internal double Y
        {
            get
            {
                // Get...
                return _y;
            }
            set
            {
                // Set and set the flag...
                _y = value;
                YIsSet = true;
            }
        }

        // Center offset X and Y from row, col 1,1
        [DataMember()]
        private double _offsetY;
        /// <summary>
        /// When formatted, each offset is multiplied by 1e6 and rounded to three decimals, so an
        /// offset of 2e-6 is shown as 2um.
        /// </summary>
        [DataMember()]
        internal bool OffsetYIsSet { get; set; }
        internal double OffsetY
        {
            get
            {
                // Get...
                return _offsetY;
            }
            set
            {
                // Set and set the flag...
                _offsetY = value;
                OffsetYIsSet = true;
            }
        }

        // Z...
        [DataMember()]
        private double _z;
        [DataMember()]
        internal bool ZIsSet { get; set; }
        internal double Z
        {
            get
            {
                // Get...
                return _z;
            }
            set
            {
                // Set and set the flag...
                _z = value;
                ZIsSet = true;
            }
        }

        // Rotation...
        [DataMember()]
        private double _rotation;
        /// <summary>
        /// LocationBase compares and hashes Rotation and the two tilts the same way as the
        /// coordinates.
        /// </summary>
        [DataMember()]
        internal bool RotationIsSet { get; set; }
        internal double Rotation
        {
            get
            {
                // Get...
                return _rotation;
            }
            set
            {
                // Set and set the flag...
                _rotation = value;
                RotationIsSet = true;
            }
        }

        // TiltAlpha...
        [DataMember()]
        private double _tiltAlpha;
        [DataMember()]
        internal bool TiltAlphaIsSet { get; set; }
        internal double TiltAlpha
        {
            get
            {
                // Get...
                return _tiltAlpha;
            }
            set
            {
                // Set and set the flag...
                _tiltAlpha = value;
                TiltAlphaIsSet = true;
            }
        }

        // TiltBeta...
        [DataMember()]
        private double _tiltBeta;
        [DataMember()]
        internal bool TiltBetaIsSet { get; set; }
        internal double TiltBeta
        {
            get
            {
                // Get...
                return _tiltBeta;
            }
            set
            {
                // Set and set the flag...
                _tiltBeta = value;
                TiltBetaIsSet = true;
            }
        }

        // EnumerationName...
        [DataMember()]
        private string _enumerationName;
        /// <summary>
        /// Assigning null still sets the flag, so EnumerationNameIsSet can be true while the name
        /// is null.
        /// </summary>
        [DataMember()]
        internal bool EnumerationNameIsSet { get; set; }
        internal string EnumerationName
        {
            get
            {
                // Get...
                return _enumerationName;
            }
            set
            {
                // Set and set the flag...
                _enumerationName = value;
                EnumerationNameIsSet = true;
            }
        }

        // Row...
        [DataMember()]
        private int _row;
        /// <summary>
        /// Row and Column are separate values with separate flags, and nothing here ties one to the
        /// other.
        /// </summary>
        [DataMember()]
        internal bool RowIsSet { get; set; }
        internal int Row
        {
            get
            {
                // Get...
                return _row;
            }
            set
            {
                // Set and set the flag
                _row = value;
                RowIsSet = true;
            }
        }

        // Column...
        [DataMember()]
        private int _column;
        [DataMember()]
        internal bool ColumnIsSet { get; set; }
        internal int Column
        {
            get
            {
                // Get...
                return _column;
            }
            set
            {
                // Set and set the flag...
                _column = value;
                ColumnIsSet = true;
            }
        }

        // Score...
        [DataMember()]
        private double _score;
        /// <summary>
        /// Score, Height, Width, Description and DefectClassCode are not among the values
        /// LocationBase.Equals compares, so two locations that differ only in these are equal.
        /// </summary>
        [DataMember()]
        internal bool ScoreIsSet { get; set; }
        internal double Score
        {
            get
            {
                return _score;
            }
            set
            {
                _score = value;
                ScoreIsSet = true;
            }
        }

        // Height...
        [DataMember()]
        private double _height;
        [DataMember()]
        internal bool HeightIsSet { get; set; }
        internal double Height
        {
            get
            {
                return _height;
            }
            set
            {
                _height = value;
                HeightIsSet = true;
            }
        }

        // Width...
        [DataMember()]
        private double _width;
        [DataMember()]
        internal bool WidthIsSet { get; set; }
        internal double Width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
                WidthIsSet = true;
            }
        }
        // Description...
        [DataMember()]
        private string _description;
        /// <summary>
        /// As with EnumerationName, a null description still marks the flag.
        /// </summary>
        [DataMember()]
        internal bool DescriptionIsSet { get; set; }
        internal string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
                DescriptionIsSet = true;
            }
        }
        // DefectClassCode...
        [DataMember()]
        private int _defectClassCode;
        /// <summary>
        /// A plain int code, and no range is enforced here.
        /// </summary>
        [DataMember()]
        internal bool DefectClassCodeIsSet { get; set; }
        internal int DefectClassCode
        {
            get
            {
                return _defectClassCode;
            }
            set
            {
                _defectClassCode = value;
                DefectClassCodeIsSet = true;
            }
        }

        /// <summary>
        /// A new instance holds 0 or null in every value and false in every flag.
        /// </summary>
        public LocatorProperties()
        {


        }
    }
}
