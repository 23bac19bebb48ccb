/*
 * A frame socket that opens its own connection to a server endpoint.
 */
using BrimeTor.Common.CSharp;

namespace BrimeTor.FramedTransport.CSharp {
	public interface IClientFrameSocket : IFrameSocket {

		void Connect(TransportEndpointDefinition serverEndpoint);

	}
}
