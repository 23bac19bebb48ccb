// Stand-in for the beam mask of the microscope behind the IOM4 interop (a device): it can be
// disabled, enabled and removed; removing needs it enabled.
using System.Runtime.InteropServices;
using IomBeamMaskRCW;

namespace IomInterop.Microscope
{
	internal class StandInBeamMask : IBeamMask
	{
		private bool enabled = true;

		public bool IsRetracted { get; private set; }

		public void StartDisable() => enabled = false;

		public void WaitForDisable()
		{
		}

		public void StartEnable() => enabled = true;

		public void WaitForEnable()
		{
		}

		public void StartRemove()
		{
			if (!enabled)
			{
				throw new COMException("The beam mask is disabled.", StandInValues.NotSupported);
			}

			IsRetracted = true;
		}

		public void WaitForRemove()
		{
		}
	}
}
