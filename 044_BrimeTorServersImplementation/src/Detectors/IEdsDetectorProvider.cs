/*
 * Lists EDS detector names, returns a Super-X detector by name and reports whether one or any
 * detector is available.
 */
using System.Collections.Generic;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Types;

namespace BrimeTor.Servers.Implementation.Detectors
{
    public interface IEdsDetectorProvider
    {
        List<string> EdsDetectorNames { get; }

        ISuperXDetector GetEdsDetector(string edsDetectorName);

        bool IsEdsDetectorAvailable(string edsDetectorName);

        bool IsAnyEdsDetectorAvailable();
    }
}
