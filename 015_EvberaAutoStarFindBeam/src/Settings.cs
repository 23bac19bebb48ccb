/*
 * Options handed to SetSettings: permission flags, a check-only flag and a desired beam diameter,
 * none validated here.
 */
namespace Evbera.AutoStar.FindBeam
{
    public class Settings
    {
        public bool BeamDiameterChangeAllowed { get; set; }

        public double DesiredBeamDiameter { get; set; }

        public bool MagnificationChangeAllowed { get; set; }

        public bool StageMovementAllowed { get; set; }

        public bool CheckOnly { get; set; }
    }
}
