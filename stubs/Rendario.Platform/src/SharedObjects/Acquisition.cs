// Stand-in for the vendor's Rendario.SharedObjects acquisition settings (Acquisition, Camera,
// ScanningDetector) (outside code, not here).
using System.Collections.Generic;
using System.Drawing;

namespace Rendario.SharedObjects
{
	/// <summary>
	/// Settings of one camera acquisition.
	/// </summary>
	public class Acquisition
	{
		public Camera Camera { get; set; }
	}

	/// <summary>
	/// Camera settings: the frame is ReadoutArea's size, in binned pixels.
	/// </summary>
	public class Camera
	{
		public string Name { get; set; }

		public double ExposureTime { get; set; }

		public Point Binning { get; set; } = new Point(1, 1);

		public FixedReadoutArea FixedReadoutArea { get; set; }

		public Rectangle ReadoutArea { get; set; }

		public Dictionary<string, object> CameraSpecificInput { get; } = new Dictionary<string, object>();
	}

	/// <summary>
	/// Settings of one scanning (STEM) detector for an acquisition.
	/// </summary>
	public class ScanningDetector
	{
		public string Name { get; set; }

		public bool Inserted { get; set; }

		public double Offset { get; set; }

		public double Gain { get; set; }
	}
}
