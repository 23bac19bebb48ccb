// Stand-in for the vendor's Rendario.SharedObjects.ColumnMode (outside code, not here): the column's
// operating modes, read from the column as a whole and written back as a whole.
namespace Rendario.SharedObjects
{
	public class ColumnMode
	{
		public ColumnOperatingMode ColumnOperatingMode { get; set; }

		public ProjectorMode ProjectorMode { get; set; }

		public ObjectiveLensMode ObjectiveLensMode { get; set; }

		public ProbeMode? ProbeMode { get; set; }

		public IlluminationMode IlluminationMode { get; set; }

		public IlluminationProbeSubMode? IlluminationProbeSubMode { get; set; }

		public bool Eftem { get; set; }

		public bool XLMode { get; set; }

		/// <summary>
		/// Returns an independent copy, so changing it does not reach the column until written back.
		/// </summary>
		public ColumnMode Clone()
		{
			return (ColumnMode)MemberwiseClone();
		}
	}
}
