/*
 * Holds focus-beam inputs: desired diameter with tolerance, an iteration limit, and flags for
 * stage movement and check-only runs.
 */
namespace Evbera.AutoStar.FocusBeam
{
  public class Settings
  {
    public double DesiredBeamDiameter { get; set; }

    public int MaximumNumberOfIterations { get; set; }

    public double BeamDiameterTolerance { get; set; }

    public bool StageMovementAllowed { get; set; }

    public bool CheckOnly { get; set; }
  }
}
