/*
 * Enumerations describing microscope operating modes, used as TransformationMicroscopeSettings
 * properties; every member has an explicit integer starting at zero.
 */
namespace Evbera.Calibrations.Transformations
{
    public enum ColumnOperatingMode
    {
        Tem = 0,
        Stem = 1
    }

    public enum EftemMode
    {
        Off = 0,
        On = 1
    }

    public enum HolographyMode
    {
        Off = 0,
        On = 1
    }

    /// <summary>
    /// None is zero, so an unassigned IlluminationMode reads as None.
    /// </summary>
    public enum IlluminationMode
    {
        None = 0,
        Parallel = 1,
        Probe = 2,
        Free = 3
    }

    public enum MagnificationMode
    {
        Fixed = 0,
        Free = 1
    }

    /// <summary>
    /// Lorentz is a third objective mode beyond LM and HM.
    /// </summary>
    public enum ObjectiveMode
    {
        LM = 0,
        HM = 1,
        Lorentz = 2
    }

    public enum ProbeMode
    {
        Micro = 0,
        Nano = 1
    }

    public enum ProjectorMode
    {
        Imaging = 0,
        Diffraction = 1
    }
}
