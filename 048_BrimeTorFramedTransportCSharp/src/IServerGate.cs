/*
 * Listens on an endpoint and hands accepted server frame sockets to callers, raising
 * SocketEnqueued as each arrives.
 */
using System;

using BrimeTor.Common.CSharp;

namespace BrimeTor.FramedTransport.CSharp {
	public interface IServerGate {

		void Open(TransportEndpointDefinition endpoint);

		void Close();

		IServerFrameSocket DequeueSocket();

		bool TryDequeueSocket(out IServerFrameSocket socket);

		event EventHandler SocketEnqueued;

	}

}
