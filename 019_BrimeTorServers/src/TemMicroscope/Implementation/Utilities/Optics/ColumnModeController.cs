/*
 * Validates and applies changes to the column's operating, objective lens, probe, energy filter
 * and illumination modes. Most methods read the current column mode, change fields on it and
 * assign it back to the column as one update. Lorentz lens mode is kept apart from STEM operation
 * and from NanoProbe: each of the three setters that could combine them checks the other side
 * first and throws ApplicationServerException. Failures from the column are rewrapped as
 * ApplicationServerException with a message naming the requested mode.
 */
using Rendario.Applications.Common.Omp.Interface;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using Rendario.SharedObjects;
using BrimeTor.ComUtilities.Extensions;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Optics
{
    public class ColumnModeController : IColumnModeController
    {
        private readonly IColumn ompColumn;
        private readonly IConfiguration ompConfiguration;

        /// <summary>
        /// Shared by SetObjectiveLensMode and SetOpticalMode, so both directions of the conflict
        /// report the same text.
        /// </summary>
        private const string LorentzStemError = "Lorentz STEM mode is not supported.";
        private const string LorentzNanoProbeError = "NanoProbe in Lorentz mode is not supported.";

        public ColumnModeController(IColumn ompColumn, IConfiguration ompConfiguration)
        {
            this.ompColumn = ompColumn;
            this.ompConfiguration = ompConfiguration;
        }

        public void SetObjectiveLensMode(ObjectiveLensMode objectiveLensMode, ProjectorMode? projectorMode = null)
        {
            // These checks run before the try block, so their errors reach the caller unchanged
            // instead of being rewrapped as a failed set.
            if (objectiveLensMode == ObjectiveLensMode.Lorentz)
            {
                if (!ompConfiguration.IsLorentzModeAvailable)
                {
                    throw new ApplicationServerException("Lorentz mode is not available.");
                }

                if (ompColumn.Mode.ColumnOperatingMode == ColumnOperatingMode.Stem)
                {
                    throw new ApplicationServerException(LorentzStemError);
                }

                if (ompColumn.Mode.ProbeMode == ProbeMode.NanoProbe)
                {
                    throw new ApplicationServerException(LorentzNanoProbeError);
                }
            }
            try
            {
                // Lens mode and the optional projector mode go out in one assignment; when
                // projectorMode is null the current projector mode is kept.
                var column = ompColumn.Mode;
                column.ObjectiveLensMode = objectiveLensMode;
                if (projectorMode.HasValue)
                {
                    column.ProjectorMode = projectorMode.Value;
                }
                ompColumn.Mode = column;
            }
            catch (System.Exception exception)
            {
                // The message mentions the projector mode only when one was requested.
                if (!projectorMode.HasValue)
                {
                    throw new ApplicationServerException($"Failed to set lens mode {objectiveLensMode}.", exception);
                }
                throw new ApplicationServerException($"Failed to set lens mode {objectiveLensMode} and " +
                    $"projector mode {projectorMode}.", exception);
            }
        }

        public void SetOpticalMode(ColumnOperatingMode opticalMode)
        {
            if (opticalMode == ColumnOperatingMode.Stem)
            {
                if (!ompConfiguration.StemAvailable)
                {
                    throw new ApplicationServerException("STEM mode is not available on current system.");
                }

                if (ompColumn.Mode.ObjectiveLensMode == ObjectiveLensMode.Lorentz)
                {
                    throw new ApplicationServerException(LorentzStemError);
                }
            }

            var column = ompColumn.Mode;
            column.ColumnOperatingMode = opticalMode;

            // Entering STEM forces the Diffraction projector and NanoProbe; any other mode forces
            // the Imaging projector and leaves the probe mode as it was. Setting NanoProbe here
            // cannot clash with Lorentz, because that case was rejected above.
            if (opticalMode == ColumnOperatingMode.Stem)
            {
                column.ProjectorMode = ProjectorMode.Diffraction;
                column.ProbeMode = ProbeMode.NanoProbe;
            }
            else
            {
                column.ProjectorMode = ProjectorMode.Imaging;
            }
            
            ompColumn.Mode = column;
        }

        public void SetProbeMode(ProbeMode probeMode)
        {
            if (probeMode == ProbeMode.NanoProbe && ompColumn.Mode.ObjectiveLensMode == ObjectiveLensMode.Lorentz)
            {
                throw new ApplicationServerException(LorentzNanoProbeError);
            }

            // Unlike the other setters, this writes through Optics.Illumination rather than
            // assigning Mode.
            ompColumn.Optics.Illumination.ProbeMode = probeMode;
        }

        public void SetEftem(bool value)
        {
            try
            {
                // Any failure is reported as the energy filter being unavailable, whatever its
                // cause.
                var column = ompColumn.Mode;
                column.Eftem = value;
                ompColumn.Mode = column;
            }
            catch (System.Exception exception)
            {
                throw new ApplicationServerException("Energy filter is not available on current system.", exception);
            }
        }

        public void SetIlluminationMode(
            IlluminationMode illuminationMode, IlluminationProbeSubMode? illuminationProbeSubMode = null)
        {
            // Passing null for the sub mode clears it on the assigned mode instead of keeping the
            // current one. Only the assignment is guarded, so errors while reading Mode are not
            // rewrapped.
            var column = ompColumn.Mode;
            column.IlluminationMode = illuminationMode;
            column.IlluminationProbeSubMode = illuminationProbeSubMode;
            try
            {
                ompColumn.Mode = column;
            }
            catch(System.Exception exception)
            {
                // A NotSupported HRESULT gets its own message; any other failure names the
                // requested illumination mode.
                if (exception.GetHResult() == ComUtilities.ErrorCodes.NotSupported)
                {
                    throw new ApplicationServerException("Illumination mode is not supported on current system.",
                        exception);
                }

                throw new ApplicationServerException($"Failed to set {illuminationMode} as illumination mode.",
                    exception);
            }
        }
    }
}
