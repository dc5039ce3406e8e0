/*
 * A WPF stack panel that keeps its latest rendered width in the TotalPanelWidth dependency
 * property, so bindings can follow the panel's size. Unlike the button, it subtracts no border
 * allowance and stores the width unchanged.
 */
using System.Windows;
using System.Windows.Controls;

namespace VELVIVEX.CLI.Component.Dashboard
{
    /// <summary>
    /// CollapsibleStackPanel custom stack panel
    /// </summary>
    public class CollapsibleStackPanel : StackPanel
    {
        #region Dependency Properties

        // DependencyProperty for a TotalPanelWidth property
        public static readonly DependencyProperty TotalPanelWidthProperty = DependencyProperty.RegisterAttached
        (
            "TotalPanelWidth",
            typeof(double),
            typeof(CollapsibleStackPanel)
        );

        public double TotalPanelWidth
        {
            get { return (double)GetValue(TotalPanelWidthProperty); }
            set { SetValue(TotalPanelWidthProperty, value); }
        }

        #endregion Dependency Properties

        /// <summary>
        /// TotalPanelWidth reads 0 until this first runs, because the property is registered
        /// without default metadata.
        /// </summary>
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);

            //Update total panel width 
            TotalPanelWidth = sizeInfo.NewSize.Width;
        }
    }
}
