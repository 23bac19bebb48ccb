namespace Evbera.AutoStar.FocusImage
{
  /// <summary>
  /// Settings for tilt optimization.
  /// </summary>
  public class TiltSettings
  {
    /// <summary>
    /// Focus procedure will stop on external stop condition or whatever the moment comes first: maximum allowed iterations or 
    /// convergence.
    /// </summary>
    public int MaximumNumberOfIterations { get; set; } = 5;

    /// <summary>
    /// Once the beam to objective pole axis angle is greater than this value the task will return unsuccessful result.
    /// </summary>
    public double MaximumAllowedBeamToObjectivePoleAxisAngle { get; set; } = 5;
  }
}
