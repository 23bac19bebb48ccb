/*
 * A plain mutable record for one camera length entry, made of settable auto-properties with no
 * validation and no change notification.
 */
using System;
using Rendario.Applications.Common.Omp.Interface.Interface;
using Rendario.SharedObjects;
using ObjectiveLensMode = Rendario.SharedObjects.ObjectiveLensMode;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class CameraLength : ICameraLength
    {
        public object IOMSource { get; set; }
        public uint Index { get; set; }
        public ObjectiveLensMode ObjectiveLensMode { get; set; }
        public double NominalCameraLength { get; set; }
        public double DisplayValue { get; set; }
        public bool IsCalibrated { get; set; }
        public double CalibratedCameraLength { get; set; }
        public double DiffractionPatternRotation { get; set; }
    }
}
