/*
 * Exposes EDS detectors taken from SuperXSupport.SuperXDetectors, keeping only those whose
 * converted name is an EdsDetectorType item. Callers see and query converted names only, and each
 * member re-evaluates the filtered sequence.
 */
using BrimeTor.Libraries.TemMicroscope.Enumerations;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.HelperClasses;
using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Detectors
{
    public class EdsDetectorProvider : IEdsDetectorProvider
    {
        private readonly IDetectors ompDetectors;
        private readonly IDetectorNameConverter detectorNameConverter;


        public EdsDetectorProvider(
            IDetectors ompDetectors,
            IDetectorNameConverter detectorNameConverter)
        {
            this.ompDetectors = ompDetectors;
            this.detectorNameConverter = detectorNameConverter;
        }


        /// <summary>
        /// Both SuperX variants convert to "SuperX", so this list can contain the same name twice.
        /// </summary>
        public List<string> EdsDetectorNames => SupportedEdsDetectors
            .Select(d => ConvertName(d.Name)).ToList();

        public ISuperXDetector GetEdsDetector(string edsDetectorName)
        {
            // Returns the first detector whose converted name matches, and throws
            // ApplicationServerException when none does.
            return SupportedEdsDetectors.FirstOrDefault(d => ConvertName(d.Name) == edsDetectorName)
                    ?? throw new ApplicationServerException($"EDS detector '{edsDetectorName}' not found.");
        }

        public bool IsEdsDetectorAvailable(string edsDetectorName)
        {
            // Builds the full name list on every call before searching it.
            return EdsDetectorNames.Contains(edsDetectorName);
        }

        public bool IsAnyEdsDetectorAvailable()
        {
            return SupportedEdsDetectors.Any();
        }

        private IEnumerable<ISuperXDetector> SupportedEdsDetectors
        {
            get
            {
                // The filter converts the name before checking it, so "SuperXG2Lite" qualifies
                // when "SuperX" is an EdsDetectorType item.
                return SuperXSupport.SuperXDetectors(ompDetectors)
                    .Where(d => EdsDetectorType.GetAllItems().Contains(ConvertName(d.Name)));
            }
        }

        private string ConvertName(string name)
        {
            return detectorNameConverter.ConvertEdsDetectorName(name);
        }
    }
}
