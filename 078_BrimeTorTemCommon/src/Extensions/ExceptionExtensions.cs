using System;
using System.Linq;

namespace BrimeTor.TemCommon.Extensions
{
	public static class ExceptionExtensions
	{
		/// <summary>
		/// Unwraps nested aggregate exceptions. Errors of the same type and message count as one; a single
		/// remaining error is returned itself, several are returned grouped in one flat AggregateException.
		/// </summary>
		public static Exception GetFirst(this Exception exception)
		{
			if (!(exception is AggregateException aggregateException))
			{
				return exception;
			}

			var distinctErrors = aggregateException.Flatten().InnerExceptions
				.GroupBy(e => new { Type = e.GetType(), e.Message })
				.Select(group => group.First())
				.ToList();

			return distinctErrors.Count == 1 ? distinctErrors[0] : new AggregateException(distinctErrors);
		}
	}
}
