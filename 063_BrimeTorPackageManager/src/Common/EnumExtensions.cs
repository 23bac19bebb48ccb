/*
 * Returns the text of the first Description attribute on the enum member's field, and falls back
 * to the member name from ToString when the field has none.
 */
namespace BrimeTor.PackageManager.Common
{
    using System;
    using System.ComponentModel;

    public static class EnumExtensions
    {
        public static string GetDescription(this Enum value)
        {
            return !(value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute),
                          false) is DescriptionAttribute[] attributes)
                ? value.ToString()
                : (attributes.Length == 0 ? value.ToString() : attributes[0].Description);
        }
    }
}
