// Stand-in for the vendor's Rendario.SharedObjects mode enums (outside code, not here). Members carry
// the spellings the callers use; spellings of the same meaning are aliases of equal value.
namespace Rendario.SharedObjects
{
	public enum ColumnOperatingMode
	{
		Tem = 0,
		TEM = Tem,
		Stem = 1,
		STEM = Stem
	}

	public enum ProjectorMode
	{
		Imaging = 0,
		ImagingMode = Imaging,
		Diffraction = 1,
		DiffractionMode = Diffraction
	}

	public enum ObjectiveLensMode
	{
		HighMagnification = 0,
		HM = HighMagnification,
		LowMagnification = 1,
		LowMag = LowMagnification,
		LM = LowMagnification,
		Lorentz = 2
	}

	public enum ProbeMode
	{
		MicroProbe = 0,
		NanoProbe = 1
	}

	public enum IlluminationMode
	{
		Parallel = 0,
		Probe = 1,
		ProbeAreaLineScan = 2,
		ProbeCrossover = 3
	}

	public enum IlluminationProbeSubMode
	{
		Probe = 0,
		ProbeLargeAngle = 1,
		LargeCollectionAngle = ProbeLargeAngle
	}

	public enum CameraLocation
	{
		BeamPath = 0,
		PostGIF = 1
	}

	public enum FixedReadoutArea
	{
		Full = 0,
		Half = 1,
		Quarter = 2
	}
}

namespace Rendario.SharedObjects
{
	public enum Holder
	{
		None = 0,
		SingleTilt = 1,
		Single = SingleTilt,
		DoubleTilt = 2,
		Double = DoubleTilt,
		HolderDoubleTiltXY = DoubleTilt,
		Unspecified = 3,
		DualAxis = 4,
		Polara = 5,
		RotationAxis = 6,
		TructorAr = 7
	}
}
