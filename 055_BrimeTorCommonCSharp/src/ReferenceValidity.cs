namespace BrimeTor.Common.CSharp
{
	/// <summary>
	/// Provides constants for checking validity of entity reference (such as ObjectReference)
	/// </summary>
	public class ReferenceValidity
	{
		/// <summary>
		/// Byte constants rather than an enum, so they can be sent on the wire unchanged.
		/// </summary>
		public const byte Unknown = 0;
		public const byte Valid = 1;
		public const byte Invalid = 2;
	}
}
