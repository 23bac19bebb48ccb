// Stand-in for the IOM4 interop assembly IomBeamMaskRCW (vendor COM interop of the microscope):
// the beam mask interface the UPC parts call.
namespace IomBeamMaskRCW
{
	public interface IBeamMask
	{
		bool IsRetracted { get; }

		void StartDisable();

		void WaitForDisable();

		void StartEnable();

		void WaitForEnable();

		void StartRemove();

		void WaitForRemove();
	}
}
