// Stand-in for the vendor's UnifiedUI theme loader (UnifiedUI.Theme.UnifiedUIStyle, UnifiedUI.Theme.Palettes):
// a palette is two colours, put on the system brush keys that the default control templates read.
using System.Windows;
using System.Windows.Media;
using UnifiedUI.Theme.Palettes;

namespace UnifiedUI.Theme
{
	public static class UnifiedUIStyle
	{
		public static void LoadStyle(Application application, UnifiedUIPalettes palette)
		{
			var background = new SolidColorBrush(palette.Background);
			var foreground = new SolidColorBrush(palette.Foreground);
			application.Resources[SystemColors.WindowBrushKey] = background;
			application.Resources[SystemColors.ControlBrushKey] = background;
			application.Resources[SystemColors.WindowTextBrushKey] = foreground;
			application.Resources[SystemColors.ControlTextBrushKey] = foreground;
		}
	}
}

namespace UnifiedUI.Theme.Palettes
{
	public sealed class UnifiedUIPalettes
	{
		public static readonly UnifiedUIPalettes VSDark = new UnifiedUIPalettes(Color.FromRgb(0x2D, 0x2D, 0x30), Color.FromRgb(0xF1, 0xF1, 0xF1));

		private UnifiedUIPalettes(Color background, Color foreground)
		{
			Background = background;
			Foreground = foreground;
		}

		public Color Background { get; }

		public Color Foreground { get; }
	}
}
