/*
 * Imaging or Diffraction projector setting; the zero and default value is Imaging.
 */
namespace Evbera.Calibrations.Common
{
    public enum ProjectorMode
    {
        Imaging,
        Diffraction
    }
}
