namespace Evbera.Calibrations.Magnifications;

/// <remarks>
/// Initializes a new instance of the <see cref="Magnification"/> class.
/// </remarks>
public class Magnification
{
    /// <summary>
    /// Gets or sets the value of the Nominal Magnification for this magnification.
    /// </summary>
    public double Nominal { get; set; }

    /// <summary>
    /// Gets or sets the value of the Display Magnification for this magnification.
    /// </summary>
    public double Display { get; set; }

    /// <summary>
    /// Gets or sets the Calibration for this magnification.
    /// </summary>
    public Calibration Calibration { get; set; }
}
