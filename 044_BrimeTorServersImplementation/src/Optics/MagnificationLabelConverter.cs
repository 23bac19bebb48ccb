/*
 * Builds the label for a TEM magnification from an optional Lorentz prefix, an optical sub mode
 * prefix, and the display value scaled to x, kx or Mx. ProjectorController compares user labels
 * with these strings, so the label must match exactly, including spaces and the invariant-culture
 * number format.
 */
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Interface;
using Rendario.SharedObjects;
using System;
using System.Globalization;

namespace BrimeTor.Servers.Implementation.Optics
{
    public static class MagnificationLabelConverter
    {
        public static string GetMagnificationLabel(IMagnification ompMagnification)
        {
            string lensModePrefix = GetObjectiveLensModePrefix(ompMagnification);
            // UserSqt returns null from GetSubModePrefix, so it is labelled "LM" here. Any unknown
            // sub mode throws instead.
            string subModePrefix = GetSubModePrefix(ompMagnification) ?? "LM";
            const double ThousandSeparator = 1000, MillionSeparator = 1000000;
            double displayValue = ompMagnification.DisplayValue;
            string value, units;

            // Values of 1e6 and above use Mx, values from 1e5 use kx, and lower values stay
            // unscaled. For example, 250000 gives "250 kx", while 50000 stays "50000 x".
            if (displayValue >= MillionSeparator)
            {
                value = (displayValue / MillionSeparator).ToString(CultureInfo.InvariantCulture);
                units = "Mx";
            }
            else if (displayValue >= MillionSeparator / 10)
            {
                value = (displayValue / ThousandSeparator).ToString(CultureInfo.InvariantCulture);
                units = "kx";
            }
            else
            {
                value = (displayValue).ToString(CultureInfo.InvariantCulture);
                units = "x";
            }

            // There is no space between the two prefixes: the Lorentz prefix carries its own
            // trailing space. For example, Lorentz in Lowmag at 2500 gives "Ltz M 2500 x", and
            // non-Lorentz gives "M 2500 x".
            string label = $"{lensModePrefix}{subModePrefix} {value} {units}";
            return label;
        }

        public static string GetSubModePrefix(IMagnification ompMagnification)
        {
            switch (ompMagnification.OpticalSubMode)
            {
                case OpticalSubMode.Indirect:
                    return "Mh";
                case OpticalSubMode.Lowmag:
                    return "M";
                case OpticalSubMode.MagnifiedDiffraction:
                    return "SA";
                case OpticalSubMode.UserSqt:
                    return null;
                default:
                    throw new NotSupportedException($"Unsupported optical sub mode {ompMagnification.OpticalSubMode}.");
            }
        }

        private static string GetObjectiveLensModePrefix(IMagnification ompMagnification)
        {
            if (ompMagnification.ObjectiveLensMode != ObjectiveLensMode.Lorentz)
            {
                return string.Empty;
            }
            return "Ltz ";
        }
    }
}
