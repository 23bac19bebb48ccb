/*
 * Holds the settings for a STEM image acquisition: a required dwell time plus optional detector
 * type names, detector segment handles, scan region, image size and an automatic beam blank
 * switch. Values sit in StructureBase slots keyed by StemAcquisitionSettingsMembers. The two lists
 * are kept inside ListStringWrapper and ListDetectorSegmentWrapper objects, and their properties
 * convert between a plain List and the wrapper on every get and set. Region is a nested structure,
 * and the scalar members use the same boxing pattern as the other settings structures.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.Serialization.CSharp;
using System.Collections.Generic;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Libraries.TemMicroscope._StructuresShell
{
    public class StemAcquisitionSettings : StructureBase
    {
        public StemAcquisitionSettings()
            : base("StemAcquisitionSettings")
        {
            // DwellTime is the only member with a default value and a false flag; the other five
            // start as null with a true flag.
            InitItem((int)StemAcquisitionSettingsMembers.DwellTime, DataType.Double, (object)0.0, false);
            // Lists are declared as ListPrimaryId of an element type: plain strings here, and
            // handles to "DetectorSegment" dynamic objects on the next line.
            InitItem((int)StemAcquisitionSettingsMembers.DetectorTypes, new DataTypeDefinition(DataType.ListPrimaryId, DataType.String), null, true);
            InitItem((int)StemAcquisitionSettingsMembers.DetectorSegments, new DataTypeDefinition(DataType.ListPrimaryId, new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "DetectorSegment")), null, true);
            // Region is declared as a nested structure named "Region", so the slot holds a
            // Structures.Region instance rather than a list or primitive.
            InitItem((int)StemAcquisitionSettingsMembers.Region, new DataTypeDefinition(DataType.StructurePrimaryId, "Region"), null, true);
            InitItem((int)StemAcquisitionSettingsMembers.Size, DataType.Int32, null, true);
            InitItem((int)StemAcquisitionSettingsMembers.AutoBeamBlank, DataType.Bool, null, true);
        }

        public StemAcquisitionSettings(
            double dwellTime,
            System.Collections.Generic.List<string> detectorTypes,
            System.Collections.Generic.List<BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles.DetectorSegmentHandle> detectorSegments,
            BrimeTor.Libraries.TemMicroscope.Structures.Region region,
            System.Nullable<int> size,
            System.Nullable<bool> autoBeamBlank
        ) : base("StemAcquisitionSettings")
        {
            InitItem((int)StemAcquisitionSettingsMembers.DwellTime, DataType.Double, (object)dwellTime, false);
            // Each list argument is wrapped only when non-null. A null list is stored as null,
            // which the list getters return as null.
            InitItem((int)StemAcquisitionSettingsMembers.DetectorTypes, new DataTypeDefinition(DataType.ListPrimaryId, DataType.String), (object)(detectorTypes == null ? null : new ListStringWrapper(detectorTypes)), true);
            InitItem((int)StemAcquisitionSettingsMembers.DetectorSegments, new DataTypeDefinition(DataType.ListPrimaryId, new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "DetectorSegment")), (object)(detectorSegments == null ? null : new ListDetectorSegmentWrapper(detectorSegments)), true);
            InitItem((int)StemAcquisitionSettingsMembers.Region, new DataTypeDefinition(DataType.StructurePrimaryId, "Region"), (object)region, true);
            InitItem((int)StemAcquisitionSettingsMembers.Size, DataType.Int32, (object)size, true);
            InitItem((int)StemAcquisitionSettingsMembers.AutoBeamBlank, DataType.Bool, (object)autoBeamBlank, true);
        }

        public bool HasDwellTime()
        {
            return HasItem((int)StemAcquisitionSettingsMembers.DwellTime);
        }

        public double DwellTime
        {
            get
            {
                return (double) GetItem((int)StemAcquisitionSettingsMembers.DwellTime);
            }
            set
            {
                // DwellTime takes any double, zero or negative included, with no range check here.
                SetItem((int)StemAcquisitionSettingsMembers.DwellTime, (object) value);
            }
        }

        public bool HasDetectorTypes()
        {
            return HasItem((int)StemAcquisitionSettingsMembers.DetectorTypes);
        }

        public System.Collections.Generic.List<string> DetectorTypes
        {
            get
            {
                // The getter unwraps the slot: it casts it to ListStringWrapper, returns null if
                // the slot is empty, and otherwise casts GetItems() back to List<string>.
                ListStringWrapper wrapper = (ListStringWrapper)GetItem((int)StemAcquisitionSettingsMembers.DetectorTypes);
                if(wrapper == null)
                {
                    return null;
                }
                return (System.Collections.Generic.List<string>) wrapper.GetItems();
            }
            set
            {
                // The setter always creates a new wrapper, even for a null value, unlike the
                // constructor's null check.
                SetItem((int)StemAcquisitionSettingsMembers.DetectorTypes, (object) new ListStringWrapper(value));
            }
        }

        public bool HasDetectorSegments()
        {
            return HasItem((int)StemAcquisitionSettingsMembers.DetectorSegments);
        }

        public System.Collections.Generic.List<BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles.DetectorSegmentHandle> DetectorSegments
        {
            get
            {
                // This uses the same unwrap pattern as DetectorTypes, with
                // ListDetectorSegmentWrapper and DetectorSegmentHandle elements. The two lists are
                // separate slots, and nothing here checks that they agree in length or content.
                ListDetectorSegmentWrapper wrapper = (ListDetectorSegmentWrapper)GetItem((int)StemAcquisitionSettingsMembers.DetectorSegments);
                if(wrapper == null)
                {
                    return null;
                }
                return (System.Collections.Generic.List<BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles.DetectorSegmentHandle>) wrapper.GetItems();
            }
            set
            {
                // Assigning a list replaces the whole slot with a new wrapper; this property has
                // no per-item add or remove.
                SetItem((int)StemAcquisitionSettingsMembers.DetectorSegments, (object) new ListDetectorSegmentWrapper(value));
            }
        }

        public bool HasRegion()
        {
            return HasItem((int)StemAcquisitionSettingsMembers.Region);
        }

        /// <summary>
        /// Specify the scanning region. If no region is specified, the area of Search Field of View is used.
        /// </summary>
        /// <value>
        /// The region.
        /// </value>
        public BrimeTor.Libraries.TemMicroscope.Structures.Region Region
        {
            get
            {
                // The type is written out in full, which keeps it apart from the property that
                // shares the name Region.
                return (BrimeTor.Libraries.TemMicroscope.Structures.Region) GetItem((int)StemAcquisitionSettingsMembers.Region);
            }
            set
            {
                // The Region object passed in is what goes into the slot, and assigning null sets
                // the slot to null.
                SetItem((int)StemAcquisitionSettingsMembers.Region, (object) value);
            }
        }

        public bool HasSize()
        {
            return HasItem((int)StemAcquisitionSettingsMembers.Size);
        }

        /// <summary>
        /// The size of the acquired image. If not specified, the size FOV Search size is used.
        /// </summary>
        /// <value>
        /// The size.
        /// </value>
        public System.Nullable<int> Size
        {
            get
            {
                // Size is nullable, so an unset value reads as null rather than 0.
                return (System.Nullable<int>) GetItem((int)StemAcquisitionSettingsMembers.Size);
            }
            set
            {
                SetItem((int)StemAcquisitionSettingsMembers.Size, (object) value);
            }
        }

        public bool HasAutoBeamBlank()
        {
            return HasItem((int)StemAcquisitionSettingsMembers.AutoBeamBlank);
        }

        /// <summary>
        /// If not specified, the Beam Blank status before the acquisition will be used.
        /// Use the flag to improve performance when acquiring many images.
        /// </summary>
        /// <value>
        /// The automatic beam blank.
        /// </value>
        public System.Nullable<bool> AutoBeamBlank
        {
            get
            {
                // A null here reads back as null; only an explicit true or false is stored as a
                // boxed bool.
                return (System.Nullable<bool>) GetItem((int)StemAcquisitionSettingsMembers.AutoBeamBlank);
            }
            set
            {
                SetItem((int)StemAcquisitionSettingsMembers.AutoBeamBlank, (object) value);
            }
        }
    }
}
