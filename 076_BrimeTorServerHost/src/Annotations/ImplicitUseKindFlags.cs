/*
 * Combinable bit flags naming kinds of implicit symbol use.
 */
using System;

namespace BrimeTor.ServerHost.Annotations
{
	[Flags]
	public enum ImplicitUseKindFlags
	{
		/// <summary>
		/// Value 7: ORs bits 1, 2 and 4 but leaves bit 8 unset.
		/// </summary>
		Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
		Access = 1,
		Assign = 2,
		InstantiatedWithFixedConstructorSignature = 4,
		InstantiatedNoFixedConstructorSignature = 8,
	}
}
