/*
 * Reverses the whole array in place on little-endian machines to swap between host order and
 * big-endian network order.
 */
using System;

namespace BrimeTor.Common.CSharp.Utilities
{
	public static class NetworkingHelper
	{
		public static void ConvertToNetworkByteOrder(byte[] bytes)
		{
			if (BitConverter.IsLittleEndian)
			{
				Array.Reverse(bytes);
			}
		}


		public static void ConvertToLocalByteOrder(byte[] bytes)
		{
			if (BitConverter.IsLittleEndian)
			{
				Array.Reverse(bytes);
			}
		}
	}
}
