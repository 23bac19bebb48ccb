/*
 * Builds the display label for a magnification: an optional Lorentz prefix, a sub-mode
 * abbreviation, and a scaled value with its unit. ProjectorController matches user-supplied labels
 * against this output, so any change to the format changes which labels are accepted.
 */
using System;
using System.Globalization;

using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Conversions;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Converters;

using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Interface;
using Rendario.SharedObjects;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Optics
{
  public static class MagnificationLabelConverter
  {
    public static string GetMagnificationLabel(IMagnification ompMagnification)
    {
      string lorentzSymbol = GetObjectiveLensModePrefix(ompMagnification);
      // MicroDiffractionMode returns null from GetSubModePrefix, so its label falls back to "LM".
      string subModeLabel = GetSubModePrefix(ompMagnification) ?? "LM";

      string magnification;
      string unit;

      // At 1,000,000 and above the value is shown in millions with "Mx", and from 100,000 in
      // thousands with "kx"; below that it is shown unscaled. Example: Lorentz mode, normal sub
      // mode and 250000 give "Ltz M 250 kx", while 45000 gives "M 45000 x". The invariant culture
      // keeps the number format independent of the server locale.
      if (ompMagnification.DisplayValue >= 1000000)
      {
        magnification = (ompMagnification.DisplayValue / 1000000).ToString(CultureInfo.InvariantCulture);
        unit = "Mx";
      }
      else if (ompMagnification.DisplayValue >= 100000)
      {
        magnification = (ompMagnification.DisplayValue / 1000).ToString(CultureInfo.InvariantCulture);
        unit = "kx";
      }
      else
      {
        magnification = ompMagnification.DisplayValue.ToString(CultureInfo.InvariantCulture);
        unit = "x";
      }

      return $"{lorentzSymbol}{subModeLabel} {magnification} {unit}";
    }

    public static string GetSubModePrefix(IMagnification ompMagnification)
    {
      switch (ompMagnification.OpticalSubMode)
      {
        case OpticalSubMode.LowMagnificationMode:
          return "Mh";
        case OpticalSubMode.NormalMode:
          return "M";
        case OpticalSubMode.DiffractionMode:
          return "SA";
        case OpticalSubMode.MicroDiffractionMode:
          return null;
        default:
          // An unsupported sub mode throws NotSupportedException, which also ends any label search
          // that reaches it.
          throw new NotSupportedException($"Unsupported optical sub mode {ompMagnification.OpticalSubMode}.");
      }
    }

    private static string GetObjectiveLensModePrefix(IMagnification ompMagnification)
    {
      // Only LowTemModeLm produces the "Ltz " prefix; its trailing space separates it from the
      // sub-mode label.
      if (ompMagnification.ObjectiveLensMode != ObjectiveLensMode.LowTemModeLm)
      {
        return string.Empty;
      }
      return "Ltz ";
    }
  }
}
