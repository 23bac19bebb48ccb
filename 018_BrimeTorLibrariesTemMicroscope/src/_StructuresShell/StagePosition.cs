/*
 * Describes a stage position as five optional doubles stored in StructureBase under ids 1 to 5,
 * named X, Y, Z, A and B. The parameterless constructor registers every id with null, and the
 * other constructor registers the given values. Each Has method, getter and setter addresses one
 * id, so the ids in the constructors and in the accessors must stay aligned.
 */
using System;
using BrimeTor.Common.CSharp;
using BrimeTor.Serialization.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Libraries.TemMicroscope._StructuresShell
{
    public class StagePosition : StructureBase
    {
        public StagePosition() : base("StagePosition")
        {
            this.InitItem(1, DataType.Double, null, true);
            this.InitItem(2, DataType.Double, null, true);
            this.InitItem(3, DataType.Double, null, true);
            this.InitItem(4, DataType.Double, null, true);
            this.InitItem(5, DataType.Double, null, true);
        }

        /// <summary>
        /// Arguments map to ids in order: new StagePosition(1.5, -2.0, null, 0.0, null) stores 1.5
        /// under id 1, -2.0 under id 2 and 0.0 under id 4, and leaves ids 3 and 5 null.
        /// </summary>
        public StagePosition(Double? x, Double? y, Double? z, Double? a, Double? b) : base("StagePosition")
        {
            this.InitItem(1, DataType.Double, x, true);
            this.InitItem(2, DataType.Double, y, true);
            this.InitItem(3, DataType.Double, z, true);
            this.InitItem(4, DataType.Double, a, true);
            this.InitItem(5, DataType.Double, b, true);
        }

        public Boolean HasX()
        {
            return this.HasItem(1);
        }

        public Double? X
        {
            get
            {
                // Unboxes to Double?: a boxed double comes back as its value and null as null. A
                // boxed value of another type, such as an int, throws InvalidCastException.
                return (Double?)this.GetItem(1);
            }
            set {
                this.SetItem(1, value);
            }            
        }

        public Boolean HasY()
        {
            return this.HasItem(2);
        }

        public Double? Y
        {
            get
            {
                return (Double?)this.GetItem(2);
            }
            set {
                this.SetItem(2, value);
            }            
        }

        public Boolean HasZ()
        {
            return this.HasItem(3);
        }

        public Double? Z
        {
            get
            {
                return (Double?)this.GetItem(3);
            }
            set {
                this.SetItem(3, value);
            }            
        }

        public Boolean HasA()
        {
            return this.HasItem(4);
        }

        public Double? A
        {
            get
            {
                return (Double?)this.GetItem(4);
            }
            set {
                this.SetItem(4, value);
            }            
        }

        public Boolean HasB()
        {
            return this.HasItem(5);
        }

        public Double? B
        {
            get
            {
                return (Double?)this.GetItem(5);
            }
            set {
                // A null value boxes to a null reference, so SetItem receives null rather than a
                // boxed empty Double?.
                this.SetItem(5, value);
            }            
        }

    }
}
