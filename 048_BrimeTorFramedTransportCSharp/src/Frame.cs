using System;

namespace BrimeTor.FramedTransport.CSharp {
	/// <summary>
	/// Header layout, 12 bytes: 'F', 'T', the type byte, a reserved zero byte, then the sequence
	/// number at offset 4 and the content length at offset 8, each 4 bytes from SerializeInt32. A
	/// 100-byte content gives a 112-byte frame.
	/// </summary>
	public class Frame {

		internal const byte HeaderMagicByte1 = (byte)'F';
		internal const byte HeaderMagicByte2 = (byte)'T';
		internal const FrameType DefaultFrameType = FrameType.Data;
		internal const int HeaderLength = 12;

		public Frame(byte[] content) {
			Type = DefaultFrameType;
			Content = content;
		}

		internal FrameType Type { get; set; }

		/// <summary>
		/// Overwritten by the sending socket on every send.
		/// </summary>
		public int SequenceNumber { get; internal set; }

		public byte[] Content { get; private set; }

		internal byte[] ConstructHeaderBytes() {
			byte[] headerBytes = new byte[HeaderLength];

			// Magic bytes.
			// No conversion as their size is 1 byte.
			headerBytes[0] = HeaderMagicByte1;
			headerBytes[1] = HeaderMagicByte2;

			// Frame type.
			// No conversion as its size is 1 byte.
			headerBytes[2] = Type.ToByte();

			// Reserved byte.
			headerBytes[3] = 0x00;

			// Sequence number.
			FramedTransportHelper.SerializeInt32(SequenceNumber, headerBytes, 4);

			// Content length.
			FramedTransportHelper.SerializeInt32(Content.Length, headerBytes, 8);

			// Result.
			return headerBytes;
		}

		internal byte[] ConstructBytes() {
			byte[] frameBytes = new byte[HeaderLength + Content.Length];

			// Header bytes.
			byte[] headerBytes = ConstructHeaderBytes();
			Array.Copy(headerBytes, 0, frameBytes, 0, HeaderLength);

			// Content bytes.
			Array.Copy(Content, 0, frameBytes, HeaderLength, Content.Length);

			// Result.
			return frameBytes;
		}

	}

}
