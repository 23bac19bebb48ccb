/*
 * Switches the server into offline operation by registering the given instrument with OmpFactory,
 * installing offline calibrations, and then putting the instrument into a fixed start-up state:
 * imaging projector mode, low-mag objective mode, a magnification of 50,000 and the top of the
 * high-voltage range.
 */
using BrimeTor.Servers.Implementation.Offline;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.CalibrationsAccess.Offline;
using Rendario.Applications.Common.Omp.Base;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Offline
{
    public static class OfflineInitializer
    {
        public static void InitializeOfflineMode(IInstrument instrument)
        {
            OmpFactory.SetInstrument(instrument);
            CalibrationService.SetCalibrationService(new OfflineCalibrations());
            InitializeStartUpState(instrument);
        }

        private static void InitializeStartUpState(IInstrument instrument)
        {
            // The mode is read, changed and assigned back, since editing the local value alone
            // does not pass through the column's Mode setter.
            ColumnMode mode = instrument.Column.Mode;
            mode.ProjectorMode = Rendario.SharedObjects.ProjectorMode.ImagingMode;
            mode.ObjectiveLensMode = Rendario.SharedObjects.ObjectiveLensMode.LowMag;
            instrument.Column.Mode = mode;
            instrument.Column.Optics.Projection.Magnification = 50e3;
            // The lower limit is discarded; high voltage is set to the maximum the source reports.
            instrument.Column.Source.GetHighVoltageRange(out double _, out double maxVoltage);
            instrument.Column.Source.HighVoltage = maxVoltage;
        }
    }
}
