/*
 * Public error type thrown by frame sockets and the server gate, optionally wrapping the
 * underlying cause.
 */
using System;

namespace BrimeTor.FramedTransport.CSharp {
	public class FrameSocketException : Exception {

		public FrameSocketException(string message) : base(message) {
		}

		public FrameSocketException(string message, Exception innerException) : base(message, innerException) {
		}

	}

}
