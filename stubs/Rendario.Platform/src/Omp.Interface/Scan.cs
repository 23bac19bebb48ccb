// Stand-in for the vendor's OMP scan interface, Rendario.Applications.Common.Omp.Interface (outside
// code, not here).
using System.Collections.Generic;

namespace Rendario.Applications.Common.Omp.Interface
{
	public interface IResolution
	{
		uint X { get; }

		uint Y { get; }
	}

	public partial interface IScan
	{
		IEnumerable<IResolution> GetSupportedScanningResolutions();

		bool IsAlternatingScanSupported { get; }

		/// <summary>
		/// The field the scan can reach, as the transformation of the unit square (relative units).
		/// </summary>
		Rendario.Common.gen.ITransformationMatrix2D GetScanRange();

		IScanTask CreateTask();

		IScanParameters CreateScanParameters();
	}
}
