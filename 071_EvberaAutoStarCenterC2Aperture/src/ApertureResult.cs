/*
 * Pairs one aperture's name with its measured off-center distance.
 */
namespace Evbera.AutoStar.CenterC2Aperture
{
    public class ApertureResult
    {
        public string Name { get; set; }

        public double OffCenterDistance { get; set; }
    }
}
