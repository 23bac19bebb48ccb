using System.Drawing;

namespace BrimeTor.ServerHost.Properties
{
	/// <summary>
	/// The tray icons, embedded as BrimeTor.ServerHost.Properties.*.ico (blank placeholders for the product's
	/// images).
	/// </summary>
	internal static class Resources
	{
		internal static Icon BrimeTorGray16x16 => LoadIcon("BrimeTorGray16x16.ico");

		internal static Icon BrimeTorSky16x16 => LoadIcon("BrimeTorSky16x16.ico");

		private static Icon LoadIcon(string name)
		{
			using (var stream = typeof(Resources).Assembly.GetManifestResourceStream("BrimeTor.ServerHost.Properties." + name))
			{
				return new Icon(stream);
			}
		}
	}
}
