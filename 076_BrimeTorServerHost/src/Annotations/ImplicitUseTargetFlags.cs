/*
 * Combinable bit flags choosing whether a symbol, its members, or both are targeted.
 */
using System;

namespace BrimeTor.ServerHost.Annotations
{
	[Flags]
	public enum ImplicitUseTargetFlags
	{
		Default = Itself,
		Itself = 1,
		Members = 2,
		/// <summary>
		/// Value 3.
		/// </summary>
		WithMembers = Itself | Members,
	}
}
