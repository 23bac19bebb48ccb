// Stand-in for the vendor's Rendario.Applications.Common.Types enum helpers (outside code, not here).
using System;
using System.ComponentModel;

namespace Rendario.Applications.Common.Types
{
	public static class EnumExtensions
	{
		/// <summary>
		/// Returns the enum member's [Description] text, or its name when it has none.
		/// </summary>
		public static string ToDescriptionString(this Enum value)
		{
			var field = value.GetType().GetField(value.ToString());
			var attributes = field == null ? null : (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
			return attributes != null && attributes.Length > 0 ? attributes[0].Description : value.ToString();
		}
	}
}
