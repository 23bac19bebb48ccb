/*
 * A frame socket starts Idle, becomes Connected, then ends Disconnected or ErrorDetected.
 */
namespace BrimeTor.FramedTransport.CSharp {
	public enum FrameSocketState {
		Idle,
		Connected,
		Disconnected,
		ErrorDetected
	}
}
