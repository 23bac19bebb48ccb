// Stand-in for the vendor's camera setting types, Rendario.Applications.Common.Omp.Interface.Types
// (outside code, not here).
namespace Rendario.Applications.Common.Omp.Interface.Types
{
	/// <summary>
	/// Centered part of the sensor that is read out; spellings of the same area are aliases.
	/// </summary>
	public enum CameraReadoutArea
	{
		Full = 0,
		Half = 1,
		Center = Half,
		Quarter = 2,
		Eighth = Quarter
	}
}

namespace Rendario.Applications.Common.Omp.Interface
{
	public class Resolution : IResolution
	{
		public Resolution(int x, int y)
		{
			X = (uint)x;
			Y = (uint)y;
		}

		public uint X { get; }

		public uint Y { get; }
	}
}
