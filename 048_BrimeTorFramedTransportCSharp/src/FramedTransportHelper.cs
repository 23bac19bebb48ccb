/*
 * Converts 32-bit integers to and from header bytes in network byte order, and translates
 * endpoints between TransportEndpointDefinition and IPEndPoint. Frame writes its sequence number
 * and content length at offsets 4 and 8 with SerializeInt32, and the receive path reads them back
 * with DeserializeInt32. Connect and Open turn a configured host into an IPEndPoint by trying the
 * wildcard, then a literal IPv4 address, then DNS. Attached sockets report their endpoints through
 * the reverse conversion. Only IPv4 is accepted in either direction.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;

using BrimeTor.Common.CSharp;
using BrimeTor.Common.CSharp.Utilities;

namespace BrimeTor.FramedTransport.CSharp {
	internal static class FramedTransportHelper {

		internal static void SerializeInt32(int value, byte[] targetBytes, int offset) {
			// The caller must leave four bytes free at offset, otherwise Array.Copy throws; the
			// byte-order conversion works in place on this temporary array.
			byte[] tempBytes = BitConverter.GetBytes(value);
			NetworkingHelper.ConvertToNetworkByteOrder(tempBytes);
			Array.Copy(tempBytes, 0, targetBytes, offset, 4);
		}

		internal static int DeserializeInt32(byte[] bytes, int offset) {
			// Copying four bytes out keeps the in-place byte-order conversion from altering the
			// caller's buffer; if fewer than four bytes remain, BitConverter.ToInt32 throws.
			byte[] tempBytes = bytes.Skip(offset).Take(4).ToArray();
			NetworkingHelper.ConvertToLocalByteOrder(tempBytes);
			int value = BitConverter.ToInt32(tempBytes, 0);
			return value;
		}

		internal static TransportEndpointDefinition ConvertIpEndpointToTransportEndpoint(IPEndPoint ipEndpoint) {
			if (ipEndpoint == null) {
				throw new ArgumentException("Cannot convert null IP endpoint.", nameof(ipEndpoint));
			}

			// We process only by appropriate IP version.
			if (ipEndpoint.AddressFamily != AddressFamily.InterNetwork) {
				throw new NotSupportedException(
													"Unable to process IPEndPoint of unsupported address family of '"
													+ ipEndpoint.AddressFamily.ToString() + "'."
												);
			}

			// We construct the result.
			TransportEndpointDefinition transportEndpoint = new TransportEndpointDefinition(
																								ipEndpoint.Address.ToString(),
																								ipEndpoint.Port
																							);
			return transportEndpoint;
		}

		internal static IPEndPoint ConvertTransportEndpointToIpEndpoint(TransportEndpointDefinition transportEndpoint) {
			// We have to resolve the host.
			IPAddress linkEndpointIpAddress = null;
			if (transportEndpoint == null) {
				throw new ArgumentException("Cannot convert null transport endpoint.", nameof(transportEndpoint));
			}

			if (String.IsNullOrEmpty(transportEndpoint.Host)) {
				throw new ArgumentException(
												"The given transport endpoint does not contain any host identifier.",
												nameof(transportEndpoint)
											);
			}

			// Port 0 passes this check; anything outside 0 to 65535 is rejected.
			if ((transportEndpoint.Port < 0) || (transportEndpoint.Port > 65535)) {
				throw new ArgumentException(
												"The given transport endpoint contains improper port number of "
												+ transportEndpoint.Port.ToString() + ".",
												nameof(transportEndpoint)
											);
			}

			// - Wildcard address.
			if (linkEndpointIpAddress == null) {
				if (transportEndpoint.Host == TransportEndpointDefinition.AnyAddress) {
					linkEndpointIpAddress = IPAddress.Any;
				}
			}

			// - IPv4 address.
			if (linkEndpointIpAddress == null) {
				// localhost skips literal parsing and is resolved through DNS below, which takes
				// its first IPv4 address.
				if (transportEndpoint.Host != "localhost") {
					// A host that does not parse as an address leaves the result null and falls
					// through to DNS; an IPv6 literal throws NotSupportedException, which escapes
					// this method.
					try {
						// We provide additional level of checking of the host format.
						IPAddress testIpAddress = IPAddress.Parse(transportEndpoint.Host);
						if (testIpAddress.AddressFamily == AddressFamily.InterNetwork) {
							linkEndpointIpAddress = testIpAddress;
						} else {
							throw new NotSupportedException(
																"The given transport endpoint host identifier contains unsupported address type of "
																+ testIpAddress.AddressFamily.ToString() + "."
															);
						}
					} catch (FormatException) {
					}
				}
			}

			// - Hostname.
			if (linkEndpointIpAddress == null) {
				try {
					IPHostEntry hostEntry = Dns.GetHostEntry(transportEndpoint.Host);
					// Takes the first IPv4 entry in resolver order; lookup failures and the
					// no-IPv4 case both surface as FrameSocketException with the cause inside.
					linkEndpointIpAddress = hostEntry.AddressList.FirstOrDefault((a) => (a.AddressFamily == AddressFamily.InterNetwork));
					if (linkEndpointIpAddress == null) {
						throw new Exception("No supported address was found for the given transport endpoint host.");
					}
				} catch (Exception ex) {
					throw new FrameSocketException(
													"Unable to resolve the given transport endpoint host identifier of '"
													+ transportEndpoint.Host + "'.",
													ex
												);
				}
			}

			if (linkEndpointIpAddress == null) {
				throw new FrameSocketException(
												"Unable to process the given transport endpoint host identifier of '"
												+ transportEndpoint.Host + "'."
											);
			}

			// We construct the result.
			IPEndPoint ipEndpoint = new IPEndPoint(linkEndpointIpAddress, transportEndpoint.Port);

			// We return the result.
			return ipEndpoint;
		}

		internal static FrameType ByteToFrameType(byte value) {
			return (FrameType)Enum.ToObject(typeof(FrameType), value);
		}

		internal static byte ToByte(this FrameType frameType) {
			return (byte)frameType;
		}

	}

}
