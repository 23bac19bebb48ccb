/*
 * Offline optics alignment parameters: listing elements, listing an element's parameters, and
 * reading or writing a parameter all throw NotSupportedException with the shared message, whatever
 * the arguments.
 */
using System;
using System.Collections.Generic;

using BrimeTor.Upc.Interface;


// ReSharper disable once CheckNamespace
namespace BrimeTor.Upc.Offline
{
	public class OpticsAlignmentParameters: IOpticsAlignmentParameters
	{
		public IReadOnlyList<string> AvailableElements => throw new NotSupportedException(NotSupportedMessage);
		public IReadOnlyList<string> GetElementParameters(string element) => throw new NotSupportedException(NotSupportedMessage);
		public object ReadParameter(string element, string parameter) => throw new NotSupportedException(NotSupportedMessage);
		public void WriteParameter(string element, string parameter, object value) => throw new NotSupportedException(NotSupportedMessage);

		/// <summary>
		/// The single message used by all four members.
		/// </summary>
		private const string NotSupportedMessage = "Optics alignments are not supported in offline.";
	}
}
