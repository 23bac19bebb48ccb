/*
 * Reports the square scan sizes that the offline scan unit offers, giving each resolution equal
 * width and height from one fixed table; both queries check for disposal first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Omp.Offline
{
    /// <summary>
    /// Scan unit of the offline instrument: square scans from 512 to 4096 pixels.
    /// </summary>
    internal partial class OfflineScan : OmpBaseOffline, IScan, IDisposable
    {
        private static readonly int[] SupportedSizes = { 512, 1024, 2048, 4096 };

        public IResolution GetMaximumScanningResolution()
        {
            CheckIfDisposed();
            int maximum = SupportedSizes.Max();
            return new Resolution(maximum, maximum);
        }

        public IEnumerable<IResolution> GetSupportedScanningResolutions()
        {
            CheckIfDisposed();
            // ToList builds a new list on every call, holding four resolutions from 512×512 up to
            // 4096×4096.
            return SupportedSizes.Select(size => (IResolution)new Resolution(size, size)).ToList();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
