namespace Evbera.Calibrations.Magnifications;

/// <summary>
/// Defines a magnification calibration to be used at the given software configuration.
/// </summary>
/// <remarks>
/// Initializes a new instance of the <see cref="Calibration"/> class.
/// </remarks>
public class Calibration
{
    /// <summary>
    /// Gets or sets the value of the Magnification for the calibration.
    /// </summary>
    public double Magnification { get; set; }

    /// <summary>
    /// Gets or sets the rotation angle to align the dotted square. Only for EBSD.
    /// </summary>
    public double Rotation { get; set; }

    /// <summary>
    /// Gets or sets the date that the calibration was entered.
    /// </summary>
    public long Date { get; set; }

    /// <summary>
    /// Gets or sets the method used to calibrate the microscope.
    /// </summary>
    public int Source { get; set; }
}
