using System.Windows.Controls;
using System.Windows;

namespace VELVIVEX.CLI.Aspect.MultiVPU2.Graphics.Dashboard
{
    public partial class DB_MultiMVPU2View : UserControl
    {
        public DB_MultiMVPU2View()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The control's MinHeight follows the left panel's measured height so the layout never
        /// shrinks below the controls it holds. Measure with an empty size forces the new MinHeight
        /// to take effect.
        /// </summary>
        private void MultiVPU2Page_Loaded(object sender, RoutedEventArgs e)
        {
            //Determine the actual height to use for the MinHeight property
            this.MinHeight = MultiVPU2Panel.ActualHeight;
            //Trigger a state change that enforces the user control to use the expected MinHeight
            this.Measure(new Size());
        }

        /// <summary>
        /// This runs the same MinHeight update as Loaded, so resizing the page keeps the floor
        /// current.
        /// </summary>
        private void MultiVPU2Page_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            //Determine the actual height to use for the MinHeight property
            this.MinHeight = MultiVPU2Panel.ActualHeight;
            //Trigger a state change that enforces the user control to use the expected MinHeight
            this.Measure(new Size());
        }

        /// <summary>
        /// The select-VPU panel changes height when it is shown or hidden. This re-applies the
        /// MinHeight floor in that case as well.
        /// </summary>
        private void MultiVPU2Panel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            //Determine the actual height to use for the MinHeight property
            this.MinHeight = MultiVPU2Panel.ActualHeight;
            //Trigger a state change that enforces the user control to use the expected MinHeight
            this.Measure(new Size());
        }
   }
}    
