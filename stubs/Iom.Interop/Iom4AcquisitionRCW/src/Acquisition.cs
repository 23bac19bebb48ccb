// Stand-in for the IOM4 interop assembly Iom4AcquisitionRCW (vendor COM interop, not here): the
// acquisition factory, the single acquisition with its exposure settings and control, as the
// spectroscopy parts call them. COM interfaces, so a REFIID parameter may be passed without "ref".
using System;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
	public struct RangeDouble
	{
		public double minimum;
		public double maximum;
	}

	/// <summary>
	/// One exposure of a multi-EELS acquisition: the frame time in s, the frames averaged and the
	/// drift tube energy offset in eV.
	/// </summary>
	public struct ExposureSettingsMultiEELS
	{
		public double frameExposureTime;
		public uint numberOfFramesToAverage;
		public double driftTubeEnergyOffset;
	}

	/// <summary>
	/// Creates acquisition modes, named by the GUID of their interface.
	/// </summary>
	[ComImport, Guid("0E2B6A52-1C1D-4D6B-9A0E-6F3B7C2A9D11"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IAcquisitionFactory
	{
		bool SupportsAcquisitionMode(ref Guid iid);

		[return: MarshalAs(UnmanagedType.IUnknown)]
		object CreateAcquisitionMode(ref Guid iid);
	}

	/// <summary>
	/// Mode that acquires once; its object also offers IExposureSettings and IAcquisitionControl.
	/// </summary>
	[ComImport, Guid("3C8F1E27-5B44-4A9E-8D61-2A7C0B5E4F22"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ISingleAcquisition
	{
	}

	[ComImport, Guid("7A4D2C19-8E35-4F0B-B1A6-5C9E3D7F1A33"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IExposureSettings
	{
		/// <summary>
		/// Returns the exposure settings of the given interface, or null when the mode has none.
		/// </summary>
		[return: MarshalAs(UnmanagedType.IUnknown)]
		object CreateExposureSettings(ref Guid iid);
	}

	[ComImport, Guid("9B1E5F44-2D67-4C8A-A3F9-7E0D4B6C2B44"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IExposureSettingsMultiEELS
	{
		uint MaximumNumberOfFramesToAverage { get; }

		uint MaximumNumberOfEnergyOffsets { get; }

		RangeDouble SupportedFrameExposureTimeRange { get; }

		ExposureSettingsMultiEELS[] ExposureParameters { get; set; }
	}

	[ComImport, Guid("4F6A8D31-7C92-4E1B-9D2E-8B3A5F0C7C55"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IAcquisitionControl
	{
		/// <summary>
		/// Starts the acquisition and returns its tracker (IAcquisitionControlTracker).
		/// </summary>
		[return: MarshalAs(UnmanagedType.IUnknown)]
		object Start();
	}

	[ComImport, Guid("6D2C9A17-3E48-4B5F-8A7C-1F9E6B2D3D66"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IAcquisitionControlTracker
	{
		void WaitForCompleted();
	}

	/// <summary>
	/// Where an acquisition mode delivers its data: the name of the data transport buffer
	/// (Rendario.Transport) its results are written to.
	/// </summary>
	[ComImport, Guid("2A7E4B93-6F15-4D3C-B8E2-9C4A1D5E7E77"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDataTransportOutput
	{
		string BufferName { [return: MarshalAs(UnmanagedType.BStr)] get; }
	}
}
