 
/*
 * Groups the defocus and tilt settings with three permission flags; the interface's SetSettings,
 * GetSettings and GetDefaultSettings pass this type.
 */
namespace Evbera.AutoStar.SetEucentricHeightUsingBeamTilt
{
    public class Settings {
        public DefocusSettings DefocusSettings { get; set; }
        public TiltSettings TiltSettings { get; set; }
        public bool BeamDiameterChangeAllowed { get; set; }
        public bool StageMovementAllowed { get; set; }
        public bool CheckOnly { get; set; }
    }
}
