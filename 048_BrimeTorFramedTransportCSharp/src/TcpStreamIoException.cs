/*
 * Internal wrapper for stream read and write failures, which FrameSocket turns into ErrorDetected.
 */
using System;

namespace BrimeTor.FramedTransport.CSharp {
	internal class TcpStreamIoException : Exception {

		public TcpStreamIoException(string message, Exception innerException) : base(message, innerException) {
		}

	}

}
