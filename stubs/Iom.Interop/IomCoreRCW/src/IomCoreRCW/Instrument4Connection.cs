// Stand-in for the IOM4 interop assembly IomCoreRCW (vendor COM interop of the microscope):
// the instrument connection and the instrument and column interfaces the UPC parts call.
using System.Runtime.InteropServices;

namespace IomCoreRCW
{
	public interface IInstrument4Connection
	{
		void Connect();

		void Disconnect();

		object Instrument { get; }
	}

	/// <summary>Coclass interface, so that "new Instrument4Connection()" creates an <see cref="Instrument4ConnectionClass"/>.</summary>
	[ComImport, Guid("5A1F0C3E-6B2D-4E7A-9C1B-3D8E2F4A6B70"), CoClass(typeof(Instrument4ConnectionClass))]
	public interface Instrument4Connection : IInstrument4Connection
	{
	}

	public interface IInstrument4
	{
		IColumn Column { get; }
	}

	public interface IInstrument4_4 : IInstrument4
	{
		object Acquisition { get; }
	}

	public interface IColumn
	{
		object Optics { get; }
	}

	public interface IColumn3_1 : IColumn
	{
		object BeamMask { get; }
	}
}
