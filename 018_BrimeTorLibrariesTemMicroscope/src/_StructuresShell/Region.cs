/*
 * Describes a region as a coordinate-system string under id 1 plus a Rectangle under id 2. Either
 * may be null, and both can be set after construction.
 */
using System;
using BrimeTor.Common.CSharp;
using BrimeTor.Serialization.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Libraries.TemMicroscope._StructuresShell
{
    public class Region : StructureBase
    {
        public Region() : base("Region")
        {
            this.InitItem(1, DataType.String, null, true);
            // The type definition names Rectangle, matching the name Rectangle's constructor gives
            // its base.
            this.InitItem(2, new DataTypeDefinition(DataType.StructurePrimaryId, "Rectangle"), null, true);
        }

        public Region(String coordinateSystem, Structures.Rectangle rectangle) : base("Region")
        {
            this.InitItem(1, DataType.String, coordinateSystem, true);
            this.InitItem(2, new DataTypeDefinition(DataType.StructurePrimaryId, "Rectangle"), rectangle, true);
        }

        public Boolean HasCoordinateSystem()
        {
            return this.HasItem(1);
        }

        public String CoordinateSystem
        {
            get
            {
                return (String)this.GetItem(1);
            }
            set {
                this.SetItem(1, value);
            }            
        }

        public Boolean HasRectangle()
        {
            return this.HasItem(2);
        }

        /// <summary>
        /// Structures.Rectangle names the type in the Structures namespace. A bare Rectangle here
        /// would bind to the Rectangle class declared in this namespace.
        /// </summary>
        public Structures.Rectangle Rectangle
        {
            get
            {
                return (Structures.Rectangle)this.GetItem(2);
            }
            set {
                this.SetItem(2, value);
            }            
        }

    }
}
