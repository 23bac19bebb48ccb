using System.Collections.Generic;
using System.Linq;
using NSubstitute;
using NSubstitute.Core;

namespace BrimeTor.Tests.Common.Extensions
{
	/// <summary>
	/// Extensions for setting up substitutes from sequences.
	/// </summary>
	public static class SubstituteExtensions
	{
		/// <summary>
		/// Makes the call return the given values one after another; once they are used up the last
		/// one keeps being returned.
		/// </summary>
		public static ConfiguredCall Returns<T>(this T value, IEnumerable<T> returnThese)
		{
			var values = returnThese.ToList();
			return value.Returns(values.First(), values.Skip(1).ToArray());
		}
	}
}
