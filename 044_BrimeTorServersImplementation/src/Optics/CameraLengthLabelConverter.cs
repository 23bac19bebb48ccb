/*
 * Builds the display label for a diffraction camera length, in the form prefix, value, units. The
 * prefix comes from the objective lens mode, and the value is shown in metres or millimetres
 * depending on the nominal length. ProjectorController matches user labels against the strings
 * built here, so any change to the format changes which labels SetProjector accepts.
 */
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using Rendario.Applications.Common.Omp.Interface.Interface;
using Rendario.SharedObjects;
using System;
using System.Globalization;

namespace BrimeTor.Servers.Implementation.Optics
{
    public static class CameraLengthLabelConverter
    {
        public static string GetCameraLengthLabel(ICameraLength ompCameraLength)
        {
            string prefix = GetCameraLengthPrefix(ompCameraLength.ObjectiveLensMode);
            string units, displayValue;
            // The unit is chosen from NominalCameraLength, but the number shown is taken from
            // DisplayValue. For example, a NanoSTEM length with nominal and display values of 0.25
            // gives "LAD 250 mm".
            if (ompCameraLength.NominalCameraLength >= 1.0)
            {
                displayValue = ompCameraLength.DisplayValue.ToString(CultureInfo.InvariantCulture);
                units = "m";
            }
            else
            {
                // ToString here uses the invariant culture, so the decimal separator in the label
                // does not follow the server locale.
                displayValue = (ompCameraLength.DisplayValue * 1000).ToString(CultureInfo.InvariantCulture);
                units = "mm";
            }
            return $"{prefix} {displayValue} {units}";
        }

        /// <summary>
        /// Any lens mode other than NanoSTEM, Mini or Lorentz throws NotSupportedException, so
        /// building the label fails for that camera length.
        /// </summary>
        private static string GetCameraLengthPrefix(ObjectiveLensMode objectiveLensMode)
        {
            switch (objectiveLensMode)
            {
                case ObjectiveLensMode.NanoSTEM:
                    return "LAD";
                case ObjectiveLensMode.Mini:
                    return "D";
                case ObjectiveLensMode.Lorentz:
                    return "Ltz D";
                default:
                    throw new NotSupportedException($"ObjectiveLensMode '{objectiveLensMode}' is not supported.");
            }
        }
    }
}
