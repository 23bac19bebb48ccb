/*
 * Lists and looks up SuperX EDS detectors from the OMP detector set, keeping only those whose
 * converted name is in EdsDetectorType. All comparisons and returned names use the converted name.
 * Two raw variants that convert to the same name therefore both appear in EdsDetectorNames, and
 * GetEdsDetector returns the first. The detector set is queried again on every call.
 */
using BrimeTor.Libraries.TemMicroscope.Enumerations;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.HelperClasses;
using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.Servers.Implementation.Detectors
{
    public class EdsDetectorProvider : IEdsDetectorProvider
    {
        private readonly IDetectors ompDetectors;
        private readonly IDetectorNameConverter detectorNameConverter;

        public EdsDetectorProvider(IDetectors ompDetectors, IDetectorNameConverter detectorNameConverter)
        {
            this.ompDetectors = ompDetectors;
            this.detectorNameConverter = detectorNameConverter;
        }

        public List<string> EdsDetectorNames => SupportedEdsDetectors.Select(d => ConvertName(d.Name)).ToList();

        public ISuperXDetector GetEdsDetector(string edsDetectorName) =>
            SupportedEdsDetectors.FirstOrDefault(d => ConvertName(d.Name) == edsDetectorName)
            ?? throw new ApplicationServerException("EDS detector '" + edsDetectorName + "' not found.");

        /// <summary>
        /// Checks converted names only, so the unconverted name of a variant such as SuperXG2 is
        /// reported as unavailable.
        /// </summary>
        public bool IsEdsDetectorAvailable(string edsDetectorName) => EdsDetectorNames.Contains(edsDetectorName);
        public bool IsAnyEdsDetectorAvailable() => SupportedEdsDetectors.Any();

        private IEnumerable<ISuperXDetector> SupportedEdsDetectors =>
            SuperXSupport.SuperXDetectors(ompDetectors)
                .Where(d => EdsDetectorType.GetAllItems().Contains(ConvertName(d.Name)));

        private string ConvertName(string name) => detectorNameConverter.ConvertEdsDetectorName(name);
    }
}
