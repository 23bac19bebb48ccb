/*
 * Describes a rectangle as four optional doubles kept in StructureBase under ids 1 to 4: left,
 * top, width and height. Any value may be null, whether it comes from a constructor or a setter.
 * Each side's Has method, getter and setter use the same id.
 */
using System;
using BrimeTor.Common.CSharp;
using BrimeTor.Serialization.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Libraries.TemMicroscope._StructuresShell
{
    public class Rectangle : StructureBase
    {
        public Rectangle() : base("Rectangle")
        {
            this.InitItem(1, DataType.Double, null, true);
            this.InitItem(2, DataType.Double, null, true);
            this.InitItem(3, DataType.Double, null, true);
            this.InitItem(4, DataType.Double, null, true);
        }

        /// <summary>
        /// Ids follow the parameter order: new Rectangle(10, 20, null, 5) stores 10 under id 1, 20
        /// under id 2, null under id 3 and 5 under id 4.
        /// </summary>
        public Rectangle(Double? left, Double? top, Double? width, Double? height) : base("Rectangle")
        {
            this.InitItem(1, DataType.Double, left, true);
            this.InitItem(2, DataType.Double, top, true);
            this.InitItem(3, DataType.Double, width, true);
            this.InitItem(4, DataType.Double, height, true);
        }

        public Boolean HasLeft()
        {
            return this.HasItem(1);
        }

        public Double? Left
        {
            get
            {
                // The Double? cast accepts a boxed double or null. A boxed value of any other
                // type, such as an int, throws InvalidCastException.
                return (Double?)this.GetItem(1);
            }
            set {
                // A null value boxes to a null reference, while 2.5 boxes to a Double.
                this.SetItem(1, value);
            }            
        }

        public Boolean HasTop()
        {
            return this.HasItem(2);
        }

        public Double? Top
        {
            get
            {
                return (Double?)this.GetItem(2);
            }
            set {
                this.SetItem(2, value);
            }            
        }

        public Boolean HasWidth()
        {
            return this.HasItem(3);
        }

        public Double? Width
        {
            get
            {
                return (Double?)this.GetItem(3);
            }
            set {
                this.SetItem(3, value);
            }            
        }
		
		public Boolean HasHeight()
        {
            return this.HasItem(4);
        }

        public Double? Height
        {
            get
            {
                return (Double?)this.GetItem(4);
            }
            set {
                this.SetItem(4, value);
            }            
        }

    }
}
