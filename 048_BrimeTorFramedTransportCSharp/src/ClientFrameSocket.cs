using System;
using System.Net;
using System.Net.Sockets;

using BrimeTor.Common.CSharp;

namespace BrimeTor.FramedTransport.CSharp {
	/// <summary>
	/// Obtains its TCP socket by connecting out. Attaching it moves the state to Connected, a move
	/// that only an Idle socket allows.
	/// </summary>
	public class ClientFrameSocket : FrameSocket, IClientFrameSocket {

		public void Connect(TransportEndpointDefinition serverEndpoint) {
			// We have to convert the provided endpoint to IPEndPoint.
			IPEndPoint serverIpEndpoint;
			try {
				serverIpEndpoint = FramedTransportHelper.ConvertTransportEndpointToIpEndpoint(serverEndpoint);
			} catch (Exception ex) {
				throw new FrameSocketException("Invalid endpoint was provided for connection to server.", ex);
			}

			// We establish the connection.
			try {
				// We establish the connection.
				TcpClient tcpClient = new TcpClient(serverIpEndpoint.AddressFamily) {
					NoDelay = true
				};
				// NoDelay, set above, sends each frame write at once instead of holding small
				// writes back to merge them.
				tcpClient.Connect(serverIpEndpoint);

				// We attach the physical TCP socket.
				Socket attachedTcpSocket = tcpClient.Client;
				AttachTcpSocket(attachedTcpSocket);
			} catch (SocketException ex) {
				throw new FrameSocketException("An error occurred when establishing TCP connection.", ex);
			}
		}

	}

}
