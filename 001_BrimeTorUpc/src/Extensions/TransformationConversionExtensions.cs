/*
 * Converts the optics interop enumerations, such as enColumnOperatingMode and enEftemMode, into
 * the calibration library's mode types. Every method is an overload of ToTransformation, so the
 * argument's enum type picks the conversion; each switch lists only the members it supports and
 * throws NotSupportedException naming the value for anything else.
 */
using Evbera.Calibrations.Common;

using IomOpticsRCW;

using System;

namespace BrimeTor.Upc.Extensions
{
    internal static class TransformationConversionExtensions
    {
        public static ColumnOperatingMode ToTransformation(this enColumnOperatingMode columnOperatingMode)
        {
            // Two-case mapping: oConventional becomes ConventionalTem, which carries a TEM
            // qualifier the source name lacks, and any other column mode throws.
            switch (columnOperatingMode)
            {
                case enColumnOperatingMode.oConventional:
                    return ColumnOperatingMode.ConventionalTem;
                case enColumnOperatingMode.oSTEM:
                    return ColumnOperatingMode.Stem;
                default:
                    throw new NotSupportedException($"Column operating mode '{columnOperatingMode}' is not supported.");
            }
        }

        public static EftemMode ToTransformation(this enEftemMode eftemMode)
        {
            // EFTEM state is a plain on/off switch; an enEftemMode value outside eOFF and eON,
            // including an undefined integer cast to the enum, throws.
            switch (eftemMode)
            {
                case enEftemMode.eOFF:
                    return EftemMode.Off;
                case enEftemMode.eON:
                    return EftemMode.On;
                default:
                    throw new NotSupportedException($"Eftem mode '{eftemMode}' is not supported.");
            }
        }

        public static HolographyMode ToTransformation(this enHolographyMode holographyMode)
        {
            // Follows the same on/off pattern as the EFTEM conversion; the hm prefix is dropped
            // and unlisted values throw.
            switch (holographyMode)
            {
                case enHolographyMode.hmOff:
                    return HolographyMode.Off;
                case enHolographyMode.hmOn:
                    return HolographyMode.On;
                default:
                    throw new NotSupportedException($"Holography mode '{holographyMode}' is not supported.");
            }
        }

        public static IlluminationMode ToTransformation(this enIlluminationMode_e illuminationMode)
        {
            // Four illumination modes are supported; iMicroSTEM maps to MicroStem, a value
            // distinct from Micro, so the two must not be merged.
            switch (illuminationMode)
            {
                case enIlluminationMode_e.iProbeMode:
                    return IlluminationMode.Probe;
                case enIlluminationMode_e.iNanoMode:
                    return IlluminationMode.Nano;
                case enIlluminationMode_e.iMicroMode:
                    return IlluminationMode.Micro;
                case enIlluminationMode_e.iMicroSTEM:
                    return IlluminationMode.MicroStem;
                default:
                    throw new NotSupportedException($"Illumination mode '{illuminationMode}' is not supported.");
            }
        }

        public static ObjectiveMode ToTransformation(this enObjectiveMode objectiveMode)
        {
            // Field, Spot and Diffraction objective modes map by name; any other objective mode
            // throws.
            switch (objectiveMode)
            {
                case enObjectiveMode.omField:
                    return ObjectiveMode.Field;
                case enObjectiveMode.omSpot:
                    return ObjectiveMode.Spot;
                case enObjectiveMode.omDiffraction:
                    return ObjectiveMode.Diffraction;
                default:
                    throw new NotSupportedException($"Objective mode '{objectiveMode}' is not supported.");
            }
        }

        public static ProbeMode ToTransformation(this enProbeMode probeMode)
        {
            // Probe mode covers only parallel and nano beams; unlike IlluminationMode, it has no
            // micro case.
            switch (probeMode)
            {
                case enProbeMode.pmParallel:
                    return ProbeMode.Parallel;
                case enProbeMode.pmNano:
                    return ProbeMode.Nano;
                default:
                    throw new NotSupportedException($"Probe mode '{probeMode}' is not supported.");
            }
        }

        public static ProjectorMode ToTransformation(this enProjectorMode projectorMode)
        {
            // Projector mode is either imaging or diffraction; this ProjectorMode.Diffraction is a
            // different type from ObjectiveMode.Diffraction despite the shared name.
            switch (projectorMode)
            {
                case enProjectorMode.pmImaging:
                    return ProjectorMode.Imaging;
                case enProjectorMode.pmDiffraction:
                    return ProjectorMode.Diffraction;
                default:
                    throw new NotSupportedException($"Projector mode '{projectorMode}' is not supported.");
            }
        }
    }
}
