using System;
using System.Globalization;
using System.Windows.Data;
using BrimeTor.IntegrationTests.Base.Model;

namespace BrimeTor.TestsRunnerUI.Base.Converters
{
	/// <summary>
	/// Maps a test element status to its status icon. ConvertBack relies on the StatusImage values
	/// comparing equal by Equals.
	/// </summary>
	public class TestElementStateToImageConverter : IValueConverter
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
			// Unboxing cast: a null or non-TestElementStatus value throws instead of falling to
			// the gray default.
			var state = (TestElementStatus) value;

			switch (state)
			{
				case TestElementStatus.Unknown:
					return StatusImage.BlackImage;
				case TestElementStatus.Passed:
					return StatusImage.GreenImage;
				case TestElementStatus.Failed:
					// A failed test is yellow; red is kept for a crash.
					return StatusImage.YellowImage;
				case TestElementStatus.Crashed:
					return StatusImage.RedImage;
				case TestElementStatus.Loaded:
					return StatusImage.GreenArrowImage;
				default:
					// Any unlisted status gets the gray icon, which ConvertBack turns into Unknown.
					return StatusImage.GrayImage;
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
			// A null value throws here because Equals is called on it.
			if (value.Equals(StatusImage.BlackImage))
			{
				return TestElementStatus.Unknown;
			}
			if (value.Equals(StatusImage.GreenImage))
			{
				return TestElementStatus.Passed;
			}
			if (value.Equals(StatusImage.YellowImage))
			{
				return TestElementStatus.Failed;
			}
			if (value.Equals(StatusImage.RedImage))
			{
				return TestElementStatus.Crashed;
			}
			if (value.Equals(StatusImage.GrayImage))
			{
				return TestElementStatus.Unknown;
			}
			return value.Equals(StatusImage.GreenArrowImage) ? TestElementStatus.Loaded : TestElementStatus.Unknown;
		}

		#endregion
	}
}
