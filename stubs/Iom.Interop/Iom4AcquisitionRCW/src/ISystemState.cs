// Stand-in for Iom4AcquisitionRCW.ISystemState of the IOM4 interop assembly Iom4AcquisitionRCW
// (vendor COM interop, not here): the acquisition's view of the system state, read by 020's
// SystemState.
namespace Iom4AcquisitionRCW
{
	public interface ISystemState
	{
		/// <summary>The current system state as metadata (a Rendario.Common.gen.Metadata.IMetadata).</summary>
		object SystemState { get; }
	}
}
