/*
 * Builds a display label for a camera length from the objective lens mode prefix, the display
 * value and a unit, for example "D 250 mm".
 */
using Rendario.Applications.Common.Omp.Interface.Interface;
using Rendario.SharedObjects;
using System;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Optics
{
    public static class CameraLengthLabelConverter
    {
        public static string GetCameraLengthLabel(ICameraLength ompCameraLength)
        {
            var prefix = GetCameraLengthPrefix(ompCameraLength.ObjectiveLensMode);
            string unit;
            double displayValue;
            // The unit is chosen from NominalCameraLength, but the number shown comes from
            // DisplayValue; e.g. nominal 0.25 with display value 0.25 gives 250 and "mm".
            if (ompCameraLength.NominalCameraLength >= 1.0)
            {
                displayValue = ompCameraLength.DisplayValue;
                unit = "m";
            }
            else
            {
                displayValue = ompCameraLength.DisplayValue * 1000;
                unit = "mm";
            }
            // Invariant formatting keeps '.' as the decimal separator whatever the thread culture
            // is.
            return FormattableString.Invariant($"{prefix} {displayValue} {unit}");
        }

        private static string GetCameraLengthPrefix(ObjectiveLensMode objectiveLensMode)
        {
            switch (objectiveLensMode)
            {
                case ObjectiveLensMode.Mag:
                    return "LAD";
                case ObjectiveLensMode.Regular:
                    return "D";
                case ObjectiveLensMode.Lorentz:
                    return "Ltz D";
                default:
                    // Any other lens mode fails rather than producing a label with no prefix.
                    throw new NotSupportedException($"ObjectiveLensMode '{objectiveLensMode}' is not supported.");
            }
        }
    }
}
