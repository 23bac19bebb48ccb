using System;

namespace BrimeTor.Common.CSharp.Utilities
{
	/// <summary>
	/// Builds strings of the given length from 62 ASCII letters and digits, each picked
	/// independently by one System.Random created per instance; length zero gives an empty string.
	/// </summary>
	public class RandomStringGenerator
	{
		private readonly Random randomNumberGenerator;


		public RandomStringGenerator()
		{
			randomNumberGenerator = new Random();
		}


		public string GenerateRandomString(int length)
		{
			const string pool = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
			char[] chars = new char[length];
			for (int i = 0; i < length; i++)
			{
				chars[i] = pool[randomNumberGenerator.Next(pool.Length)];
			}
			string rv = new string(chars);
			return rv;
		}
	}
}
