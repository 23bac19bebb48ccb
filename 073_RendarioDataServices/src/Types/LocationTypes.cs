/*
 * Defines location shapes for data contracts and the keyed collections that hold them. Each shaped
 * subclass of LocationBase fixes its LocatorType in its parameterless constructor and exposes a
 * fixed set of components, all read and written through the inherited LocProps. Location instead
 * exposes every component and lets each constructor overload choose the LocatorType.
 * LocationCollection stores locations in a dictionary under integer keys it mostly assigns itself,
 * keeps a dirty flag on the collection and on each member, and can refuse additions once saved.
 * Its typed subclasses only add per-shape Add overloads. Locator is an obsolete flat contract
 * filled from any ILocation.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
    [DataContract]
    public class LocationEnumerated : LocationBase
    {
        /// <summary>
        /// Every value constructor chains back to this one, so LocatorType is fixed before any
        /// component is written.
        /// </summary>
        public LocationEnumerated()
        {
            LocatorType = LocatorType.Enumerated;
        }

        /// <summary>
        /// Assigns the name as given, null or empty included, unlike LocationSite, which skips
        /// empty names.
        /// </summary>
        public LocationEnumerated(String enumerationName)
            : this()
        {
            EnumerationName = enumerationName;
        }

        /// <summary>
        /// Construction runs in this order: LocationBase, then the parameterless constructor
        /// setting LocatorType, then the value constructor, and only then the coordinate system and
        /// role.
        /// </summary>
        public LocationEnumerated(String enumerationName, CoordinateSystemType coordinateSystemType, LocationRole locationRole)
            : this(enumerationName)
        {
            CoordinateSystemType = coordinateSystemType;
            LocationRole = locationRole;
        }

        /// <summary>
        /// The value lives in the inherited LocProps, so this property is only a typed view onto
        /// it; the other location classes route their components the same way.
        /// </summary>
        public String EnumerationName
        {
            get { return LocProps.EnumerationName; }
            set { LocProps.EnumerationName = value; }
        }
    }

    [DataContract]
    public class LocationXY : LocationBase
    {
        public LocationXY()
        {
            LocatorType = LocatorType.XY;
        }

        public LocationXY(Double x, Double y)
            : this()
        {
            X = x;
            Y = y;
        }

        public LocationXY(Double x, Double y, CoordinateSystemType coordinateSystemType, LocationRole locationRole)
            : this(x, y)
        {
            CoordinateSystemType = coordinateSystemType;
            LocationRole = locationRole;
        }

        public Double X
        {
            get { return LocProps.X; }
            set { LocProps.X = value; }
        }

        public Double Y
        {
            get { return LocProps.Y; }
            set { LocProps.Y = value; }
        }
    }

    [DataContract]
    public class LocationXYZ : LocationBase
    {
        public LocationXYZ()
        {
            LocatorType = LocatorType.XYZ;
        }

        public LocationXYZ(Double x, Double y, Double z)
            : this()
        {
            X = x;
            Y = y;
            Z = z;
        }

        public LocationXYZ(Double x, Double y, Double z, CoordinateSystemType coordinateSystemType, LocationRole locationRole)
            : this(x, y, z)
        {
            CoordinateSystemType = coordinateSystemType;
            LocationRole = locationRole;
        }

        public Double X
        {
            get { return LocProps.X; }
            set { LocProps.X = value; }
        }

        public Double Y
        {
            get { return LocProps.Y; }
            set { LocProps.Y = value; }
        }

        public Double Z
        {
            get { return LocProps.Z; }
            set { LocProps.Z = value; }
        }
    }

    [DataContract]
    public class LocationXYZRTT : LocationBase
    {
        public LocationXYZRTT()
        {
            LocatorType = LocatorType.XYZRTT;
        }

        /// <summary>
        /// A null argument leaves that component as LocProps held it after construction, so a
        /// caller can pass, for example, only x and rotation and null for the rest.
        /// </summary>
        public LocationXYZRTT(Double? x, Double? y, Double? z, Double? rotation, Double? tiltAlpha, Double? tiltBeta)
            : this()
        {
            if (x.HasValue) X = x.Value;
            if (y.HasValue) Y = y.Value;
            if (z.HasValue) Z = z.Value;
            if (rotation.HasValue) Rotation = rotation.Value;
            if (tiltAlpha.HasValue) TiltAlpha = tiltAlpha.Value;
            if (tiltBeta.HasValue) TiltBeta = tiltBeta.Value;
        }

        public LocationXYZRTT(Double? x, Double? y, Double? z, Double? rotation, Double? tiltAlpha, Double? tiltBeta, CoordinateSystemType coordinateSystemType, LocationRole locationRole)
            : this(x, y, z, rotation, tiltAlpha, tiltBeta)
        {
            CoordinateSystemType = coordinateSystemType;
            LocationRole = locationRole;
        }

        public Double X
        {
            get { return LocProps.X; }
            set { LocProps.X = value; }
        }

        public Double Y
        {
            get { return LocProps.Y; }
            set { LocProps.Y = value; }
        }

        public Double Z
        {
            get { return LocProps.Z; }
            set { LocProps.Z = value; }
        }

        public Double Rotation
        {
            get { return LocProps.Rotation; }
            set { LocProps.Rotation = value; }
        }

        public Double TiltAlpha
        {
            get { return LocProps.TiltAlpha; }
            set { LocProps.TiltAlpha = value; }
        }

        public Double TiltBeta
        {
            get { return LocProps.TiltBeta; }
            set { LocProps.TiltBeta = value; }
        }
    }

    [DataContract]
    public class LocationSite : LocationBase
    {
        public LocationSite()
        {
            LocatorType = LocatorType.Site;
        }

        /// <summary>
        /// Null and empty names both leave EnumerationName unassigned, because only a non-empty
        /// string is copied.
        /// </summary>
        public LocationSite(Double? x, Double? y, Double? z, Double? rotation, Double? tiltAlpha, Double? tiltBeta, String name)
            : this()
        {
            if (x.HasValue) X = x.Value;
            if (y.HasValue) Y = y.Value;
            if (z.HasValue) Z = z.Value;
            if (rotation.HasValue) Rotation = rotation.Value;
            if (tiltAlpha.HasValue) TiltAlpha = tiltAlpha.Value;
            if (tiltBeta.HasValue) TiltBeta = tiltBeta.Value;
            if (!String.IsNullOrEmpty(name)) EnumerationName = name;
        }

        public LocationSite(Double? x, Double? y, Double? z, Double? rotation, Double? tiltAlpha, Double? tiltBeta, String name, CoordinateSystemType coordinateSystemType, LocationRole locationRole)
            : this(x, y, z, rotation, tiltAlpha, tiltBeta, name)
        {
            CoordinateSystemType = coordinateSystemType;
            LocationRole = locationRole;
        }

        public Double X
        {
            get { return LocProps.X; }
            set { LocProps.X = value; }
        }

        public Double Y
        {
            get { return LocProps.Y; }
            set { LocProps.Y = value; }
        }

        public Double Z
        {
            get { return LocProps.Z; }
            set { LocProps.Z = value; }
        }

        public Double Rotation
        {
            get { return LocProps.Rotation; }
            set { LocProps.Rotation = value; }
        }

        public Double TiltAlpha
        {
            get { return LocProps.TiltAlpha; }
            set { LocProps.TiltAlpha = value; }
        }

        public Double TiltBeta
        {
            get { return LocProps.TiltBeta; }
            set { LocProps.TiltBeta = value; }
        }

        public String EnumerationName
        {
            get { return LocProps.EnumerationName; }
            set { LocProps.EnumerationName = value; }
        }
    }

    [DataContract]
    public class LocationSiteWithOffset : LocationSite
    {
        /// <summary>
        /// LocationSite() runs implicitly first and sets Site, which this body then replaces with
        /// SiteWithOffset.
        /// </summary>
        public LocationSiteWithOffset()
        {
            LocatorType = LocatorType.SiteWithOffset;
        }

        /// <summary>
        /// Here base(...) runs LocationSite's constructor chain, which sets LocatorType to Site and
        /// never to SiteWithOffset. A location built through this constructor would therefore report
        /// Site, so the body then sets LocatorType to SiteWithOffset.
        /// </summary>
        public LocationSiteWithOffset(Double? x, Double? y, Double? z, Double? rotation, Double? tiltAlpha, Double? tiltBeta, String name, Double? offsetX, Double? offsetY)
            : base(x, y, z, rotation, tiltAlpha, tiltBeta, name)
        {
            LocatorType = LocatorType.SiteWithOffset;
            if (offsetX.HasValue) OffsetX = offsetX.Value;
            if (offsetY.HasValue) OffsetY = offsetY.Value;
        }

        public LocationSiteWithOffset(Double? x, Double? y, Double? z, Double? rotation, Double? tiltAlpha, Double? tiltBeta, String name, Double? offsetX, Double? offsetY, CoordinateSystemType coordinateSystemType, LocationRole locationRole)
            : this(x, y, z, rotation, tiltAlpha, tiltBeta, name, offsetX, offsetY)
        {
            CoordinateSystemType = coordinateSystemType;
            LocationRole = locationRole;
        }

        public Double OffsetX
        {
            get { return LocProps.OffsetX; }
            set { LocProps.OffsetX = value; }
        }

        public Double OffsetY
        {
            get { return LocProps.OffsetY; }
            set { LocProps.OffsetY = value; }
        }
    }

    [DataContract]
    public class LocationRowColumn : LocationBase
    {
        public LocationRowColumn()
        {
            LocatorType = LocatorType.RowColumn;
        }

        public LocationRowColumn(Int32 row, Int32 column)
            : this()
        {
            Row = row;
            Column = column;
        }

        public LocationRowColumn(Int32 row, Int32 column, CoordinateSystemType coordinateSystemType, LocationRole locationRole)
            : this(row, column)
        {
            CoordinateSystemType = coordinateSystemType;
            LocationRole = locationRole;
        }

        public Int32 Row
        {
            get { return LocProps.Row; }
            set { LocProps.Row = value; }
        }

        public Int32 Column
        {
            get { return LocProps.Column; }
            set { LocProps.Column = value; }
        }
    }

    [DataContract]
    public class LocationMetrologyPoint : LocationBase
    {
        public Double X
        {
            get { return LocProps.X; }
            set { LocProps.X = value; }
        }

        public Double Y
        {
            get { return LocProps.Y; }
            set { LocProps.Y = value; }
        }

        public Double Score
        {
            get { return LocProps.Score; }
            set { LocProps.Score = value; }
        }

        public Double Rotation
        {
            get { return LocProps.Rotation; }
            set { LocProps.Rotation = value; }
        }

        public LocationMetrologyPoint()
        {
            LocatorType = LocatorType.MetrologyPoint;
        }

        public LocationMetrologyPoint(Double x, Double y, Double score)
            : this()
        {
            X = x;
            Y = y;
            Score = score;
        }

        /// <summary>
        /// This constructor chains to the parameterless one rather than to the three-value
        /// overload, so all four values are assigned here.
        /// </summary>
        public LocationMetrologyPoint(Double x, Double y, Double score, Double rotation)
            : this()
        {
            X = x;
            Y = y;
            Score = score;
            Rotation = rotation;
        }
    }

    [DataContract]
    public class LocationRegionOfInterest : LocationBase
    {
        public Double X
        {
            get { return LocProps.X; }
            set { LocProps.X = value; }
        }

        public Double Y
        {
            get { return LocProps.Y; }
            set { LocProps.Y = value; }
        }

        public Double Height
        {
            get { return LocProps.Height; }
            set { LocProps.Height = value; }
        }

        public Double Width
        {
            get { return LocProps.Width; }
            set { LocProps.Width = value; }
        }

        public Double Rotation
        {
            get { return LocProps.Rotation; }
            set { LocProps.Rotation = value; }
        }

        public LocationRegionOfInterest()
        {
            LocatorType = LocatorType.RegionOfInterest;
        }

        /// <summary>
        /// The arguments take height before width, so swapping them stores a region with its
        /// dimensions transposed.
        /// </summary>
        public LocationRegionOfInterest(Double x, Double y, Double height, Double width)
            : this()
        {
            X = x;
            Y = y;
            Height = height;
            Width = width;
        }

        /// <summary>
        /// The angle argument is stored as Rotation.
        /// </summary>
        public LocationRegionOfInterest(Double x, Double y, Double height, Double width, Double angle)
            : this()
        {
            X = x;
            Y = y;
            Height = height;
            Width = width;
            Rotation = angle;
        }
    }

    [DataContract]
    public class LocationDefect : LocationSiteWithOffset
    {
        public Int32 Index
        {
            get { return LocProps.Index; }
            set { LocProps.Index = value; }
        }

        public String Description
        {
            get { return LocProps.Description; }
            set { LocProps.Description = value; }
        }

        public Int32 DefectClassCode
        {
            get { return LocProps.DefectClassCode; }
            set { LocProps.DefectClassCode = value; }
        }

        /// <summary>
        /// LocatorType is assigned three times during construction: LocationSite() sets Site,
        /// LocationSiteWithOffset() sets SiteWithOffset, and this body sets Defect, which is the
        /// value kept.
        /// </summary>
        public LocationDefect()
        {
            LocatorType = LocatorType.Defect;
        }

        /// <summary>
        /// Only the index is always stored. A null class code or an empty description leaves that
        /// component unassigned, and no coordinates or offsets are set.
        /// </summary>
        public LocationDefect(Int32 index, Int32? defectClassCode, String description)
            : this()
        {
            Index = index;
            if (defectClassCode.HasValue) DefectClassCode = defectClassCode.Value;
            if (!String.IsNullOrEmpty(description)) Description = description;
        }

        /// <summary>
        /// Sets the site name and offsets but not X, Y, Z, rotation or tilts, which keep the values
        /// LocProps starts with.
        /// </summary>
        public LocationDefect(String name, Double offsetX, Double offsetY, Int32 index, Int32? defectClassCode, String description)
            : this()
        {
            if (!String.IsNullOrEmpty(name)) EnumerationName = name;
            OffsetX = offsetX;
            OffsetY = offsetY;
            Index = index;
            if (defectClassCode.HasValue) DefectClassCode = defectClassCode.Value;
            if (!String.IsNullOrEmpty(description)) Description = description;
        }
    }

    /// <summary>
    /// Unlike the shaped subclasses, the parameterless constructor leaves LocatorType as
    /// LocationBase set it, and each value constructor chooses the type.
    /// </summary>
    [DataContract]
    public class Location : LocationBase
    {
        public Location()
            : base()
        {
        }

        /// <summary>
        /// Sets only the type; every component keeps its starting value.
        /// </summary>
        public Location(LocatorType type)
            : this()
        {
            LocatorType = type;
        }

        public Location(Int32 index)
            : this()
        {
            LocatorType = LocatorType.Indexed;
            Index = index;
        }
        public Location(String enumerationName)
            : this()
        {
            LocatorType = LocatorType.Enumerated;
            EnumerationName = enumerationName;
        }

        /// <summary>
        /// Each coordinate overload sets LocatorType first and then fills the components through
        /// initializeLocation, passing null for every component that overload does not take.
        /// </summary>
        public Location(Double x, Double y)
            : this()
        {
            LocatorType = LocatorType.XY;
            initializeLocation(x, y, null, null, null, null, null, null, null);
        }
        public Location(Double x, Double y, Double z)
            : this()
        {
            LocatorType = LocatorType.XYZ;
            initializeLocation(x, y, z, null, null, null, null, null, null);
        }
        public Location(Double? x, Double? y, Double? z, Double? rotation, Double? tiltAlpha, Double? tiltBeta)
            : this()
        {
            LocatorType = LocatorType.XYZRTT;
            initializeLocation(x, y, z, rotation, tiltAlpha, tiltBeta, null, null, null);
        }
        public Location(Double? x, Double? y, Double? z, Double? rotation, Double? tiltAlpha, Double? tiltBeta, String name)
            : this()
        {
            LocatorType = LocatorType.Site;
            initializeLocation(x, y, z, rotation, tiltAlpha, tiltBeta, name, null, null);
        }

        public Location(Double? x, Double? y, Double? z, Double? rotation, Double? tiltAlpha, Double? tiltBeta, String name, Double? offsetX, Double? offsetY)
            : this()
        {
            LocatorType = LocatorType.SiteWithOffset;
            initializeLocation(x, y, z, rotation, tiltAlpha, tiltBeta, name, offsetX, offsetY);
        }

        /// <summary>
        /// Row and column are written directly because initializeLocation handles only the
        /// coordinate, name and offset components.
        /// </summary>
        public Location(Int32 row, Int32 column)
            : this()
        {
            LocatorType = LocatorType.RowColumn;
            Row = row;
            Column = column;
        }

        /// <summary>
        /// Copies only the arguments that have a value, and the name only when it is non-empty, so
        /// null arguments never overwrite existing components. For example, (1.5, 2.0, null, …)
        /// sets X and Y and nothing else.
        /// </summary>
        private void initializeLocation(Double? x, Double? y, Double? z, Double? rotation, Double? tiltAlpha, Double? tiltBeta, String name, Double? offsetX, Double? offsetY)
        {
            if (x.HasValue) X = x.Value;
            if (y.HasValue) Y = y.Value;
            if (z.HasValue) Z = z.Value;
            if (rotation.HasValue) Rotation = rotation.Value;
            if (tiltAlpha.HasValue) TiltAlpha = tiltAlpha.Value;
            if (tiltBeta.HasValue) TiltBeta = tiltBeta.Value;
            if (!String.IsNullOrEmpty(name)) EnumerationName = name;
            if (offsetX.HasValue) OffsetX = offsetX.Value;
            if (offsetY.HasValue) OffsetY = offsetY.Value;
        }

        /// <summary>
        /// Rebuilds a Location from a Locator by copying the type, X, Y, Z, rotation, tilts, name
        /// and index.
        /// </summary>
        internal Location(Locator locator)
        {
            LocatorType = locator.LocatorType;
            X = locator.X;
            Y = locator.Y;
            Z = locator.Z;
            Rotation = locator.Rotation;
            TiltAlpha = locator.TiltAlpha;
            TiltBeta = locator.TiltBeta;
            EnumerationName = locator.EnumerationName;
            Index = locator.Index;
        }

        public Int32 Index
        {
            get { return LocProps.Index; }
            set { LocProps.Index = value; }
        }

        public Double X
        {
            get { return LocProps.X; }
            set { LocProps.X = value; }
        }

        public Double OffsetX
        {
            get { return LocProps.OffsetX; }
            set { LocProps.OffsetX = value; }
        }

        public Double Y
        {
            get { return LocProps.Y; }
            set { LocProps.Y = value; }
        }

        public Double OffsetY
        {
            get { return LocProps.OffsetY; }
            set { LocProps.OffsetY = value; }
        }

        public Double Z
        {
            get { return LocProps.Z; }
            set { LocProps.Z = value; }
        }

        public Double Rotation
        {
            get { return LocProps.Rotation; }
            set { LocProps.Rotation = value; }
        }

        public Double TiltAlpha
        {
            get { return LocProps.TiltAlpha; }
            set { LocProps.TiltAlpha = value; }
        }

        public Double TiltBeta
        {
            get { return LocProps.TiltBeta; }
            set { LocProps.TiltBeta = value; }
        }

        public String EnumerationName
        {
            get { return LocProps.EnumerationName; }
            set { LocProps.EnumerationName = value; }
        }

        public Int32 Row
        {
            get { return LocProps.Row; }
            set { LocProps.Row = value; }
        }

        public Int32 Column
        {
            get { return LocProps.Column; }
            set { LocProps.Column = value; }
        }

        /// <summary>
        /// Score, Height, Width, Description and DefectClassCode are also exposed here, so a
        /// Location can hold any component whatever its LocatorType; nothing here checks that a
        /// component fits the type.
        /// </summary>
        public Double Score
        {
            get { return LocProps.Score; }
            set { LocProps.Score = value; }
        }

        public Double Height
        {
            get { return LocProps.Height; }
            set { LocProps.Height = value; }
        }

        public Double Width
        {
            get { return LocProps.Width; }
            set { LocProps.Width = value; }
        }

        public String Description
        {
            get { return LocProps.Description; }
            set { LocProps.Description = value; }
        }

        public Int32 DefectClassCode
        {
            get { return LocProps.DefectClassCode; }
            set { LocProps.DefectClassCode = value; }
        }
    }

    /// <summary>
    /// Every property is its own auto-property and DataMember, unlike the Location classes, which
    /// route through LocProps. The Obsolete attribute makes the compiler warn at each use.
    /// </summary>
    [DataContract]
    [Obsolete("Use a specific subtype of LocationBase instead.")]
    public class Locator
    {
        public Locator()
        {
        }

        /// <summary>
        /// Reads from location.LocProps and copies the type, X, Y, Z, rotation, tilts, name and
        /// index; a null location throws NullReferenceException on the first line.
        /// </summary>
        public Locator(ILocation location)
        {
            LocatorType = location.LocatorType;
            X = location.LocProps.X;
            Y = location.LocProps.Y;
            Z = location.LocProps.Z;
            Rotation = location.LocProps.Rotation;
            TiltAlpha = location.LocProps.TiltAlpha;
            TiltBeta = location.LocProps.TiltBeta;
            EnumerationName = location.LocProps.EnumerationName;
            Index = location.LocProps.Index;
        }

        [DataMember]
        public LocatorType LocatorType { get; set; }

        [DataMember]
        public Int32 Index { get; set; }

        [DataMember]
        public Double X { get; set; }

        [DataMember]
        public Double OffsetX { get; set; }

        [DataMember]
        public Double Y { get; set; }

        [DataMember]
        public Double OffsetY { get; set; }

        [DataMember]
        public Double Z { get; set; }

        [DataMember]
        public Double Rotation { get; set; }

        [DataMember]
        public Double TiltAlpha { get; set; }

        [DataMember]
        public Double TiltBeta { get; set; }

        [DataMember]
        public String EnumerationName { get; set; }

        [DataMember]
        public Int32 Row { get; set; }

        [DataMember]
        public Int32 Column { get; set; }
    }

    /// <summary>
    /// The KnownType list lets DataContractSerializer accept any of the typed collection subclasses
    /// where a LocationCollection is declared; a new typed subclass has to be added here before it
    /// can be serialized.
    /// </summary>
    [DataContract]
    [KnownType(typeof(LocationCollectionXY))]
    [KnownType(typeof(LocationCollectionXYZ))]
    [KnownType(typeof(LocationCollectionXYZRTT))]
    [KnownType(typeof(LocationCollectionSite))]
    [KnownType(typeof(LocationCollectionSiteWithOffset))]
    [KnownType(typeof(LocationCollectionEnumerated))]
    [KnownType(typeof(LocationCollectionIndexed))]
    [KnownType(typeof(LocationCollectionRowColumn))]
    [KnownType(typeof(LocationCollectionMetrologyPoint))]
    [KnownType(typeof(LocationCollectionRegionOfInterest))]
    [KnownType(typeof(LocationCollectionDefect))]
    public class LocationCollection
    {
        /// <summary>
        /// Maps each location's key to the location. Automatic keys come from _nextLocationNumber,
        /// which never steps back after Remove, so removed keys are not handed out again until
        /// Clear.
        /// </summary>
        [DataMember]
        protected internal Dictionary<Int32, LocationBase> _locationDictionary;

        /// <summary>
        /// The next automatic key. It only grows, and Clear is the one place that resets it to
        /// zero.
        /// </summary>
        [DataMember]
        protected Int32 _nextLocationNumber;

        /// <summary>
        /// When true, Add(LocationBase) refuses new entries while the collection is clean and
        /// non-empty; the constructor starts it false.
        /// </summary>
        [DataMember]
        protected internal Boolean _readOnlyAfterSave;

        private Boolean _isDirty;
        /// <summary>
        /// Setting false also clears IsDirty on every stored location, so the whole collection is
        /// marked clean in one step. Setting true changes only the collection's own flag. The null
        /// check lets the flag be set while no dictionary exists yet.
        /// </summary>
        [DataMember]
        internal Boolean IsDirty
        {
            get { return _isDirty; }
            set
            {
                _isDirty = value;
                if (!value && _locationDictionary != null)
                {
                    foreach (KeyValuePair<Int32, LocationBase> location in _locationDictionary)
                    {
                        location.Value.IsDirty = false;
                    }
                }
            }
        }

        public Int32 Count
        {
            get { return _locationDictionary.Count; }
        }

        public LocationCollection()
        {
            _locationDictionary = new Dictionary<Int32, LocationBase>();
            _readOnlyAfterSave = false;
        }

        /// <summary>
        /// The add is refused only when read-only-after-save is on, the collection is clean and it
        /// already holds entries, so an empty or already-dirty collection still accepts locations.
        /// The exception is thrown before anything changes.
        /// </summary>
        public void Add(LocationBase location)
        {
            if (_readOnlyAfterSave && !IsDirty && Count > 0) throw new DSReadOnlyViolationException("Locations cannot be modified after the object is saved.");
            IsDirty = true;
            // The location is stored under the current counter, which then advances. With the
            // counter at 0, the location gets key 0 and the counter becomes 1, so the next line
            // finds it again at _nextLocationNumber - 1.
            _locationDictionary.Add(_nextLocationNumber++, location);
            _locationDictionary[_nextLocationNumber - 1].IsDirty = true;
        }


        /// <summary>
        /// Uses a key the caller chooses and marks both the collection and the location dirty. This
        /// path makes no read-only check, and a key that is already present makes Dictionary.Add
        /// throw ArgumentException.
        /// </summary>
        public void Add(Int32 key, LocationBase location)
        {
            Add(key, location, true);
        }

        /// <summary>
        /// With setDirty false, the collection flag stays as it is and the location is stored
        /// clean, so entries can be added without making the collection look changed.
        /// </summary>
        internal void Add(Int32 key, LocationBase location, Boolean setDirty)
        {
            if (setDirty) IsDirty = true;
            _locationDictionary.Add(key, location);
            _locationDictionary[key].IsDirty = setDirty;
            // Keeps the automatic counter ahead of every key seen. A key at or above the counter
            // moves it to key + 1, and a lower key still raises it by one. Starting from 0, Add(3,
            // …) gives 4, then Add(1, …) gives 5, and the next Add(location) uses key 5.
            _nextLocationNumber = key < _nextLocationNumber ? ++_nextLocationNumber : _nextLocationNumber = key + 1;
        }

        /// <summary>
        /// Dictionary.Remove ignores a missing key, but the collection is still marked dirty.
        /// </summary>
        public void Remove(Int32 locatorKey)
        {
            _locationDictionary.Remove(locatorKey);
            IsDirty = true;
        }

        /// <summary>
        /// Removes only the first location, in dictionary enumeration order, whose EnumerationName
        /// equals name by ordinal comparison; a null name matches a location whose name is null. If
        /// nothing matches, nothing changes and IsDirty keeps its value.
        /// </summary>
        public void Remove(String name)
        {
            foreach (KeyValuePair<Int32, LocationBase> kv in _locationDictionary)
            {
                if (kv.Value.LocProps.EnumerationName == name)
                {
                    _locationDictionary.Remove(kv.Key);
                    IsDirty = true;
                    // Returning right after the removal stops the loop before it moves on over the
                    // changed dictionary, and it limits the effect to one match.
                    return;
                }
            }
        }

        /// <summary>
        /// Offsets must match exactly, because CompareTo returns 0 only for equal values and,
        /// unlike ==, also for two NaN values. A location at offset 0.1 is not removed by a call
        /// that passes 0.1000001.
        /// </summary>
        public void Remove(String name, Double offsetX, Double offsetY)
        {
            foreach (KeyValuePair<Int32, LocationBase> kv in _locationDictionary)
            {
                if (kv.Value.LocProps.EnumerationName == name &&
                    (kv.Value.LocProps.OffsetX.CompareTo(offsetX) == 0 &&
                    kv.Value.LocProps.OffsetY.CompareTo(offsetY) == 0))
                {
                    _locationDictionary.Remove(kv.Key);
                    IsDirty = true;
                    return;
                }
            }
        }

        public void Clear()
        {
            // Clearing also resets the counter, so automatic keys start again at 0.
            _locationDictionary.Clear();
            IsDirty = true;
            _nextLocationNumber = 0;
        }

        /// <summary>
        /// Looks up by key, not by position; a key that is absent throws KeyNotFoundException.
        /// </summary>
        internal LocationBase this[Int32 index]
        {
            get { return _locationDictionary[index]; }
        }

        /// <summary>
        /// A live view of the dictionary, so later adds and removes show through it; its order
        /// follows Dictionary enumeration and is not guaranteed to be key order.
        /// </summary>
        public Dictionary<Int32, LocationBase>.ValueCollection Values
        {
            get { return _locationDictionary.Values; }
        }
    }

    /// <summary>
    /// Each typed collection adds an overload for its own location class that forwards to
    /// Add(LocationBase), so the read-only check and automatic keys still apply. The base overload
    /// stays public, and an argument of another location class binds to it, so these overloads do
    /// not restrict the element type.
    /// </summary>
    [DataContract]
    public class LocationCollectionXY : LocationCollection
    {
        public void Add(LocationXY location)
        {
            base.Add(location);
        }
    }

    [DataContract]
    public class LocationCollectionXYZ : LocationCollection
    {
        public void Add(LocationXYZ location)
        {
            base.Add(location);
        }
    }

    [DataContract]
    public class LocationCollectionXYZRTT : LocationCollection
    {
        public void Add(LocationXYZRTT location)
        {
            base.Add(location);
        }
    }

    [DataContract]
    public class LocationCollectionSite : LocationCollection
    {
        public void Add(LocationSite location)
        {
            base.Add(location);
        }
    }

    [DataContract]
    public class LocationCollectionSiteWithOffset : LocationCollection
    {
        public void Add(LocationSiteWithOffset location)
        {
            base.Add(location);
        }
    }
    [DataContract]
    public class LocationCollectionEnumerated : LocationCollection
    {
        public void Add(LocationEnumerated location)
        {
            base.Add(location);
        }
    }

    [DataContract]
    public class LocationCollectionIndexed : LocationCollection
    {
        public void Add(LocationIndexed location)
        {
            base.Add(location);
        }
    }

    [DataContract]
    public class LocationCollectionRowColumn : LocationCollection
    {
        public void Add(LocationRowColumn location)
        {
            base.Add(location);
        }
    }

    [DataContract]
    public class LocationCollectionMetrologyPoint : LocationCollection
    {
        public void Add(LocationMetrologyPoint location)
        {
            base.Add(location);
        }
    }

    [DataContract]
    public class LocationCollectionRegionOfInterest : LocationCollection
    {
        public void Add(LocationRegionOfInterest location)
        {
            base.Add(location);
        }
    }

    /// <summary>
    /// A LocationDefect is also a LocationSiteWithOffset, so LocationCollectionSiteWithOffset's
    /// typed overload accepts defects as well.
    /// </summary>
    [DataContract]
    public class LocationCollectionDefect : LocationCollection
    {
        public void Add(LocationDefect location)
        {
            base.Add(location);
        }
    }
}
