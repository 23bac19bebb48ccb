/*
 * Declares setters for the column's operating modes: objective lens, optical, probe and
 * illumination modes, plus EFTEM and XL flags. Projector mode and illumination probe sub-mode are
 * optional nullable extras.
 */
using Rendario.SharedObjects;

namespace BrimeTor.Servers.Implementation.Optics
{
    public interface IColumnModeController
    {
        void SetObjectiveLensMode(ObjectiveLensMode objectiveLensMode, ProjectorMode? projectorMode = null);
        void SetOpticalMode(ColumnOperatingMode opticalMode);
        void SetProbeMode(ProbeMode probeMode);
        void SetEftem(bool value);
        void SetXlMode(bool value);
        void SetIlluminationMode(IlluminationMode illuminationMode, IlluminationProbeSubMode? illuminationProbeSubMode = null);
    }
}
