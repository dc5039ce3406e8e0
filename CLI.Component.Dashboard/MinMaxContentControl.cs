/*
 * Makes a content presenter take on the minimum and maximum width and height of its first visual
 * child, so size limits set on the presented content also limit this container.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;


namespace VELVIVEX.CLI.Component.Dashboard
{
    /// <summary>
    /// Provide a ContentControl that automatically sets its MinWidth, MaxWidth, MinHeight, and MaxHeight to the
    /// corresponding values of his first child element (if any)
    /// </summary>
    public class MinMaxContentControl : ContentPresenter
    {
        public MinMaxContentControl()
        {
        }
        protected override Size MeasureOverride(Size constraint)
        {
            if (VisualTreeHelper.GetChildrenCount(this) > 0)
            {

                // The limits are copied before base measuring so they already apply to this pass.
                // When the first child is not a FrameworkElement nothing is copied, and earlier
                // values stay in place.
                FrameworkElement fe = VisualTreeHelper.GetChild(this, 0) as FrameworkElement;
                if (fe != null)
                {
                    MinWidth = fe.MinWidth;
                    MaxWidth = fe.MaxWidth;
                    MinHeight = fe.MinHeight;
                    MaxHeight = fe.MaxHeight;
                }
            }
	        return base.MeasureOverride(constraint);
        }
        protected override void OnVisualChildrenChanged(DependencyObject visualAdded, DependencyObject visualRemoved)
        {
            if (VisualTreeHelper.GetChildrenCount(this) > 0)
            {
                // The same copy runs when visual children change, so a replacement child's limits
                // are picked up.
                FrameworkElement fe = VisualTreeHelper.GetChild(this, 0) as FrameworkElement;
                if (fe != null)
                {
                    MinWidth = fe.MinWidth;
                    MaxWidth = fe.MaxWidth;
                    MinHeight = fe.MinHeight;
                    MaxHeight = fe.MaxHeight;
                }
            }
            base.OnVisualChildrenChanged(visualAdded, visualRemoved);
        }

    }
}
