using System.Collections.Generic;
using Evbera.Calibrations.Common;

namespace Evbera.Calibrations.Magnifications;

/// <summary>
/// Defines an interface to a specific magnifications format.
/// </summary>
public interface IMagnifications
{
    /// <summary>
    /// Gets the existing Magnification calibration at the specified software configuration.
    /// </summary>
    /// <param name="settings"></param>
    /// <returns></returns>
    Magnification? GetMagnification(MicroscopeSettings settings);

    /// <summary>
    /// Gets all magnification calibrations at the specified software configuration.
    /// </summary>
    /// <param name="settings"></param>
    /// <returns></returns>
    List<Magnification> GetMagnifications(MicroscopeSettings settings);

    /// <summary>
    /// Gets the version of the software that relies on these Magnifications.
    /// </summary>
    /// <returns></returns>
    Version GetSoftwareVersion();
}
