/*
 * Holds one item, the measurement area, as a Region under id 1, readable and writable through
 * MeasurementArea.
 */
using System;
using BrimeTor.Common.CSharp;
using BrimeTor.Serialization.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Libraries.TemMicroscope._StructuresShell
{
    public class DriftCompensation : StructureBase
    {
        public DriftCompensation() : base("DriftCompensation")
        {
            // The type definition names Region, the same string Region's constructor passes to its
            // base.
            this.InitItem(1, new DataTypeDefinition(DataType.StructurePrimaryId, "Region"), null, true);
        }

        public DriftCompensation(Structures.Region measurementArea) : base("DriftCompensation")
        {
            this.InitItem(1, new DataTypeDefinition(DataType.StructurePrimaryId, "Region"), measurementArea, true);
        }

        public Boolean HasMeasurementArea()
        {
            return this.HasItem(1);
        }

        /// <summary>
        /// Structures.Region is the Region type in the Structures namespace. An unqualified Region
        /// here would bind to the Region class declared in this namespace instead.
        /// </summary>
        public Structures.Region MeasurementArea
        {
            get
            {
                return (Structures.Region)this.GetItem(1);
            }
            set {
                this.SetItem(1, value);
            }            
        }

    }
}
