/*
 * Chooses the orientation graphic template for an Angle item, looking up one named resource per
 * right angle through DBUI.FindResource. Any other angle, a non-Angle item or a container that is
 * not a FrameworkElement yields null.
 */
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using System.Windows;
using System.Windows.Controls;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
	class DisplayOrientationTemplateSelector : DataTemplateSelector
	{
		public override DataTemplate SelectTemplate(object item, DependencyObject container)
		{
			DataTemplate dataTemplate = null;

			// The container only has to be a FrameworkElement; it is not used for the lookup.
			if (container is FrameworkElement && item != null && item is Angle)
			{
				switch ((Angle)item)
				{
					case Angle.Deg_000 :
						// The as cast gives null when the found resource is not a DataTemplate.
						dataTemplate = DBUI.FindResource("DisplayOrientationLandscapeGraphic") as DataTemplate;
						break;
					case Angle.Deg_090:
						dataTemplate = DBUI.FindResource("DisplayOrientationPortraitClockwiseGraphic") as DataTemplate;
						break;
					case Angle.Deg_180:
						dataTemplate = DBUI.FindResource("DisplayOrientationLandscapeInvertedGraphic") as DataTemplate;
						break;
					case Angle.Deg_270:
						dataTemplate = DBUI.FindResource("DisplayOrientationPortraitCounterClockwiseGraphic") as DataTemplate;
						break;
				}
			}

			return dataTemplate;
		}
	}
}
