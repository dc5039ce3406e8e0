/*
 * Turns an Angle into the localized orientation caption for a one-way WPF binding. Each of the
 * four right angles maps to its own string, and any other value is logged as an error and yields
 * null.
 */
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.LOG.Foundation;
using System;
using System.Globalization;
using System.Windows.Data;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
	[ValueConversion(typeof(Angle), typeof(String))]
	class DesktopOrientationTextConverter : IValueConverter
	{
		object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// The cast assumes the bound value is an Angle; any other object makes the unboxing
			// throw instead of reaching the default branch.
			switch ((Angle)value)
			{
				case Angle.Deg_000:
					return Localization.Foundation.Private.DisplaysManager.RotateActivityOrientationLandscape;
				case Angle.Deg_090:
					return Localization.Foundation.Private.DisplaysManager.RotateActivityOrientationRotateRight;
				case Angle.Deg_180:
					return Localization.Foundation.Private.DisplaysManager.RotateActivityOrientationRotate180;
				case Angle.Deg_270:
					return Localization.Foundation.Private.DisplaysManager.RotateActivityOrientationRotateLeft;
				default:
					LogMessages.LogError("Invalid Angle value");
					return null;
			}
		}

		/// <summary>
		/// Always throws, so the converter works only for bindings that flow from source to target.
		/// </summary>
		object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// No need for this implementation
			throw new NotSupportedException();
		}
	}
}
