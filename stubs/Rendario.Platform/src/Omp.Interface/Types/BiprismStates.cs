// Stand-in for the vendor's biprism state enums, Rendario.Applications.Common.Omp.Interface.Types
// (outside code, not here). Spellings of the same state are aliases of equal value.
namespace Rendario.Applications.Common.Omp.Interface.Types
{
	public enum BiprismState
	{
		Off = 0,
		On = 1,
		Active = On,
		Enabled = On,
		Error = 2,
		OfflineAndConnecting = 3,
		OfflineAndNotConnected = 4,
		OfflineAndSynchronizing = 5,
		ShuttingDown = 6,
		TadService = 7,
		Recovering = 8
	}

	public enum BiprismRotationState
	{
		Invalid = 0,
		Disabled = Invalid,
		DisabledAndUnavailable = Invalid,
		Ready = 1,
		Idle = Ready,
		EnabledAndAvailable = Ready,
		Rotating = 2,
		CancellingRotation = 3
	}

	public enum BiprismVoltageState
	{
		Invalid = 0,
		Off = Invalid,
		DisabledAndUnavailable = Invalid,
		Ready = 1,
		On = Ready,
		EnabledAndAvailable = Ready,
		SettingVoltage = 2
	}
}
