/*
 * A StructureBase registered as "OpticsAlignmentParameter" holds two string items: Element in slot
 * 1 and Parameter in slot 2. Accessors reach each slot by number, so the constructors and
 * accessors must keep the same numbers.
 */
using System;
using BrimeTor.Common.CSharp;
using BrimeTor.Serialization.CSharp;

namespace BrimeTor.Libraries.TemMicroscope._StructuresShell
{
	public class OpticsAlignmentParameter : StructureBase
	{
		public OpticsAlignmentParameter() : base("OpticsAlignmentParameter")
		{
			// The last InitItem argument is false for slot 1 and true for slot 2, in both
			// constructors.
			InitItem(1, DataType.String, null, false);
			InitItem(2, DataType.String, null, true);
		}

		public OpticsAlignmentParameter(string element, string parameter) : base("OpticsAlignmentParameter")
		{
			InitItem(1, DataType.String, element, false);
			InitItem(2, DataType.String, parameter, true);
		} 

		public bool HasElement()
		{
			return (bool)HasItem(1);
		}

		public string Element
		{
			get
			{
				return (string)GetItem(1);
			}
			set
			{
				SetItem(1, value);
			}
		}

		public bool HasParameter()
		{
			return (bool)HasItem(2);
		}

		public string Parameter
		{
			get
			{
				return (string)GetItem(2);
			}
			set
			{
				SetItem(2, value);
			}
		}
	}
}
