// Stand-in for the vendor's OMP aperture interfaces, Rendario.Applications.Common.Omp.Interface
// (outside code, not here).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Rendario.Applications.Common.Types;

namespace Rendario.Applications.Common.Omp.Interface
{
	/// <summary>
	/// As the vendor's, the names that ToString gives are C1, C2, C3, Obj, Sa and Tl (the order of
	/// the aliases below makes Mono's name lookup pick them).
	/// </summary>
	public enum ApertureMechanismId
	{
		[Description("C1")] C1 = 0,
		[Description("C2")] C2 = 1,
		[Description("C3")] C3 = 2,
		[Description("Objective")] Objective = 3,
		[Description("Objective")] Obj = Objective,
		[Description("Objective")] OBJ = Objective,
		[Description("SA")] SA = 4,
		[Description("SA")] Sa = SA,
		[Description("Transfer lens")] Tl = 5,
		[Description("Transfer lens")] TransferLens = Tl
	}

	public enum ApertureMechanismType
	{
		Smart = 0,
		ApertureMechanismBase = Smart,
		Motor = Smart,
		Motorized = Smart,
		Fixed = 1,
		Adjustable = 2
	}

	public enum ApertureMechanismState
	{
		Disabled = 0,
		Retracted = 1,
		Centering = 2,
		Removed = Retracted,
		Inserted = 4,
		Operative = Inserted,
		Inserting = 5,
		Retracting = 6,
		Moving = 7,
		Arbitrary = 8,
		Error = 9,
		Enabled = 10
	}

	public enum ApertureType
	{
		Unknown = 0,
		Circular = 1,
		BiPrism = 2,
		EnergySlit = 3,
		FaradayCup = 4,
		PhasePlate = 5,
		Smart = 6,
		Iris = 7
	}

	public class ApertureMechanismStateChangedEventArgs : EventArgs
	{
		public ApertureMechanismId MechanismId { get; set; }

		public ApertureMechanismState State { get; set; }
	}

	public interface IAperture
	{
		string Name { get; }

		ApertureType Type { get; }

		/// <summary>
		/// Diameter in m.
		/// </summary>
		double Diameter { get; }

		Vector ReferencePosition { get; }

		Vector Offset { get; set; }
	}

	public interface IApertureMechanism
	{
		ApertureMechanismId Id { get; }

		string Name { get; }

		ApertureMechanismType Type { get; }

		ApertureMechanismState State { get; }

		event EventHandler<ApertureMechanismStateChangedEventArgs> ApertureMechanismStateChanged;

		event EventHandler SelectedApertureChanged;

		void Enable();

		void Disable();

		bool IsBlocked { get; }

		bool IsRetractable { get; }

		void Insert();

		void Retract();

		Vector StripPosition { get; }

		IList<IAperture> Apertures { get; }

		void SelectAperture(IAperture aperture);

		IAperture SelectedAperture { get; }
	}
}
