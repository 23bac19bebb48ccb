// Stand-in for the vendor's Rendario.Applications.Common.CalibrationsAccess (CalibrationService,
// Offline.OfflineCalibrations) (outside code, not here): holds the calibrations the vendor's
// libraries use.
namespace Rendario.Applications.Common.CalibrationsAccess
{
	public interface ICalibrationService
	{
	}

	public static class CalibrationService
	{
		public static ICalibrationService Current { get; private set; }

		public static void SetCalibrationService(ICalibrationService calibrationService)
		{
			Current = calibrationService;
		}
	}
}

namespace Rendario.Applications.Common.CalibrationsAccess.Offline
{
	/// <summary>
	/// Calibrations of the offline instrument.
	/// </summary>
	public class OfflineCalibrations : ICalibrationService
	{
	}
}
