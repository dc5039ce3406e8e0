using System.Windows.Controls;
using System.Windows;

namespace VELVIVEX.CLI.Foundation.Client.Controls
{
    /// <summary>
    /// This RadioButtonEx can respond not only to Checked event as the original RadioButton, 
    ///  but it can also respond to the Unchecked event (which may come in the second turn after the Checked event)
    ///  thus it can be used in scenario where you need to do something when Unchecked
    /// </summary>
    public class RadioButtonEx : System.Windows.Controls.RadioButton
    {
        /// <summary>
        /// True while IsCheckedExChanged pushes a value into IsChecked, so that the Checked and
        /// Unchecked handlers do not write it back into IsCheckedEx.
        /// </summary>
        private bool ChangedByDependencyProperty = false;

        public RadioButtonEx()
        {
            this.Checked += new RoutedEventHandler(RadioButtonEx_Checked);
            this.Unchecked += new RoutedEventHandler(RadioButtonEx_Unchecked);
        }

        /// <summary>
        /// handles when when IsChecked is explicately set to false
        /// </summary>
        private void RadioButtonEx_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!ChangedByDependencyProperty)
            {
                // A plain RadioButton only raises Unchecked when another button in the group is
                // checked; mirroring it here lets a two-way binding learn that this button went
                // false.
                IsCheckedEx = false;
            }
        }

        /// <summary>
        /// handles when when IsChecked is explicately set to true
        /// </summary>
        private void RadioButtonEx_Checked(object sender, RoutedEventArgs e)
        {
            if (!ChangedByDependencyProperty)
            {
                IsCheckedEx = true;
            }
        }

        /// <summary>
        /// Binds two-way by default so the bound source gets both true and false; the default false
        /// matches an unchecked button.
        /// </summary>
        public static readonly DependencyProperty IsCheckedExProperty =
            DependencyProperty.Register("IsCheckedEx", typeof(bool?), typeof(RadioButtonEx),
            new FrameworkPropertyMetadata(false,
              FrameworkPropertyMetadataOptions.BindsTwoWayByDefault | FrameworkPropertyMetadataOptions.Journal,
              IsCheckedExChanged));

        /// <summary>
        /// Assumes d is a RadioButtonEx, because this callback is only registered for that type;
        /// the flag is cleared again once IsChecked has been set.
        /// </summary>
        public static void IsCheckedExChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as RadioButtonEx).ChangedByDependencyProperty = true;
            (d as RadioButtonEx).IsChecked = (bool?)e.NewValue;
            (d as RadioButtonEx).ChangedByDependencyProperty = false;
        }

        public bool? IsCheckedEx
        {
            get { return (bool?)GetValue(IsCheckedExProperty); }
            set { SetValue(IsCheckedExProperty, value); }
        }
    }
}
