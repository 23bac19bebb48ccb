// Stand-in for the IOM4 coclass IomCoreRCW.Instrument4ConnectionClass: every connection in the
// process reaches the same in-process instrument (one microscope), once connected.
using System.Runtime.InteropServices;
using IomInterop.Microscope;

namespace IomCoreRCW
{
	public class Instrument4ConnectionClass : Instrument4Connection
	{
		private const int NotConnected = unchecked((int)0x8004FFFE);

		private bool connected;

		public void Connect()
		{
			connected = true;
		}

		public void Disconnect()
		{
			connected = false;
		}

		public object Instrument => connected ? StandInInstrument.Current : throw new COMException("The IOM connection is not connected.", NotConnected);
	}
}
