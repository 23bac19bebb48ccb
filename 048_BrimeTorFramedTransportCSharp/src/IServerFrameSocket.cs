/*
 * Server-side frame socket, adding no members to IFrameSocket.
 */
namespace BrimeTor.FramedTransport.CSharp {
	public interface IServerFrameSocket : IFrameSocket {
	}

}
