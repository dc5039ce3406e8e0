/*
 * Works like the orientation selector, but maps each right-angle Angle to a resource whose name
 * starts with DisplayRotation instead of DisplayOrientation.
 */
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using System.Windows;
using System.Windows.Controls;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
	class DisplayRotationTemplateSelector : DataTemplateSelector
	{
		public override DataTemplate SelectTemplate(object item, DependencyObject container)
		{
			DataTemplate dataTemplate = null;

			// A null or non-Angle item, or a container that is not a FrameworkElement, skips the
			// lookup.
			if (container is FrameworkElement && item != null && item is Angle)
			{
				switch ((Angle)item)
				{
					case Angle.Deg_000 :
						dataTemplate = DBUI.FindResource("DisplayRotationLandscapeGraphic") as DataTemplate;
						break;
					case Angle.Deg_090:
						dataTemplate = DBUI.FindResource("DisplayRotationPortraitClockwiseGraphic") as DataTemplate;
						break;
					case Angle.Deg_180:
						dataTemplate = DBUI.FindResource("DisplayRotationLandscapeInvertedGraphic") as DataTemplate;
						break;
					case Angle.Deg_270:
						dataTemplate = DBUI.FindResource("DisplayRotationPortraitCounterClockwiseGraphic") as DataTemplate;
						break;
				}
			}

			// Still null for angles outside the four cases, or when a resource is not a
			// DataTemplate.
			return dataTemplate;
		}
	}
}
