using System.Linq;
using Rendario.Applications.Common.Omp.Interface;

namespace BrimeTor.Libraries.Spectroscopy.Extensions
{
    /// <summary>
    /// Extension methods for the <see cref="IScan"/> interface.
    /// </summary>
    public static class ScanExtensions
    {
        public static IResolution GetMaximumScanningResolution(this IScan scan)
        {
            // Picks the resolution with the largest X; an empty list of resolutions throws.
            return scan.GetSupportedScanningResolutions().OrderByDescending(resolution => resolution.X).First();
        }
    }
}
