// Stand-in for the vendor's OMP state enums of vacuum, column valves and fluorescent screen,
// Rendario.Applications.Common.Omp.Interface (outside code, not here). Spellings of the same state
// are aliases.
namespace Rendario.Applications.Common.Omp.Interface
{
	public enum VacuumStatus
	{
		Unknown = 0,
		VacuumOff = 1,
		Busy = 2,
		BufferCycle = 3,
		Ready = 4,
		CryoCycleConditionColumn = 5,
		CryoCycle = CryoCycleConditionColumn
	}

	public enum ValveState
	{
		NotAllowed = 0,
		Closed = 1,
		Opened = 2
	}

	public enum ScreenPosition
	{
		Retracted = 0,
		Inserted = 1
	}
}
