/*
 * Runs STEM aberration correction through the injected correction service, choosing second-order
 * (B2A2) or first-order correction from the settings' method string. Run always checks STEM mode
 * and then STEM availability, then the aperture state the chosen path needs, and only then calls
 * the service. Every failed check throws ApplicationServerException. The column and configuration
 * objects are only read here.
 */
using System.Linq;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.Implementation.Converters;
using BrimeTor.Upc.Interface;
using BrimeTor.Upc.Interface.Structures;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;

namespace BrimeTor.Servers.Implementation.AutoFunctions
{
    public class OptiStem : IOptiStem
    {
        #region Constructors

        public OptiStem(ICorrectAberrations upcCorrectAberrations, IColumn ompColumn, IConfiguration ompConfiguration)
        {
            this.upcCorrectAberrations = upcCorrectAberrations;
            this.ompColumn = ompColumn;
            this.ompConfiguration = ompConfiguration;
        }
        #endregion

        #region Public Methods

        public RunOptiStemResults Run(RunOptiStemSettings settings)
        {
            VerifyStemMode();
            VerifyStemAvailable();
            // The comparison is exact and case-sensitive. Null settings fall to the first-order
            // branch, and any other method string is handed to the enum converter there.
            if (settings?.Method == "B2A2")
            {
                // B2A2 needs all five apertures present and enabled and rejects any cutoff,
                // because only the dwell time is passed to the second-order call.
                VerifyAllApertures();
                ValidateB2A2CutoffNotSet(settings);
                var resultQuality = upcCorrectAberrations.CorrectSecondOrderAberrations(settings.DwellTime);
                return new RunOptiStemResults(EnumConverter.FromUpcResultQuality(resultQuality));
            }
            else
            {
                VerifyC1C2Apertures();
                string correctAberrationMethod = "C1A1";
                // With null settings the service receives null parameters. Otherwise a null Method
                // defaults to "C1A1", and dwell time and both cutoffs are passed unchanged.
                var correctAbberrationParameters = settings == null ? null :
                    new CorrectAberrationsParameters(EnumConverter.ToCorrectAberrationMethod(settings.Method ?? correctAberrationMethod),
                    settings.DwellTime, settings.CutoffInPixels, settings.CutoffSpatialFrequency);
                var resultQuality = upcCorrectAberrations.CorrectFirstOrderAberrations(correctAbberrationParameters);
                return new RunOptiStemResults(EnumConverter.FromUpcResultQuality(resultQuality));
            }
        }
        /// <summary>
        /// Only C1 and C2 are checked on the first-order path. A missing mechanism and a Disabled
        /// one give different messages, and any state other than Disabled passes.
        /// </summary>
        private void VerifyC1C2Apertures()
        {
            var apertures = ompColumn.ApertureMechanisms;
            // If several mechanisms share an id, only the first one found is checked.
            var C1Aperture = apertures.FirstOrDefault(x => x.Id == ApertureMechanismId.C1);
            var C2Aperture = apertures.FirstOrDefault(x => x.Id == ApertureMechanismId.C2);
            if (C1Aperture == null || C2Aperture == null)
            {
                throw new ApplicationServerException("C1 or C2 aperture missing.");
            }
            if (C1Aperture.State == ApertureMechanismState.Disabled ||
                C2Aperture.State == ApertureMechanismState.Disabled)
            {
                throw new ApplicationServerException("Both C1 and C2 must be enabled.");
            }
        }
        /// <summary>
        /// Applies the same rules as VerifyC1C2Apertures to C1, C2, C3, objective and SA. Presence
        /// of all five is checked before any state, so a missing aperture is reported even when
        /// another is disabled.
        /// </summary>
        private void VerifyAllApertures()
        {
            var apertures = ompColumn.ApertureMechanisms;
            var C1Aperture = apertures.FirstOrDefault(x => x.Id == ApertureMechanismId.C1);
            var C2Aperture = apertures.FirstOrDefault(x => x.Id == ApertureMechanismId.C2);
            var C3Aperture = apertures.FirstOrDefault(x => x.Id == ApertureMechanismId.C3);
            var OBJAperture = apertures.FirstOrDefault(x => x.Id == ApertureMechanismId.OBJ);
            var SAAperture = apertures.FirstOrDefault(x => x.Id == ApertureMechanismId.SA);
            if (C1Aperture == null || C2Aperture == null || C3Aperture == null || OBJAperture == null || SAAperture == null)
            {
                throw new ApplicationServerException("C1, C2, C3, Objective or SA apertures missing.");
            }
            if (C1Aperture.State == ApertureMechanismState.Disabled ||
                C2Aperture.State == ApertureMechanismState.Disabled ||
                C3Aperture.State == ApertureMechanismState.Disabled ||
                OBJAperture.State == ApertureMechanismState.Disabled ||
                SAAperture.State == ApertureMechanismState.Disabled)
            {
                throw new ApplicationServerException("C1, C2, C3, Objective and SA must be enabled.");
            }

        }

        #endregion Public Methods

        #region Private Methods

        private void VerifyStemMode()
        {
            if (ompColumn.Mode.ColumnOperatingMode != ColumnOperatingMode.STEM)
            {
                throw new ApplicationServerException("Invalid precondition: STEM mode is not selected.");
            }
        }

        /// <summary>
        /// This runs after VerifyStemMode, so a column not in STEM mode is reported as a mode error
        /// even on a system without STEM support.
        /// </summary>
        private void VerifyStemAvailable()
        {
            if (!ompConfiguration.StemAvailable)
            {
                throw new ApplicationServerException("OptiStem can't run on systems that do not support STEM mode.");
            }
        }
        /// <summary>
        /// A cutoff with any value, zero included, rejects the B2A2 request.
        /// </summary>
        private void ValidateB2A2CutoffNotSet(RunOptiStemSettings settings)
        {
            if (settings.CutoffInPixels.HasValue || settings.CutoffSpatialFrequency.HasValue)
            {
                throw new ApplicationServerException("Cutoff can't be set for B2A2 method.");
            }
        }
        #endregion Private Methods

        #region Data Members

        readonly ICorrectAberrations upcCorrectAberrations;
        readonly IColumn ompColumn;
        readonly IConfiguration ompConfiguration;
        #endregion
    }
}
