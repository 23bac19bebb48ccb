/*
 * Settings for the spot saturation procedure; the only one is the CheckOnly flag.
 */
namespace Evbera.AutoStar.SpotSaturation_Unpublished
{
    public class Settings
    {
        public bool CheckOnly { get; set; }
    }
}
