using System;
using System.Globalization;
using System.Windows.Data;
using BrimeTor.TestsRunnerUI.Base.Enums;

namespace BrimeTor.TestsRunnerUI.Base.Converters
{
	/// <summary>
	/// Maps a run state to the status line shown to the user, and back. The strings in both
	/// directions must stay identical or the round trip falls back to Undefined.
	/// </summary>
	public class AppStateToStringConverter : IValueConverter
	{
		#region Implementation of IValueConverter

		/// <summary>
		/// Converts a value.
		/// </summary>
		/// <returns>
		/// A converted value. If the method returns null, the valid null value is used.
		/// </returns>
		/// <param name="value">The value produced by the binding source.</param><param name="targetType">The type of the binding target property.</param><param name="parameter">The converter parameter to use.</param><param name="culture">The culture to use in the converter.</param>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Unboxing cast: a null or non-ConsoleAppState value throws here rather than yielding
			// an empty message.
			var appState = (ConsoleAppState) value;

			switch (appState)
			{
				case ConsoleAppState.TestsRunning:
					return "Tests are running. Press the \'Stop Tests\' button to interrupt the execution.";

				case ConsoleAppState.TestsFinished:
					return "Tests finished.";

				// Undefined shows no message, the same as any value outside the enum.
				case ConsoleAppState.Undefined:
					return string.Empty;

				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Converts a value.
		/// </summary>
		/// <returns>
		/// A converted value. If the method returns null, the valid null value is used.
		/// </returns>
		/// <param name="value">The value that is produced by the binding target.</param><param name="targetType">The type to convert to.</param><param name="parameter">The converter parameter to use.</param><param name="culture">The culture to use in the converter.</param>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Matching is exact and case-sensitive; any other text, including an empty string,
			// maps to Undefined.
			switch ((string) value)
			{
				case "Tests are running. Press the \'Stop Tests\' button to interrupt the execution.":
					return ConsoleAppState.TestsRunning;

				case "Tests finished.":
					return ConsoleAppState.TestsFinished;

				default:
					return ConsoleAppState.Undefined;
			}
		}

		#endregion
	}
}
