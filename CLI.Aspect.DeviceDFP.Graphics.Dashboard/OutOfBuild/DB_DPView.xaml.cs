/*
 * Keeps this control's minimum height equal to DP12's actual height, updating it when DP12 loads
 * and whenever DP12's size changes.
 */
using System.Windows;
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
            DP12.SizeChanged += new SizeChangedEventHandler(DP12_SizeChanged);
            DP12.Loaded += new RoutedEventHandler(DP12_Loaded);        
        }
        void DP12_Loaded(object sender, RoutedEventArgs e)
        {
            this.MinHeight = DP12.ActualHeight;
            // Measures this control again with a zero-size constraint after MinHeight changes.
            Measure(new Size());
        }
        void DP12_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            this.MinHeight = DP12.ActualHeight;
            Measure(new Size());
            
        }           
    } 
 }
