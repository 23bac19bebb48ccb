namespace Evbera.Calibrations.Common
{
    /// <summary>
    /// Software version of a calibration service as it reports it.
    /// </summary>
    public class Version
    {
        public int Major { get; set; }
        public int Minor { get; set; }
        public int Patch { get; set; }
        public int Build { get; set; }
    }
}
