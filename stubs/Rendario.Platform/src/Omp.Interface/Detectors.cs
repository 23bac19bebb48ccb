// Stand-in for the vendor's OMP detector interfaces, Rendario.Applications.Common.Omp.Interface
// (outside code, not here).
using System.Collections.Generic;
using Rendario.Applications.Common.Types;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Omp.Interface
{
	public enum DetectorInsertionState
	{
		Retracted = 0,
		Inserting = 1,
		Inserted = 2,
		DetectorInserted = Inserted,
		KDetectorInserted = Inserted,
		DetectorInsertionState_Inserted = Inserted,
		Retracting = 3,
		Error = 4
	}

	public enum CameraState
	{
		NotReady = 0,
		Ready = 1
	}

	public enum FalconEcCameraDetectorType
	{
		Falcon4i = 0,
		Falcon4iS = 1
	}

	public interface IDetector
	{
		string Name { get; }

		string CommercialName { get; }
	}

	public partial interface ICameraDetector : IDetector
	{
		CameraState State { get; }

		CameraLocation Location { get; }
	}

	/// <summary>
	/// A camera that counts electrons.
	/// </summary>
	public interface ICounting
	{
		bool IsLinearModeSupported { get; }
	}

	public interface IPixelatingDetector : IDetector
	{
		bool Operational { get; }
	}

	public partial interface IScanningDetector : IDetector
	{
		double Gain { get; set; }

		double Offset { get; set; }

		RangeData<double> GetGainRange();

		RangeData<double> GetOffsetRange();

		DetectorInsertionState InsertionState { get; }

		bool IsRetractable { get; }

		void Insert();

		void Retract();
	}

	public partial interface IStemDetector : IScanningDetector
	{
		IStemDetectorContext CreateContext();
	}

	public interface IDetectors
	{
		IEnumerable<ICameraDetector> Cameras { get; }

		IEnumerable<IStemDetector> StemDetectors { get; }

		IEnumerable<IPixelatingDetector> PixelatingDetectors { get; }

		IEnumerable<ISuperXDetector> EdxDetectors { get; }

		IEnumerable<IEelsDetector> EelsDetectors { get; }
	}
}
