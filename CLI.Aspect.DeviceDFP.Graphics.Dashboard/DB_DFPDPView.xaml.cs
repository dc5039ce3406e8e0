/*
 * Keeps the control's minimum height equal to the current actual height of its DP12 element. When
 * DP12 loads, and on each size change of DP12 or GridPanel, it copies that height into MinHeight
 * and measures the control again.
 */
using System.Windows.Controls;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard
{
    /// <summary>
    /// Interaction logic for DB_DPView.xaml
    /// </summary>
    public partial class DB_DPView : UserControl
    {
        public DB_DPView()
        {
            InitializeComponent();

            DP12.SizeChanged += DP12_SizeChanged;

            DP12.Loaded += DP12_Loaded;

            GridPanel.SizeChanged += DP12_SizeChanged;
        }

        void DP12_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            this.MinHeight = DP12.ActualHeight;
            this.Measure(new System.Windows.Size());
        }

        void DP12_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            this.MinHeight = DP12.ActualHeight;
            this.Measure(new System.Windows.Size());
        }
    }
}
