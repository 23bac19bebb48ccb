/*
 * Mutable holder for one microscope configuration: high voltage, the mode enums, a camera string,
 * nominal magnification and rotation. No ranges or validation are enforced, so every setter
 * accepts any value.
 */
namespace Evbera.Calibrations.Common
{
    public class MicroscopeSettings
    {
        public double HighVoltage { get; set; }
        public ColumnOperatingMode ColumnOperatingMode { get; set; }
        public ObjectiveMode ObjectiveMode { get; set; }
        public ProjectorMode ProjectorMode { get; set; }
        public ProbeMode ProbeMode { get; set; }
        public EftemMode EftemMode { get; set; }
        /// <summary>
        /// Null until assigned, unlike the enum properties, which start at their first member.
        /// </summary>
        public string CameraIdentification { get; set; }
        public MagnificationMode MagnificationMode { get; set; }
        public XlMode XlMode { get; set; }
        public HolographyMode HolographyMode { get; set; }
        public IlluminationMode IlluminationMode { get; set; }
        public double NominalMagnification { get; set; }
        public double Rotation { get; set; }
    }
}
