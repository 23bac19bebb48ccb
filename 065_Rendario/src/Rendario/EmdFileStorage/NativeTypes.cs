using System.Runtime.InteropServices;

namespace Rendario.EmdFileStorage
{
	/// <summary>
	/// Scanning detector names of the file layer; Module1.ToNativeStemDetector maps the managed names onto these.
	/// </summary>
	public enum StemDetectorType
	{
		HAADF,
		DF4,
		DF2,
		BF,
		BFS,
		DFS,
		EELS_REF
	}

	public enum SegmentPolarity
	{
		Positive,
		Negative
	}

	public enum ImagePixelFormat
	{
		UInt16,
		Int16,
		Int32,
		Float,
		UInt32
	}

	public enum EdsDetector
	{
		Summed,
		Segment1,
		Segment2,
		Segment3,
		Segment4,
		Segment5,
		Segment6
	}

	public enum ImageQuantificationMode
	{
		Integration,
		NetIntensity,
		WeightFraction,
		AtomicFraction
	}

	public enum SpectrumEncoding
	{
		FLOAT32,
		UINT8,
		UINT16,
		UINT32
	}

	/// <summary>
	/// Three-byte RGB colour, as NativeColorHandle allocates it.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 3)]
	public struct Color
	{
		public byte R;
		public byte G;
		public byte B;
	}
}
