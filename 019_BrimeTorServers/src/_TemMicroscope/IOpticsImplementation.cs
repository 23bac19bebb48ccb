/*
 * Exposes optical settings of the microscope as properties, most of them readable and writable,
 * with accelerator and beam blanking state read-only.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers._TemMicroscope
{
    internal interface IOpticsImplementation
    {
        #region Public interface
        string OpticalMode { get; set; }
        bool IsEftemOn { get; set; }
        string ProjectorMode { get; set; }
        string ObjectiveLensMode { get; set; }
        bool IsXlModeOn { get; set; }
        double ScanFieldOfView { get; set; }
        double ScanRotation { get; set; }
        bool IsAcceleratorOn { get; }
        bool IsBeamBlanked { get; }
        string IlluminationMode { get; set; }
        double ConvergenceAngle { get; set; }
        string ProbeMode { get; set; }
        double BeamDiameter { get; set; }
        double Focus { get; set; }
        double Defocus { get; set; }
        Point PausedScanBeamPosition { get; set; }
        double Intensity { get; set; }
        int SpotSizeIndex { get; set; }

        /// <summary>
        /// Blanking changes only through Blank and Unblank here, since IsBeamBlanked has no setter;
        /// SetProjector selects by label alongside the ProjectorMode property.
        /// </summary>
        void SetProjector(string label);
        void Blank();
        void Unblank();
        void ResetDefocus();
        #endregion Public interface
    }
}
