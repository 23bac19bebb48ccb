/*
 * Exposes the spectrum image history as handles, one for each file id currently held by the EMD
 * file cache, and rebuilds the list from the cache on every read.
 */
using System.Collections.Generic;
using System.Linq;
using BrimeTor.Servers.Implementation.Files.Emd;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Servers.TemMicroscope;

namespace BrimeTor.Servers._TemMicroscope
{
    internal class AnalysisImplementation : ImplementationBase, IAnalysisImplementation
    {
        public List<AdornedSpectrumImageHandle> SpectrumImageHistory
        {
            get
            {
                // Each handle holds only its storage id; an empty cache yields an empty list.
                return EmdFileCache.GetAllFileIds().Select(CreateAdornedSpectrumImageHandle).ToList();
            }
        }

        private static AdornedSpectrumImageHandle CreateAdornedSpectrumImageHandle(string storageId)
        {
            return new AdornedSpectrumImageHandle(storageId);
        }
        
        private IEmdFileCache EmdFileCache
        {
            get
            {
                return ServerContext.GetDependency<IEmdFileCache>();    
            }
        }
    }
}
