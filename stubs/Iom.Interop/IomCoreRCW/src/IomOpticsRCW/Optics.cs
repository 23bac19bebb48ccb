// Stand-in for the IOM4 interop assembly IomOpticsRCW (vendor COM interop of the microscope):
// the optics, lens, deflector, stigmator and focus interfaces and enumerations the UPC parts call.
using System.Collections;
using Rendario.Common.gen;

namespace IomOpticsRCW
{
	public interface IOptics3
	{
		object Deflectors { get; }

		object Lenses { get; }

		object Stigmators { get; }

		object TemFocus { get; }

		object StemFocus { get; }

		object Alignments { get; }
	}

	public interface ILensCollection : IEnumerable
	{
		object this[enLens lens] { get; }
	}

	public interface ILens
	{
		enLens Id { get; }

		double OutputValue { get; set; }
	}

	public interface IXLens
	{
		object Alignments { get; }
	}

	public interface IDeflectorCollection2
	{
		object this[enDeflector deflector] { get; }
	}

	public interface IGunDcDeflector2
	{
		object Alignments { get; }
	}

	public interface IBeamDcDeflector3
	{
		CoordinateFloat Shift { get; set; }

		CoordinateFloat RawShift { get; set; }

		object Alignments { get; }
	}

	public interface IImageDcDeflector3
	{
		CoordinateFloat Shift { get; set; }

		CoordinateFloat RawShift { get; set; }

		CoordinateFloat Tilt { get; set; }

		CoordinateFloat RawTilt { get; set; }
	}

	public interface IXDcDeflector2
	{
		CoordinateFloat Shift { get; set; }

		CoordinateFloat Tilt { get; set; }
	}

	public interface IStigmatorCollection
	{
		object this[enStigmator stigmator] { get; }
	}

	public interface ITemFocus3
	{
		double GetFocusInMeters();

		void SetFocusInMeters(double value);

		double GetDefocus();

		void SetDefocus(double value);

		void ResetDefocus();
	}

	public interface IStemFocus3
	{
		double GetObjectiveFocusInMeters();

		void SetObjectiveFocusInMeters(double value);

		double GetObjectiveDefocus();

		void SetObjectiveDefocus(double value);

		void ResetObjectiveDefocus();

		double GetIntensityFocusInMeters();

		void SetIntensityFocusInMeters(double value);

		double GetIntensityDefocus();

		void SetIntensityDefocus(double value);

		void ResetIntensityDefocus();
	}
}
