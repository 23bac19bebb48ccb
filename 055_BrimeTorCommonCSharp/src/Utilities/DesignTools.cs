using System.Reflection;
using System.Windows;

namespace BrimeTor.Common.CSharp.Utilities
{
	public static class DesignTools
	{
		private static int? dpi;
		public static int SystemDPI
		{
			get
			{
				// Read once and cached for the process, so a later DPI change is not seen. Not
				// synchronized.
				if (!dpi.HasValue)
				{
					// See for names of DpiX-Y: https://referencesource.microsoft.com/#PresentationFramework/src/Framework/System/Windows/SystemParameters.cs
					PropertyInfo dpiInfo = typeof(SystemParameters).GetProperty("DpiX", BindingFlags.Static | BindingFlags.NonPublic);
					// get the value of the standard DPI setting, possibly adjusted by the user
					int dpiValue = (int)dpiInfo.GetValue(null, null);
					dpi = dpiValue;
				}
				return dpi.Value;
			}
		}
	}
}
