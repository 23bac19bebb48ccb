namespace Evbera.AutoStar.FocusImage
{
  /// <summary>
  /// Settings for defocus optimization. 
  /// </summary>
  public class DefocusSettings
  {
    /// <summary>
    /// Focus procedure will stop on external stop condition or whatever the moment comes first: maximum allowed iterations or 
    /// convergence.
    /// </summary>
    public int MaximumNumberOfIterations { get; set; } = 5;

    /// <summary>
    /// Once the eucentric offset is greater than this value the task will return unsuccessful result.
    /// </summary>
    public double MaximumAllowedEucentricOffsetInZ { get; set; } = 100E-6;
  }
}
