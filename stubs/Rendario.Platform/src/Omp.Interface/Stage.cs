// Stand-in for the vendor's OMP stage and specimen holder interfaces,
// Rendario.Applications.Common.Omp.Interface (outside code, not here).
using System;
using System.Collections.Generic;
using Rendario.Applications.Common.Types;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Omp.Interface
{
	public enum StageState
	{
		Initialised = 0,
		Disabled = 1,
		Ready = 2,
		StageStateEucentric = Ready,
		Moving = 3,
		Jogging = 4
	}

	[Flags]
	public enum StageAxisMask
	{
		None = 0,
		AxisX = 1,
		X = AxisX,
		AxisY = 2,
		Y = AxisY,
		AxisZ = 4,
		Z = AxisZ,
		AxisA = 8,
		A = AxisA,
		AxisB = 16,
		B = AxisB
	}

	public partial interface IStage
	{
		StageState State { get; }

		event EventHandler<EventArgs<StageState>> StateChanged;

		void Enable();

		/// <summary>
		/// Gets a copy of the current position.
		/// </summary>
		StagePosition Position { get; }

		/// <summary>
		/// Moves the axes in the mask to the position (relative: by the position).
		/// </summary>
		void Move(StagePosition position, bool relative, StageAxisMask axisMask);

		void SafeMove(StagePosition position, bool relative, StageAxisMask axisMask);

		RangeData<double> GetAxesLimits(StageAxisMask axis);

		void StartJogging(StageAxisMask axis, double velocity);

		void StopJogging(StageAxisMask axis);

		ISpecimenHolderLoading SpecimenHolderLoading { get; }
	}

	public interface ISpecimenHolder
	{
		Holder Type { get; }
	}

	public interface ISpecimenHolderLoading
	{
		ISpecimenHolder SelectedSpecimenHolder { get; }
	}

	public interface IManualSpecimenHolderLoading : ISpecimenHolderLoading
	{
		bool InSelectHolderState { get; }

		IEnumerable<ISpecimenHolder> SelectableSpecimenHolders { get; }

		event EventHandler<EventArgs<bool>> SelectHolder;

		void SelectSpecimenHolder(ISpecimenHolder specimenHolder);
	}

	public enum AutomatedSpecimenHolderLoadingState
	{
		HolderRetracted = 0,
		Inserting = 1,
		HolderInserted = 2,
		Retracting = 3
	}

	public interface IAutomatedSpecimenHolderLoading : ISpecimenHolderLoading
	{
		event EventHandler<EventArgs<AutomatedSpecimenHolderLoadingState>> StateChanged;

		void BeginInsert();

		void WaitForInsert();

		void BeginRetract();

		void WaitForRetract();

		AutomatedSpecimenHolderLoadingState State { get; }

		IUserDoorHatch ClamshellDoor { get; }

		ISpecimenHolderPresenceDetection PresenceDetection { get; }

		ISpecimenHolderId SpecimenHolderId { get; }
	}

	public interface IUserDoorHatch
	{
	}

	public interface ISpecimenHolderPresenceDetection
	{
	}

	public interface ISpecimenHolderId
	{
	}

	public interface IAutoLoaderBufferCycle : IDisposable
	{
		bool IsAvailable { get; }

		double TurboPumpRollOutDelay { get; set; }

		void CancelWait();

		void Run();

		void RunAsync();

		bool ThreadIsRunning { get; }
	}
}
