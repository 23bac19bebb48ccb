/*
 * Gives access to the instrument's scan engine and throws NotSupportedException when the
 * configuration reports no STEM. It also derives the maximum resolution from the supported list.
 */
using System;
using System.Linq;
using Rendario.Applications.Common.Omp.Interface;

namespace BrimeTor.Libraries.EdsAcquisition.Scan
{
    public class ScanWrapper : IScanWrapper
    {
        private readonly IInstrument instrument;

        public ScanWrapper(IInstrument instrument)
        {
            this.instrument = instrument;
        }

        /// <summary>
        /// Picks the resolution with the largest X; First throws if no resolutions are supported.
        /// </summary>
        public IResolution GetMaximumScanningResolution => Scan.GetSupportedScanningResolutions().OrderByDescending(resolution => resolution.X).First();
        public IScan Scan
        {
            get
            {
                if(!instrument.Configuration.StemAvailable)
                {
                    throw new NotSupportedException("The scan engine is not available on this system.");
                }

                return instrument.Scan;
            }
        }
    }
}
