/*
 * Changes the microscope column's operating modes: objective lens mode, STEM or TEM operation,
 * probe mode, energy filter, XL mode and illumination mode. Most setters read ompColumn.Mode,
 * change one or more fields on it, and then assign it back to ompColumn.Mode, which is the step
 * that applies the change. Lorentz mode cannot be combined with scanning operation or with the
 * nanoprobe, so those combinations are rejected on both sides before anything is written. Column
 * errors are rethrown as ApplicationServerException, except in SetOpticalMode and SetProbeMode,
 * which do not catch them.
 */
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.ComUtilities.Extensions;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;
using System;

namespace BrimeTor.Servers.Implementation.Optics
{
    public class ColumnModeController : IColumnModeController
    {
        private readonly IColumn ompColumn;
        private readonly IConfiguration ompConfiguration;
        /// <summary>
        /// These two messages are shared so that an incompatible combination gives the same text
        /// whichever setter rejects it.
        /// </summary>
        private const string LorentzStemError = "Lorentz STEM mode is not supported.";
        private const string LorentzNanoProbeError = "NanoProbe in Lorentz mode is not supported.";

        public ColumnModeController(IColumn ompColumn, IConfiguration ompConfiguration)
        {
            this.ompColumn = ompColumn;
            this.ompConfiguration = ompConfiguration;
        }

        /// <summary>
        /// When projectorMode is null, the current projector mode is left as it is.
        /// ProjectorController passes both arguments, both when selecting a label and when
        /// restoring the previous modes.
        /// </summary>
        public void SetObjectiveLensMode(ObjectiveLensMode objectiveLensMode, ProjectorMode? projectorMode = null)
        {
            // The Lorentz guards run in this order: configuration availability, then current
            // scanning operation, then current nanoprobe. The first guard that fails decides the
            // error message.
            if (objectiveLensMode == ObjectiveLensMode.Lorentz)
            {
                if (!ompConfiguration.IsLorentzModeAvailable)
                {
                    throw new ApplicationServerException("Lorentz mode is not available.");
                }
                if (ompColumn.Mode.ColumnOperatingMode == ColumnOperatingMode.Scanning)
                {
                    throw new ApplicationServerException(LorentzStemError);
                }
                if (ompColumn.Mode.ProbeMode == ProbeMode.Nanoprobe)
                {
                    throw new ApplicationServerException(LorentzNanoProbeError);
                }
            }
            try
            {
                var ompMode = ompColumn.Mode;
                ompMode.ObjectiveLensMode = objectiveLensMode;
                if (projectorMode != null)
                {
                    ompMode.ProjectorMode = projectorMode.Value;
                }
                ompColumn.Mode = ompMode;
            }
            catch (ColumnException e)
            {
                // The error message names the projector mode only when the caller asked to change
                // it.
                if (projectorMode == null)
                {
                    throw new ApplicationServerException($"Failed to set lens mode {objectiveLensMode}.", e);
                }
                throw new ApplicationServerException($"Failed to set lens mode {objectiveLensMode} and projector mode {projectorMode}.", e);
            }
        }

        /// <summary>
        /// There is no catch here, so a ColumnException raised by the column reaches the caller
        /// unwrapped.
        /// </summary>
        public void SetOpticalMode(ColumnOperatingMode opticalMode)
        {
            if (opticalMode == ColumnOperatingMode.Scanning)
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

            var ompMode = ompColumn.Mode;
            ompMode.ColumnOperatingMode = opticalMode;
            // Switching to STEM also forces diffraction projection and the nanoprobe. Any other
            // mode forces imaging projection but leaves the probe mode as it was.
            if (opticalMode == ColumnOperatingMode.Scanning)
            {
                ompMode.ProjectorMode = ProjectorMode.Diffraction;
                ompMode.ProbeMode = ProbeMode.Nanoprobe;
            }
            else
            {
                ompMode.ProjectorMode = ProjectorMode.Imaging;
            }
            ompColumn.Mode = ompMode;
        }

        /// <summary>
        /// Unlike the other setters, probe mode is written through the illumination optics rather
        /// than through the column Mode object.
        /// </summary>
        public void SetProbeMode(ProbeMode probeMode)
        {
            // Only the Lorentz-plus-nanoprobe combination is blocked. Switching to any other probe
            // mode is passed straight through.
            if (probeMode == ProbeMode.Nanoprobe && ompColumn.Mode.ObjectiveLensMode == ObjectiveLensMode.Lorentz)
            {
                throw new ApplicationServerException(LorentzNanoProbeError);
            }

            ompColumn.Optics.Illumination.ProbeMode = probeMode;
        }

        public void SetEftem(bool value)
        {
            // Turning the filter off is always attempted, even when the configuration reports no
            // energy filter.
            if (value && !ompConfiguration.EftemAvailable)
            {
                throw new ApplicationServerException("Energy filter is not available on the current system.");
            }

            var ompMode = ompColumn.Mode;
            ompMode.Eftem = value;
            try
            {
                ompColumn.Mode = ompMode;
            }
            catch (ColumnException e)
            {
                throw new ApplicationServerException("Energy filter mode change failed.", e);
            }
        }

        /// <summary>
        /// XL mode support is read from the column itself, not from the configuration, and an
        /// unsupported system raises NotSupportedException instead of ApplicationServerException.
        /// </summary>
        public void SetXlMode(bool value)
        {
            var ompMode = ompColumn.Mode;
            ompMode.XLMode = value;
            if (!ompColumn.IsXLModeAvailable)
            {
                throw new NotSupportedException("XL mode is not supported on this system.");
            }
            try
            {
                ompColumn.Mode = ompMode;
            }
            catch (ColumnException e)
            {
                throw new ApplicationServerException("XL mode could not be set.", e);
            }
        }

        public void SetIlluminationMode(IlluminationMode illuminationMode, IlluminationProbeSubMode? illuminationProbeSubMode = null)
        {
            var ompMode = ompColumn.Mode;
            ompMode.IlluminationMode = illuminationMode;
            // The sub mode is written even when it is null, so omitting it clears any previous sub
            // mode.
            ompMode.IlluminationProbeSubMode = illuminationProbeSubMode;

            try
            {
                ompColumn.Mode = ompMode;
            }
            catch (ColumnException e)
            {
                // A ColumnException whose HRESULT is 0x8004FFFC is reported as an unsupported
                // illumination mode. Any other failure gets the generic message that names the
                // requested mode.
                if (e.GetHResult() == 0x8004FFFC)
                {
                    throw new ApplicationServerException("Illumination mode is not supported on current system.", e);
                }
                throw new ApplicationServerException($"Failed to set {illuminationMode} as illumination mode.", e);
            }
        }
    }
}
