// Stand-in for the microscope behind the IOM4 interop (a device): one instrument per process,
// reached by every Instrument4Connection, whose parts keep the values set on them.
using System;
using System.Runtime.InteropServices;
using Iom4AcquisitionRCW;
using IomCoreRCW;
using Rendario.Common.gen;
using Rendario.Common.gen.Metadata;

namespace IomInterop.Microscope
{
	internal class StandInInstrument : IInstrument4_4
	{
		private static readonly Lazy<StandInInstrument> current = new Lazy<StandInInstrument>(() => new StandInInstrument());

		public static StandInInstrument Current => current.Value;

		public IColumn Column { get; } = new StandInColumn();

		public object Acquisition { get; } = new StandInAcquisition();
	}

	internal class StandInColumn : IColumn3_1
	{
		public object Optics { get; } = new StandInOptics();

		public object BeamMask { get; } = new StandInBeamMask();
	}

	/// <summary>The acquisition; the system state of this stand-in microscope lists no detectors.</summary>
	internal class StandInAcquisition : ISystemState
	{
		public object SystemState => new MetadataClass();
	}

	/// <summary>The HRESULTs the stand-in fails with, as the instrument reports them, and value helpers.</summary>
	internal static class StandInValues
	{
		public const int OutOfRange = unchecked((int)0x80004005);
		public const int NotSupported = unchecked((int)0x8004FFFC);
		public const int InvalidArgument = unchecked((int)0x80070057);
		public const int TypeMismatch = unchecked((int)0x80020005);

		public static CoordinateFloat Copy(CoordinateFloat value)
		{
			return new CoordinateFloatClass { x = value.x, y = value.y };
		}

		public static double InRange(double value, double minimum, double maximum)
		{
			if (value < minimum || value > maximum)
			{
				throw new COMException($"Value {value} is outside [{minimum}, {maximum}].", OutOfRange);
			}

			return value;
		}
	}
}
