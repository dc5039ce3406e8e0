/*
 * A WPF number box built in code: a TextBox two-way bound to Value, with + and - repeat buttons
 * docked to its right. Every value set on Value is coerced into Minimum..Maximum. A change of
 * either bound re-coerces Value, so the clamp still holds after the range moves.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace VELVIVEX.CLI.Foundation.Client.Controls
{
    /// <summary>
    /// The number box of the WPF pages: a value kept between Minimum and Maximum, typed in or
    /// stepped by one with the two buttons beside it.
    /// </summary>
    public class NumericUpDown : UserControl
    {
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register("Minimum", typeof(double), typeof(NumericUpDown),
            new FrameworkPropertyMetadata(0.0, OnRangeChanged));

        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register("Maximum", typeof(double), typeof(NumericUpDown),
            new FrameworkPropertyMetadata(100.0, OnRangeChanged));

        /// <summary>
        /// Binds two-way by default, so a binding on Value writes the coerced number back to its
        /// source.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(double), typeof(NumericUpDown),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, null, CoerceValue));

        public double Minimum
        {
            get { return (double)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        public double Maximum
        {
            get { return (double)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public NumericUpDown()
        {
            TextBox text = new TextBox();
            // Typed text reaches Value through the binding's default conversion to double. Text
            // that does not convert leaves Value unchanged.
            text.SetBinding(TextBox.TextProperty, new Binding("Value") { Source = this, Mode = BindingMode.TwoWay });
            RepeatButton up = new RepeatButton { Content = "+" };
            RepeatButton down = new RepeatButton { Content = "-" };
            // Steps go through coercion, so holding + at Maximum keeps Value at Maximum; a
            // RepeatButton keeps raising Click while it is held down.
            up.Click += (sender, e) => Value += 1;
            down.Click += (sender, e) => Value -= 1;

            StackPanel buttons = new StackPanel();
            buttons.Children.Add(up);
            buttons.Children.Add(down);
            DockPanel panel = new DockPanel();
            DockPanel.SetDock(buttons, Dock.Right);
            panel.Children.Add(buttons);
            panel.Children.Add(text);
            Content = panel;
        }

        private static object CoerceValue(DependencyObject d, object value)
        {
            NumericUpDown box = (NumericUpDown)d;
            double v = (double)value;
            // Example with Minimum 0 and Maximum 100: 150 becomes 100, -5 becomes 0, and 42 stays
            // 42. With Minimum 10 above Maximum 5, a value of 7 becomes 10, because the lower
            // bound is tested first.
            return v < box.Minimum ? box.Minimum : v > box.Maximum ? box.Maximum : v;
        }

        private static void OnRangeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Re-coercing here moves a Value that the new range excludes straight away, instead of
            // waiting until Value is next set.
            d.CoerceValue(ValueProperty);
        }
    }
}
