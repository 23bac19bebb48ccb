/*
 * Reports a malformed received frame header, such as unrecognized magic bytes or negative length.
 */
namespace BrimeTor.FramedTransport.CSharp {
	internal class FrameProcessingException : FrameSocketException {

		public FrameProcessingException(string message) : base(message) {
		}

	}

}
