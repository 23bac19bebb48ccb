/*
 * Holds a list of EELS exposure settings in one StructureBase slot keyed by
 * EelsAcquisitionSettingsMembers.EelsExposureSettings, which InitItem declares as a list of
 * "EelsExposureSettings" structures. The property converts between a plain List and a
 * ListEelsExposureSettingsWrapper on each get and set.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.Serialization.CSharp;
using System.Collections.Generic;
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Libraries.TemMicroscope._StructuresShell
{
    public class EelsAcquisitionSettings : StructureBase
    {
        public EelsAcquisitionSettings()
            : base("EelsAcquisitionSettings")
        {
            InitItem((int)EelsAcquisitionSettingsMembers.EelsExposureSettings, new DataTypeDefinition(DataType.ListPrimaryId, new DataTypeDefinition(DataType.StructurePrimaryId, "EelsExposureSettings")), null, false);
        }

        public EelsAcquisitionSettings(
            System.Collections.Generic.List<BrimeTor.Libraries.TemMicroscope.Structures.EelsExposureSettings> eelsExposureSettings
        ) : base("EelsAcquisitionSettings")
        {
            // A null argument is stored as null rather than wrapped, as is the default
            // constructor's starting value, which is why the getter checks for null.
            InitItem((int)EelsAcquisitionSettingsMembers.EelsExposureSettings, new DataTypeDefinition(DataType.ListPrimaryId, new DataTypeDefinition(DataType.StructurePrimaryId, "EelsExposureSettings")), (object)(eelsExposureSettings == null ? null : new ListEelsExposureSettingsWrapper(eelsExposureSettings)), false);
        }

        public bool HasEelsExposureSettings()
        {
            return HasItem((int)EelsAcquisitionSettingsMembers.EelsExposureSettings);
        }

        /// <summary>
        /// EELS Exposure settings. Only the first specified object is used when adding a single spectrum or when acquiring a spectrum image.
        /// </summary>
        /// <value>
        /// The eels exposure settings.
        /// </value>
        public System.Collections.Generic.List<BrimeTor.Libraries.TemMicroscope.Structures.EelsExposureSettings> EelsExposureSettings
        {
            get
            {
                ListEelsExposureSettingsWrapper wrapper = (ListEelsExposureSettingsWrapper)GetItem((int)EelsAcquisitionSettingsMembers.EelsExposureSettings);
                if(wrapper == null)
                {
                    return null;
                }
                // The element type is spelled out in full because here the bare name
                // EelsExposureSettings would mean the sibling class or this property.
                return (System.Collections.Generic.List<BrimeTor.Libraries.TemMicroscope.Structures.EelsExposureSettings>) wrapper.GetItems();
            }
            set
            {
                // The setter wraps value with no null check, so a null list is passed into a new
                // wrapper rather than stored as null.
                SetItem((int)EelsAcquisitionSettingsMembers.EelsExposureSettings, (object) new ListEelsExposureSettingsWrapper(value));
            }
        }
    }
}
