/*
 * Frame kinds carried in header byte 2; the receive loop queues only Data frames.
 */
namespace BrimeTor.FramedTransport.CSharp {
	public enum FrameType {
		Data = 0x01,
		Probe = 0x02
	}

}
