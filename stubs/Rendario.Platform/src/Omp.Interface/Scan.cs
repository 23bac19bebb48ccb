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

	public interface IScan
	{
		IResolution GetMaximumScanningResolution();

		IEnumerable<IResolution> GetSupportedScanningResolutions();
	}
}
