using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;

namespace Rendario.DataServices.Types
{
    [KnownType(typeof(ILocation))]
    [KnownType(typeof(Location))]
    [KnownType(typeof(LocationXY))]
    [KnownType(typeof(LocationXYZ))]
    [KnownType(typeof(LocationXYZRTT))]
    [KnownType(typeof(LocationSite))]
    [KnownType(typeof(LocationSiteWithOffset))]
    [KnownType(typeof(LocationEnumerated))]
    [KnownType(typeof(LocationIndexed))]
    [KnownType(typeof(LocationRowColumn))]
    [KnownType(typeof(LocationMetrologyPoint))]
    [KnownType(typeof(LocationRegionOfInterest))]
    [KnownType(typeof(LocationDefect))]

    [DataContract()]
    public class LocationBase : ILocation, IEquatable<LocationBase>
    {
        //Constructor for LocationBase
        public LocationBase()
        {
            LocProps = new LocatorProperties();
        }
        /// <summary>
        /// Creates LocProps and sets the coordinate system type and location role.
        /// </summary>
        public LocationBase(CoordinateSystemType coordinateSystemType, LocationRole locationRole)
        {
            LocProps = new LocatorProperties();
            this.CoordinateSystemType = coordinateSystemType;
            this.LocationRole = locationRole;
        }

        [DataMember()]
        public LocationRole LocationRole { get; set; }
        [DataMember()]
        public CoordinateSystemType CoordinateSystemType { get; set; }
        [DataMember()]
        public LocatorType LocatorType { get; set; }
        [DataMember()]
        public LocatorProperties LocProps { get; set; }
        [DataMember()]
        internal bool IsDirty { get; set; }

        /// <summary>
        /// Any LocationBase subtype compares by the shared fields only, so two different subclasses
        /// with equal fields are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            //Can't compare mixed types !!
            if (obj is LocationBase)
                return Equals((LocationBase)obj);

            return false;
        }

        public bool Equals(LocationBase compareTo)
        {
            // Uses the overloaded ==, which checks references first, so this does not recurse.
            if (compareTo == (LocationBase)null)
            {
                return false;
            }

            // Compares values only, never the IsSet flags, so an unset 0 equals an explicitly set
            // 0. Both LocProps must be non-null.
            return (compareTo.LocatorType == this.LocatorType
                && compareTo.LocationRole == this.LocationRole
                && compareTo.CoordinateSystemType == this.CoordinateSystemType
                && compareTo.LocProps.Column == LocProps.Column
                && compareTo.LocProps.EnumerationName == LocProps.EnumerationName
                && compareTo.LocProps.Index == LocProps.Index
                && compareTo.LocProps.Row == LocProps.Row
                && compareTo.LocProps.X == LocProps.X
                && compareTo.LocProps.OffsetX == LocProps.OffsetX
                && compareTo.LocProps.Y == LocProps.Y
                && compareTo.LocProps.OffsetY == LocProps.OffsetY
                && compareTo.LocProps.Z == LocProps.Z
                && compareTo.LocProps.Rotation == LocProps.Rotation
                && compareTo.LocProps.TiltAlpha == LocProps.TiltAlpha
                && compareTo.LocProps.TiltBeta == LocProps.TiltBeta
                );
        }

        /// <summary>
        /// Null-safe: two nulls are equal, one null is unequal, avoiding a call on a null instance.
        /// </summary>
        public static bool operator ==(LocationBase x, LocationBase y)
        {
            // Check for the case where both x and y are null, or both are same instance
            if (object.ReferenceEquals(x, y)) return true;

            // Only one of them is null
            if (object.ReferenceEquals(x, null) || object.ReferenceEquals(y, null)) return false;

            return x.Equals(y);
        }

        public static bool operator !=(LocationBase x, LocationBase y)
        {
            return (!(x == y));
        }

        /// <summary>
        /// Hashes the same fields Equals compares except OffsetX and OffsetY, which is allowed
        /// since equal objects still hash alike. Arithmetic is unchecked, so overflow wraps.
        /// </summary>
        public override int GetHashCode()
        {
            //Use primes
            return (((((((((((LocatorType.GetHashCode() * 397
                ^ LocationRole.GetHashCode()) * 397
                ^ CoordinateSystemType.GetHashCode()) * 397
                ^ LocProps.Index) * 397
                ^ LocProps.X.GetHashCode()) * 397
                ^ LocProps.Y.GetHashCode()) * 397
                ^ LocProps.Z.GetHashCode()) * 397
                ^ LocProps.Rotation.GetHashCode()) * 397
                ^ LocProps.TiltAlpha.GetHashCode()) * 397
                ^ LocProps.TiltBeta.GetHashCode()) * 397
                ^ (LocProps.EnumerationName != null ? LocProps.EnumerationName.GetHashCode() : 0)) * 397
                ^ LocProps.Row) * 397
                ^ LocProps.Column;
        }

        /// <summary>
        /// Displays site name with Offsets in Microns..
        /// ** The GetSiteNames() method populates the offsets by reading subsite values.
        /// ** If offsets are not populated, this will display the undecorated site name.
        /// ** If you want to override the behavior and see the raw site name, use LocationSite.LocProps.EnumerationName property
        /// Examples Fully Populated:  Site( 234.5um, -134.5um )    Reduced Info: Site
        /// </summary>
        /// <returns>Decorated string identifying Site and offset</returns>
        public string ToFormattedSiteName()
        {
            // Both offsets must be marked set; with only one, the plain name is returned.
            if (this.LocProps.OffsetXIsSet && this.LocProps.OffsetYIsSet)
            {
                return FormatSiteName(LocProps.EnumerationName, LocProps.OffsetX, LocProps.OffsetY);
            }

            // Otherwise return what we've got...
            return FormatSiteName(LocProps.EnumerationName, null, null);
        }

        /// <summary>
        /// Formats the site name. This one will display offsets in microns if both offsets are passed
        /// </summary>
        /// <param name="siteName">Optional - defaults to empty string.</param>
        /// <param name="offsetX">Optional - what the offset is set to</param>
        /// <param name="offsetY">Optional - what the offset is set to</param>
        /// <param name="isForDownload">if the string should be formatted for downloading from server is true, formatted for display if false</param>
        internal static string FormatSiteName(string siteName, double? offsetX, double? offsetY, bool isForDownload = false)
        {
            // Offsets are in metres and shown in microns rounded to 3 places: offsetX 0.0002345
            // gives 234.5um. The culture comes from DSConstants so the decimal mark does not
            // follow the machine.
            siteName = siteName ?? string.Empty;

            if ((offsetX == null) || (offsetY == null))
            {
                return siteName;
            }
            else
            {
                // For download the spaces are dropped: "Site(234.5um,-134.5um)" instead of "Site
                // (234.5um, -134.5um)".
                string whiteSpace = (isForDownload ? string.Empty : " ");
                return String.Format(DSConstants.DSCultureInfo, "{0}{3}({1}um,{3}{2}um)", siteName, Math.Round(1e6 * offsetX.Value, 3), Math.Round(1e6 * offsetY.Value, 3), whiteSpace);
            }
        }

        /// <summary>
        /// Formats the site name. A null siteName is treated as the empty string.
        /// </summary>
        /// <param name="siteName">The site name to format</param>
        /// <param name="offsetX">Optional - the X offset, displayed in microns</param>
        /// <param name="offsetY">Optional - the Y offset, displayed in microns</param>
        /// <returns>the undecorated site name unless both offsets are set</returns>
        public static string FormatSiteName(string siteName, double? offsetX = null, double? offsetY = null)
        {
            // A null name becomes empty, so the result is never null; with both offsets it starts
            // with a space, as in " (1um, 2um)".
            siteName = siteName ?? string.Empty;

            if ((offsetX == null) || (offsetY == null))
            {
                return siteName;
            }
            else
            {
                return String.Format(DSConstants.DSCultureInfo, "{0} ({1}um, {2}um)", siteName, Math.Round(1e6 * offsetX.Value, 3), Math.Round(1e6 * offsetY.Value, 3));
            }
        }
    }

    [DataContract()]
    public class LocationIndexed : LocationBase
    {
        public LocationIndexed()
        {
            // Set before the Index is assigned by the chained constructors, so every
            // LocationIndexed reports Indexed.
            this.LocatorType = Rendario.DataServices.Types.LocatorType.Indexed;
        }

        public LocationIndexed(int index)
            : this()
        {
            // Writing through LocProps marks IndexIsSet, unlike a bare default constructor which
            // leaves it unset.
            this.Index = index;
        }

        public LocationIndexed(int index, CoordinateSystemType coordinateSystemType, LocationRole locationRole)
            : this(index)
        {
            CoordinateSystemType = coordinateSystemType;
            LocationRole = locationRole;
        }

        public int Index
        {
            get
            {
                return this.LocProps.Index;
            }
            set
            {
                this.LocProps.Index = value;
            }
        }
    }
}
