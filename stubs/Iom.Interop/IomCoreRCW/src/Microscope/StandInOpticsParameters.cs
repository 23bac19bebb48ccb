// Stand-in for the optics parameters by name of the microscope behind the IOM4 interop (a device):
// each lens is an element whose parameters are its output values.
using System;
using System.Linq;
using System.Runtime.InteropServices;
using IomOpticsAlignmentsRCW;
using IomOpticsRCW;

namespace IomInterop.Microscope
{
	internal class StandInOpticsParameters : IOpticsAlignments6, IOpticsParameters
	{
		private static readonly string[] LensParameters = { nameof(ILens.OutputValue), nameof(ILensAlignments.RawOutputValue) };

		private readonly StandInLensCollection lenses;

		public StandInOpticsParameters(StandInLensCollection lenses)
		{
			this.lenses = lenses;
		}

		public string[] GetListOfOpticsElements() => Enum.GetNames(typeof(enLens));

		public void GetParametersFromOpticsElement(string element, out string[] parameters)
		{
			GetLens(element);
			parameters = LensParameters.ToArray();
		}

		public object ReadOpticsParameter(string element, string parameter, string unit)
		{
			var lens = GetLens(element);
			return IsParameter(parameter, 0) ? lens.OutputValue : lens.RawOutputValue;
		}

		public void WriteOpticsParameter(string element, string parameter, object value)
		{
			var lens = GetLens(element);
			var isOutputValue = IsParameter(parameter, 0);
			if (!(value is double number))
			{
				throw new COMException($"Parameter {element}.{parameter} takes a double, not {value?.GetType().Name ?? "null"}.", StandInValues.TypeMismatch);
			}

			if (isOutputValue)
			{
				lens.OutputValue = number;
			}
			else
			{
				lens.RawOutputValue = number;
			}
		}

		private StandInLens GetLens(string element)
		{
			if (!Enum.TryParse(element, out enLens id) || !Enum.IsDefined(typeof(enLens), element))
			{
				throw new COMException($"Unknown optics element '{element}'.", StandInValues.InvalidArgument);
			}

			return (StandInLens)lenses[id];
		}

		/// <summary>True for LensParameters[index], false for the other one; any other name fails.</summary>
		private static bool IsParameter(string parameter, int index)
		{
			var found = Array.IndexOf(LensParameters, parameter);
			if (found < 0)
			{
				throw new COMException($"Unknown optics parameter '{parameter}'.", StandInValues.InvalidArgument);
			}

			return found == index;
		}
	}
}
