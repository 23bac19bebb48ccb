/*
 * A StructureBase registered as "Variant" carries four typed slots: 1 double, 2 int, 3 bool and 4
 * string. Both constructors set the final InitItem flag to true for all four; the parameterless
 * one also leaves every value null. Each property and Has method reaches its slot by number
 * through GetItem, SetItem and HasItem.
 */
using System;
using BrimeTor.Common.CSharp;
using BrimeTor.Serialization.CSharp;

namespace BrimeTor.Libraries.TemMicroscope._StructuresShell
{
	public class Variant : StructureBase
	{
		public Variant() : base("Variant")
		{
			InitItem(1, DataType.Double, null, true);
			InitItem(2, DataType.Int32, null, true);
			InitItem(3, DataType.Bool, null, true);
			InitItem(4, DataType.String, null, true);
		}

		public Variant(double? valueDouble, int? valueInt, bool? valueBool, string valueString) : base("Variant")
		{
			InitItem(1, DataType.Double, valueDouble, true);
			InitItem(2, DataType.Int32, valueInt, true);
			InitItem(3, DataType.Bool, valueBool, true);
			InitItem(4, DataType.String, valueString, true);
		} 

		public bool HasValueDouble()
		{
			return (bool)HasItem(1);
		}

		public double? ValueDouble
		{
			get
			{
				// A stored null casts to a null double? without throwing.
				return (double?)GetItem(1);
			}
			set
			{
				SetItem(1, value);
			}
		}

		public bool HasValueInt()
		{
			return (bool)HasItem(2);
		}

		public int? ValueInt
		{
			get
			{
				return (int?)GetItem(2);
			}
			set
			{
				SetItem(2, value);
			}
		}

		public bool HasValueBool()
		{
			return (bool)HasItem(3);
		}

		public bool? ValueBool
		{
			get
			{
				return (bool?)GetItem(3);
			}
			set
			{
				SetItem(3, value);
			}
		}

		public bool HasValueString()
		{
			return (bool)HasItem(4);
		}

		public string ValueString
		{
			get
			{
				return (string)GetItem(4);
			}
			set
			{
				SetItem(4, value);
			}
		}
	}
}
