/*
 * An assembly-level attribute that may be applied more than once; it takes a namespace string and
 * stores nothing.
 */
using System;

namespace vc.cppcli.attributes.j
{
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	internal class CppInlineNamespaceAttribute : Attribute
	{
		public CppInlineNamespaceAttribute(string ns)
		{
		}
	}
}
