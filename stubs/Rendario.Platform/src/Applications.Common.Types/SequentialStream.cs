// Stand-in for the vendor's Rendario.Applications.Common.Types.SequentialStream (outside code, not
// here): a COM sequential stream written to a .NET stream.
using System.IO;

namespace Rendario.Applications.Common.Types
{
	public interface ISequentialStream
	{
		void Write(byte[] data, int count);
	}

	public class SequentialStream : ISequentialStream
	{
		private readonly Stream stream;

		public SequentialStream(Stream stream)
		{
			this.stream = stream;
		}

		public void Write(byte[] data, int count)
		{
			stream.Write(data, 0, count);
		}
	}
}
