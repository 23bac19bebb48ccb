// Stand-in for the IOM4 interop assembly IomOpticsAlignmentsRCW (vendor COM interop of the
// microscope): the alignment and low-level interfaces of lenses, deflectors and stigmators and the
// optics parameters by name that the UPC parts call.
using Rendario.Common.gen;

namespace IomOpticsAlignmentsRCW
{
	public interface IDcDeflectorAlignments3
	{
		CoordinateFloat Shift { get; set; }

		CoordinateFloat Tilt { get; set; }
	}

	public interface IGunDcDeflectorAlignments2
	{
		CoordinateFloat Shift { get; set; }

		CoordinateFloat Tilt { get; set; }
	}

	public interface IGunDcDeflectorAlignments3
	{
		object DcDeflectorAlignments { get; }
	}

	public interface IBeamDcDeflectorAlignments3
	{
		object DcDeflectorAlignments { get; }
	}

	public interface IDcDeflectorLowLevel
	{
		CoordinateFloat RawOutputValueUpper { get; set; }

		CoordinateFloat RawOutputValueLower { get; set; }
	}

	public interface IStigmatorLowLevel
	{
		CoordinateFloat RawOutputValue { get; set; }
	}

	public interface ILensAlignments
	{
		double RawOutputValue { get; set; }

		double MinimumRawOutputValue { get; }

		double MaximumRawOutputValue { get; }
	}

	public interface IXLensAlignments
	{
		double RawPreset { get; set; }

		double RawPresetMinimum { get; }

		double RawPresetMaximum { get; }
	}

	public interface IOpticsAlignments6
	{
	}

	public interface IOpticsParameters
	{
		string[] GetListOfOpticsElements();

		void GetParametersFromOpticsElement(string element, out string[] parameters);

		object ReadOpticsParameter(string element, string parameter, string unit);

		void WriteOpticsParameter(string element, string parameter, object value);
	}
}
