// Stand-in for the vendor's OMP biprism interfaces, Rendario.Applications.Common.Omp.Interface
// (outside code, not here).
using System;
using Rendario.Applications.Common.Omp.Interface.Types;
using Rendario.Applications.Common.Types;

namespace Rendario.Applications.Common.Omp.Interface
{
	public interface IBiprism
	{
		event EventHandler<BiprismState> BiprismStateChanged;

		event EventHandler<BiprismRotationState> BiprismRotationStateChanged;

		event EventHandler<BiprismVoltageState> BiprismVoltageStateChanged;

		void Enable(bool value);

		bool IsMotorizedRotationAvailable { get; }

		void Recover();

		BiprismState State { get; }

		BiprismRotationState RotationState { get; }

		double Angle { get; set; }

		RangeData<double> AngleRange { get; }

		void CancelRotation();

		BiprismVoltageState VoltageState { get; }

		double Voltage { get; set; }

		RangeData<double> VoltageRange { get; }
	}

	public interface IBiprisms
	{
		bool IsAvailable { get; }

		IBiprism GetBiprism(string name);

		string[] Names { get; }
	}
}
