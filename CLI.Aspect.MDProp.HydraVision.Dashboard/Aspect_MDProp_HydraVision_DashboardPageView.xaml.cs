/*
 * Keeps the control's minimum height equal to the stack panel's actual height, both when the panel
 * first loads and whenever its size changes, then re-measures the control with an empty size.
 */
using System.Windows.Controls;
using System.Windows;

using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.MDProp.HydraVision.Dashboard
{
    public partial class DB_MDPropPageView : UserControl
    {
        #region Constructors
        public DB_MDPropPageView()
        {
            InitializeComponent();
            MDPropStackPanel.Loaded += MDPropStackPanel_Loaded;
            MDPropStackPanel.SizeChanged += MDPropStackPanel_SizeChanged;
        }

        private void MDPropStackPanel_Loaded(object sender, RoutedEventArgs e)
        {
            this.MinHeight = MDPropStackPanel.ActualHeight;
            // WPF applies MinHeight during measure, so even with a zero constraint the desired
            // height comes out at least the panel's height.
            this.Measure(new Size());
        }

        private void MDPropStackPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            this.MinHeight = MDPropStackPanel.ActualHeight;
            this.Measure(new Size());
        }        
        #endregion
    }
}
