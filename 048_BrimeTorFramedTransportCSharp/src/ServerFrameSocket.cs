/*
 * The frame socket ServerGate creates for each accepted connection; it adds nothing to
 * FrameSocket.
 */
namespace BrimeTor.FramedTransport.CSharp {
	public class ServerFrameSocket : FrameSocket, IServerFrameSocket {
	}

}
