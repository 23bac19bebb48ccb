// Stand-in for the vendor's Rendario.SharedObjects mode enums (outside code, not here). Members carry
// the spellings the callers use; spellings of the same meaning are aliases of equal value.
namespace Rendario.SharedObjects
{
	public enum ColumnOperatingMode
	{
		Tem = 0,
		TEM = Tem,
		ColumnTemOperatingMode = Tem,
		STEM = 1,
		Stem = STEM,
		Scanning = STEM,
		ColumnStemOperatingMode = STEM
	}

	public enum ProjectorMode
	{
		Imaging = 0,
		ImagingMode = Imaging,
		Diffraction = 1,
		DiffractionMode = Diffraction,
		ProjectorModeDiffraction = Diffraction
	}

	public enum ObjectiveLensMode
	{
		HighMagnification = 0,
		HM = HighMagnification,
		Mini = HighMagnification,
		HighContrast = HighMagnification,
		LowMagnification = 1,
		LowMag = LowMagnification,
		LM = LowMagnification,
		NanoSTEM = LowMagnification,
		Lorentz = 2
	}

	public enum ProbeMode
	{
		MicroProbe = 0,
		NanoProbe = 1,
		Nanoprobe = NanoProbe,
		Nano = NanoProbe
	}

	public enum IlluminationMode
	{
		Parallel = 0,
		Probe = 1,
		ProbeAreaLineScan = 2,
		ProbeCrossover = 3,
		C2Off = 4,
		C3Off = 5
	}

	public enum IlluminationProbeSubMode
	{
		Probe = 0,
		Convergent = Probe,
		ProbeLargeAngle = 1,
		LargeCollectionAngle = ProbeLargeAngle,
		Parallel = ProbeLargeAngle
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
