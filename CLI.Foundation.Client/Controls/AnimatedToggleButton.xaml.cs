/*
 * A WPF user control that exposes two bool dependency properties, a checked state and a focused
 * state, which can be bound or styled from XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace VELVIVEX.CLI.Foundation.Client.Controls
{
    /// <summary>
    /// Interaction logic for AnimatedToggleButton.xaml
    /// </summary>
    public partial class AnimatedToggleButton : UserControl
    {
        public AnimatedToggleButton()
        {
            // Loads the control's visual tree from the matching XAML.
            this.InitializeComponent();
        }

        /// <summary>
        /// Registered without metadata, so the value defaults to false and has no change callback.
        /// </summary>
        public static readonly DependencyProperty IsControlCheckedProperty = DependencyProperty.Register("IsControlChecked", typeof(bool), typeof(AnimatedToggleButton));
        public bool IsControlChecked
        {
            get { return (bool)GetValue(IsControlCheckedProperty); }
            set { SetValue(IsControlCheckedProperty, value); }
        }

        /// <summary>
        /// Registered like the checked flag: it defaults to false and has no change callback.
        /// </summary>
        public static readonly DependencyProperty IsControlFocusedProperty = DependencyProperty.Register("IsControlFocused", typeof(bool), typeof(AnimatedToggleButton));
        public bool IsControlFocused
        {
            get { return (bool)GetValue(IsControlFocusedProperty); }
            set { SetValue(IsControlFocusedProperty, value); }
        }
    }
}
