/*
 * Declares optics control as sub-interfaces from the _Optics namespace plus scalar settings.
 * Deflectors and stigmators each appear twice, as a plain and a Raw interface. Most scalars have
 * both get and set. IsAcceleratorOn and IsBeamBlanked are read-only, and the interface offers
 * Blank and Unblank as methods beside IsBeamBlanked. Mode values such as OpticalMode and ProbeMode
 * are strings, so valid values are not fixed by the type.
 */
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies;

namespace BrimeTor.Clients._TemMicroscope
{
    public interface IOptics
    {
        _Optics.IDeflectors Deflectors { get; }
        _Optics.IDeflectorsRaw DeflectorsRaw { get; }
        _Optics.IStigmators Stigmators { get; }
        _Optics.IStigmatorsRaw StigmatorsRaw { get; }
        _Optics.IMonochromator Monochromator { get; }
        _Optics.IAccelerationVoltage AccelerationVoltage { get; }
        _Optics.ICameraLength CameraLength { get; }
        _Optics.IMagnification Magnification { get; }
        _Optics.IApertureMechanisms ApertureMechanisms { get; }
        _Optics.IEnergyFilter EnergyFilter { get; }
        _Optics.ILenses Lenses { get; }
        string OpticalMode { get; set; }
        bool IsEftemOn { get; set; }
        string ProjectorMode { get; set; }
        string ObjectiveLensMode { get; set; }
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
        /// Projector choice is reachable both through this method and through the settable
        /// ProjectorMode property.
        /// </summary>
        void SetProjector(string label);
        void Blank();
        void Unblank();
        void ResetDefocus();
    }
}
