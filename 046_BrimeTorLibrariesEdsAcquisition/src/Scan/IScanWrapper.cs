/*
 * Exposes the instrument's scan engine and its highest supported scanning resolution.
 */
using Rendario.Applications.Common.Omp.Interface;

namespace BrimeTor.Libraries.EdsAcquisition.Scan
{
    public interface IScanWrapper
    {
        IScan Scan { get; }
        IResolution GetMaximumScanningResolution { get; }
    }
}
