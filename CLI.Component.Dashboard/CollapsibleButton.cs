/*
 * A WPF button that keeps its rendered width, less a fixed 11 units for the border, in the UIWidth
 * dependency property so that bindings can size content to fit inside it. It also stores an
 * IsCollapsed flag, which nothing here reads. UIWidth is refreshed after each render size change,
 * once the base handler has run.
 */
using System.Windows;
using System.Windows.Controls;

namespace VELVIVEX.CLI.Component.Dashboard
{
    /// <summary>
    /// CollapsibleButton custom button
    /// </summary>
    public class CollapsibleButton : Button
    {
        #region Dependency Properties

        // DependencyProperty for a UIWidth property
        public static readonly DependencyProperty UIWidthProperty = DependencyProperty.RegisterAttached
        (
            "UIWidth",
            typeof(double),
            typeof(CollapsibleButton)
        );

        /// <summary>
        /// This property has no default metadata, so it reads 0 until the first render size change
        /// sets it.
        /// </summary>
        public double UIWidth
        {
            get { return (double)GetValue(UIWidthProperty); }
            set { SetValue(UIWidthProperty, value); }
        }

        // DependencyProperty for a IsCollapsed property
        public static readonly DependencyProperty IsCollapsedProperty = DependencyProperty.RegisterAttached
        (
            "IsCollapsed",
            typeof(bool),
            typeof(CollapsibleButton)
        );

        public bool IsCollapsed
        {
            get { return (bool)GetValue(IsCollapsedProperty); }
            set { SetValue(IsCollapsedProperty, value); }
        }
        #endregion Dependency Properties

        /// <summary>
        /// For example, a button rendered 120 wide gets a UIWidth of 109. A width under 11 gives a
        /// negative value.
        /// </summary>
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);

            //Update width accounting for border
            UIWidth =  sizeInfo.NewSize.Width - 11;

        }
    }
}
