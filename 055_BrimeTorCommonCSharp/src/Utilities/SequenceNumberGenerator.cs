using System;

namespace BrimeTor.Common.CSharp.Utilities
{
	/// <summary>
	/// Hands out the numbers 1, 2, 3 and so on up to the maximum, then starts again at 1; with
	/// maximum 3 the calls return 1, 2, 3, 1.
	/// </summary>
	public class SequenceNumberGenerator
	{
		private readonly object sequenceNumberLock;
		private int nextSequenceNumber;
		private readonly int maximalSequenceNumber;


		public SequenceNumberGenerator() : this(Int32.MaxValue) { }


		public SequenceNumberGenerator(int maximalSequenceNumber)
		{
			this.sequenceNumberLock = new object();
			this.nextSequenceNumber = 1;
			this.maximalSequenceNumber = maximalSequenceNumber;
		}


		public void Reset()
		{
			lock (sequenceNumberLock)
			{
				nextSequenceNumber = 1;
			}
		}


		public int GenerateSequenceNumber()
		{
			int currentSequenceNumber;

			// The lock gives concurrent callers distinct numbers within one cycle and keeps Reset
			// from racing a call.
			lock (sequenceNumberLock)
			{
				currentSequenceNumber = nextSequenceNumber;

				if (nextSequenceNumber == maximalSequenceNumber)
				{
					nextSequenceNumber = 1;
				}
				else
				{
					nextSequenceNumber++;
				}
			}

			return currentSequenceNumber;
		}
	}
}
