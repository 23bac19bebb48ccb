// Stand-in for the vendor's Rendario.Applications.AutoFunctions.BusinessLogic.PrepareTasks.SetBeamDiameterTask
// (outside code, not here): sets the diameter of the illuminated area on the instrument that OmpFactory holds.
using System;
using Rendario.Applications.Common.Omp.Base;

namespace Rendario.Applications.AutoFunctions.BusinessLogic.PrepareTasks
{
	public class SetBeamDiameterTask
	{
		/// <summary>
		/// Diameter in m.
		/// </summary>
		public double BeamDiameter { get; set; }

		public void Execute()
		{
			var instrument = OmpFactory.Instrument ?? throw new InvalidOperationException("No instrument is available.");
			instrument.Column.Optics.Illumination.IlluminatedAreaDiameter = BeamDiameter;
		}
	}
}
