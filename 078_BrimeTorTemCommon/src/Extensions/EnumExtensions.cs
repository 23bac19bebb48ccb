using System;
using System.ComponentModel;
using System.Reflection;

namespace BrimeTor.TemCommon.Extensions
{
	public static class EnumExtensions
	{
		/// <summary>
		/// The text of the member's Description attribute, or the member name where it has none.
		/// </summary>
		public static string GetDescription(this Enum value)
		{
			var description = value.GetType().GetField(value.ToString())?.GetCustomAttribute<DescriptionAttribute>();
			return description?.Description ?? value.ToString();
		}

		/// <summary>
		/// The internal license kinds are the license type members named Internal... (InternalD, InternalN).
		/// </summary>
		public static bool IsInternalLicense(this Enum licenseType)
		{
			return licenseType.ToString().StartsWith("Internal", StringComparison.Ordinal);
		}
	}
}
