/*
 * Contract shared by client and server frame sockets for exchanging whole frames over one
 * connection, exposing its state and endpoints.
 */
using BrimeTor.Common.CSharp;

namespace BrimeTor.FramedTransport.CSharp {
	public interface IFrameSocket {

		FrameSocketState State { get; }
		TransportEndpointDefinition LocalEndpoint { get; }
		TransportEndpointDefinition RemoteEndpoint { get; }

		void Disconnect();

		void SendFrame(Frame frame);

		Frame ReceiveFrame();

		bool TryReceiveFrame(out Frame frame);

	}

}
