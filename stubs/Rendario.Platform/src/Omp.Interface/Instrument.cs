// Stand-in for the vendor's OMP instrument interface, Rendario.Applications.Common.Omp.Interface
// (outside code, not here): the instrument root, the column and the configuration, with the members
// the parts call.
using System;
using System.Collections.Generic;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Omp.Interface
{
	public partial interface IInstrument : IDisposable
	{
		IColumn Column { get; }

		IDetectors Detectors { get; }

		IScan Scan { get; }

		IAcquisition Acquisition { get; }

		IConfiguration Configuration { get; }

		IVacuum Vacuum { get; }

		ICmosProtector CmosProtector { get; }
	}

	public partial interface IColumn
	{
		/// <summary>
		/// Gets a copy of the column's modes; setting writes all modes at once.
		/// </summary>
		ColumnMode Mode { get; set; }

		IOptics Optics { get; }

		ISource Source { get; }

		IStage Stage { get; }

		IList<IApertureMechanism> ApertureMechanisms { get; }

		IBeamStopper BeamStopper { get; }

		bool IsXLModeAvailable { get; }
	}

	public partial interface IConfiguration
	{
		bool StemAvailable { get; }

		bool EftemAvailable { get; }

		bool IsLorentzModeAvailable { get; }

		bool MonochromatorAvailable { get; }

		CompuStagePiezoConfiguration CompuStagePiezoConfiguration { get; }
	}

	public partial interface IVacuum
	{
	}
}
