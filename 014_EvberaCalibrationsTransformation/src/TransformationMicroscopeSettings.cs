/*
 * Groups the camera and column state that ITransformations takes when converting or checking
 * calibration between coordinate systems.
 */
namespace Evbera.Calibrations.Transformations
{
    public class TransformationMicroscopeSettings
    {
        /// <summary>
        /// A string, so it stays null unless assigned.
        /// </summary>
        public string CameraIdentification { get; set; }

        public double NominalMagnification { get; set; }

        public double Rotation { get; set; }

        /// <summary>
        /// Unassigned enum properties here fall back to their zero member, such as Tem, Off, LM,
        /// Micro and Imaging.
        /// </summary>
        public ColumnOperatingMode ColumnOperatingMode { get; set; }

        public EftemMode EftemMode { get; set; }

        public double HighVoltage { get; set; }

        public IlluminationMode IlluminationMode { get; set; }
        
        public ObjectiveMode ObjectiveMode { get; set; }
        
        public ProbeMode ProbeMode { get; set; }
        
        public ProjectorMode ProjectorMode { get; set; }
        
        public HolographyMode HolographyMode { get; set; }
        
        public MagnificationMode MagnificationMode { get; set; }
    }
}
