namespace Evbera.AutoStar.FocusImage
{
  /// <summary>
  /// Each instance creates its own DefocusSettings and TiltSettings, so changing one Settings
  /// object never alters another's nested defaults. Defaults are five iterations for each
  /// correction, an eucentric Z limit of 100E-6 and a tilt angle limit of 5, with beam diameter
  /// change and stage movement allowed and check-only off. The setters accept null for the nested
  /// settings.
  /// </summary>
  public class Settings
  {
    /// <summary>
    /// Settings for defocus correction.
    /// </summary>
    public DefocusSettings DefocusSettings { get; set; } = new DefocusSettings();

    /// <summary>
    /// Settings for tilt (objective pole axis) correction.
    /// </summary>
    public TiltSettings TiltSettings { get; set; } = new TiltSettings();

    /// <summary>
    /// If change of the beam diameter microscope state is allowed then the task will use it whenever possible. Otherwise the change 
    /// of the beam diameter will not be used even if it would make focusing more successful. By default this option is turned ON.
    /// </summary>
    public bool BeamDiameterChangeAllowed { get; set; } = true;

    /// <summary>
    /// If stage movement is allowed then the tilt optimization can be done via full optimization algorithm. Otherwise tilt 
    /// optimization will be performed using single projection setup so that only beam optimization procedures. By default this 
    /// option is turned ON.
    /// </summary>
    public bool StageMovementAllowed { get; set; } = true;

    /// <summary>
    /// Check only. Once this option is set then no corrections will be done automatically and a method with recommendations will be 
    /// returned in the results. By default this option is turned OFF.
    /// </summary>
    public bool CheckOnly { get; set; } = false;
  }
}
