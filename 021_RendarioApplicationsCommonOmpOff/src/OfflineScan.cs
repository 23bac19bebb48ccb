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
        private static readonly uint[] SupportedSizes = { 512, 1024, 2048, 4096 };

        public IResolution GetMaximumScanningResolution()
        {
            CheckIfDisposed();
            return new Resolution(SupportedSizes.Max());
        }

        public IEnumerable<IResolution> GetSupportedScanningResolutions()
        {
            CheckIfDisposed();
            return SupportedSizes.Select(size => (IResolution)new Resolution(size)).ToList();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private class Resolution : IResolution
        {
            public Resolution(uint size)
            {
                X = size;
                Y = size;
            }

            public uint X { get; }

            public uint Y { get; }
        }
    }
}
