// Stand-in for the vendor's OMP interfaces, Rendario.Applications.Common.Omp.Interface (outside code,
// not here): the members the microscope server's calls (019) use beside those declared with the
// interfaces: fluorescent screen, vacuum and column valves, high tension and field emission gun,
// energy filter, monochromator, piezo stage, illumination, projection and scan settings, detector
// insertion and the instrument's configuration facts. Spellings of the same value are aliases. The
// illumination stigmators are BrimeTor.TemCommon points, as the server's converters take them.
using System;
using System.Collections.Generic;
using System.Drawing;
using Rendario.Applications.Common.Omp.Interface.Types;
using Rendario.Applications.Common.Types;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Omp.Interface
{
	public enum HighVoltageState
	{
		Off = 0,
		On = 1
	}

	public enum SourceType
	{
		Thermionic = 0,
		FieldEmission = 1
	}

	public enum FieldEmissionSourceState
	{
		Off = 0,
		Standby = 1,
		WarmingUp = 2,
		ReadyForOperate = 3,
		Operate = 4
	}

	public enum FegType
	{
		Schottky = 0,
		ConductronCFE = 1
	}

	public enum CondenserLensSystem
	{
		Two = 0,
		TwoLenses = Two,
		Three = 1,
		ThreeLenses = Three
	}

	public enum CondenserMode
	{
		Parallel = 0,
		Probe = 1
	}

	public enum CondenserSubMode
	{
		Crossover = 0,
		AreaLineScan = 1
	}

	public enum ProductFamily
	{
		Unknown = 0
	}

	/// <summary>
	/// The members are virtual, so a substituted camera (NSubstitute) reports properties rather than null.
	/// </summary>
	public class CameraProperties
	{
		public virtual bool Insertable { get; set; }

		public virtual bool DoseSensitive { get; set; }

		/// <summary>
		/// Pixel size in m.
		/// </summary>
		public virtual SizeF PixelSize { get; set; }
	}

	public interface IScreen
	{
		ScreenPosition ScreenPosition { get; }

		void SetScreenPosition(ScreenPosition position);

		/// <summary>
		/// Current on the screen in A.
		/// </summary>
		double MeasureScreenCurrent();
	}

	public interface IEnergyFilter
	{
		IEnumerable<EnergyFilterMode> SupportedModes { get; }

		EnergyFilterMode Mode { get; set; }

		IEnumerable<string> SupportedApertures { get; }

		string GetSelectedApertureName();

		void SelectAperture(string apertureName);

		double HighTensionOffset { get; set; }

		RangeData<double> GetHighTensionOffsetRange();

		double PrismEnergyShift { get; set; }

		RangeData<double> GetPrismEnergyShiftRange();

		bool IsSlitInserted { get; }

		void InsertSlit();

		void RetractSlit();

		double SlitWidth { get; set; }

		RangeData<double> GetSlitWidthRange();
	}

	public interface IMonochromatorShiftOffset
	{
		double UserShift { get; }
	}

	public interface IMonochromatorFocus
	{
		double UserFocus { get; }
	}

	public interface IMonochromator
	{
		IMonochromatorShiftOffset ShiftOffsetX { get; }

		IMonochromatorShiftOffset ShiftOffsetY { get; }

		void SetUserShiftOffset(double x, double y);

		IMonochromatorFocus Focus { get; }

		void SetUserFocus(double focus);
	}

	public interface IPiezoStage
	{
		bool IsEnabled { get; }

		void Enable();

		void Disable();

		StagePosition Position { get; }

		StageVelocity JogVelocity { get; }

		void StartJog(StageAxisMask axisMask, StageVelocity velocity);

		void Stop(StageAxisMask axisMask);

		void StartGotoRel(StageAxisMask axisMask, StagePosition relativePosition, StageVelocity maximumVelocity);

		void ResetPosition(StageAxisMask axisMask, StagePosition position, StageVelocity maximumVelocity);

		void GetPositionRange(out StagePosition minimum, out StagePosition maximum);
	}

	public partial interface IInstrument
	{
		IScreen Screen { get; }

		IMetadataConverterHelper MetadataConverterHelper { get; }
	}

	public partial interface IColumn
	{
		/// <summary>
		/// Full scan field of view in m.
		/// </summary>
		SizeF FullScanFieldOfView { get; set; }

		/// <summary>
		/// Scan rotation in rad.
		/// </summary>
		double ScanRotation { get; set; }
	}

	public partial interface IConfiguration
	{
		ProductFamily ProductFamily { get; }

		string ProductId { get; }

		string InstrumentSerial { get; }

		Version TemServerVersion { get; }

		StageType StageType { get; }

		CondenserLensSystem CondenserLensSystem { get; }
	}

	public partial interface IVacuum
	{
		VacuumStatus State { get; }

		void On();

		ValveState ColumnValvesState { get; }

		void OpenColumnValves();

		void CloseColumnValves();
	}

	public partial interface IOptics
	{
		/// <summary>
		/// An instrument without one gives an UnAvailableEnergyFilter.
		/// </summary>
		IEnergyFilter Energyfilter { get; }

		void BlankBeam();
	}

	public partial interface IProjection
	{
		ProjectionMode Mode { get; set; }

		bool XLModeOn { get; }

		/// <summary>
		/// Camera length table of the current objective lens mode.
		/// </summary>
		IList<Interface.ICameraLength> CameraLengthsFull { get; }

		SizeF ObjectiveStigmator { get; set; }

		SizeF DiffractionStigmator { get; set; }
	}

	public partial interface IIllumination
	{
		uint SpotSizeIndex { get; set; }

		RangeData<int> GetSpotSizeRange();

		double Intensity { get; set; }

		CondenserMode CondenserMode { get; set; }

		CondenserSubMode CondenserSubMode { get; set; }

		/// <summary>
		/// Diameter of the illuminated area in m.
		/// </summary>
		double IlluminatedAreaDiameter { get; set; }

		/// <summary>
		/// Convergence semi-angle in rad.
		/// </summary>
		double BeamConvergence { get; set; }

		bool HasGunStigmator { get; }

		BrimeTor.TemCommon.Primitives.PointD GunStigmator { get; set; }

		bool HasCondenserStigmator { get; }

		BrimeTor.TemCommon.Primitives.PointD CondenserStigmator { get; set; }
	}

	public partial interface ISource
	{
		SourceType Type { get; }

		HighVoltageState HVState { get; }

		void HighVoltageOn();

		void HighVoltageOff();

		event EventHandler HighVoltageChanged;

		event EventHandler HighVoltageStateChanged;

		IMonochromator Monochromator { get; }
	}

	public partial interface IFieldEmissionSource
	{
		FieldEmissionSourceState State { get; }

		event Action<FieldEmissionSourceState> StateChanged;

		FegType TipType { get; }

		void PowerUp();

		void WarmStart();

		void Operate();
	}

	public partial interface IScan
	{
		/// <summary>
		/// Position the beam rests at while the scan is paused, in scan field units.
		/// </summary>
		SizeF GetBeamIdlePosition();

		void SetBeamIdlePosition(float x, float y);
	}

	public partial interface ICameraDetector
	{
		CameraProperties Properties { get; }

		DetectorInsertionState InsertionState { get; }

		void Insert();

		void Retract();
	}

	public partial interface IFluCamCameraDetector
	{
		double ExposureTimeMin { get; }

		double ExposureTimeMax { get; }
	}

	public partial interface IScanningDetector
	{
		/// <summary>
		/// Collection angle range in rad.
		/// </summary>
		RangeData<double> CollectionAngleRange { get; }
	}

	public partial interface IStemDetector
	{
		void Enable();

		void Disable();
	}

	public partial interface IStemDetectorSegment
	{
		double Gain { get; set; }

		double Offset { get; set; }
	}

	public partial interface ISuperXDetector
	{
		void Retract();
	}

	public partial interface ISuperXSegment
	{
		double DeadTimeFraction { get; }
	}

	public partial interface IStage
	{
		/// <summary>
		/// Null on an instrument without a piezo stage.
		/// </summary>
		IPiezoStage PiezoStage { get; }
	}
}

namespace Rendario.Applications.Common.Omp.Interface.Interface
{
	public partial interface IMagnification
	{
		double NominalMagnification { get; }

		double CalibratedMagnification { get; }

		/// <summary>
		/// Image rotation in rad.
		/// </summary>
		double ImageRotation { get; }
	}
}

namespace Rendario.Applications.Common.Omp.Interface.Types
{
	public enum StageType
	{
		CompuStage = 0,
		SmartStage = 1
	}
}

namespace Rendario.Applications.Common.Omp.Interface.Exceptions
{
	public class MonochromatorException : OmpException
	{
		public MonochromatorException(string message) : base(message)
		{
		}
	}
}
