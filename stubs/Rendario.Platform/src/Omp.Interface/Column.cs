// Stand-in for the vendor's OMP column devices (beam stopper, CMOS protector, dewar),
// Rendario.Applications.Common.Omp.Interface (outside code, not here).
using System;

namespace Rendario.Applications.Common.Omp.Interface
{
	public enum BeamStopperState
	{
		Retracted = 0,
		HalfInserted = 1,
		Inserted = 2,
		Busy = 3,
		Unknown = 4
	}

	public interface IBeamStopper
	{
		bool IsAvailable { get; }

		BeamStopperState State { get; }

		void Insert();

		void InsertHalfway();

		void Retract();
	}

	public enum CmosProtectorState
	{
		Retracted = 0,
		NotBlanked = Retracted
	}

	public interface ICmosProtector
	{
		CmosProtectorState GetState();
	}

	public enum DewarId
	{
		Undefined = 0
	}

	public interface IDewar : IDisposable
	{
		double RefrigerantLevel { get; }

		double RemainingTime { get; }

		DewarId Type { get; }

		event EventHandler<EventArgs<double>> OnRefrigerantLevelChanged;
	}
}
