using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace VELVIVEX.CLI.Foundation.Client.Controls
{
    /// <summary>
    /// A whole number between Minimum and Maximum (RangeBase keeps Value in the range), typed in or stepped by
    /// its up and down buttons by SmallChange.
    /// </summary>
    public class NumericUpDown : RangeBase
    {
        public NumericUpDown()
        {
            SmallChange = 1;
            FrameworkElementFactory panel = new FrameworkElementFactory(typeof(DockPanel));
            panel.AppendChild(Button("+", 1));
            panel.AppendChild(Button("-", -1));
            FrameworkElementFactory text = new FrameworkElementFactory(typeof(TextBox));
            text.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("Value") { RelativeSource = System.Windows.Data.RelativeSource.TemplatedParent, Mode = System.Windows.Data.BindingMode.TwoWay });
            panel.AppendChild(text);
            Template = new ControlTemplate(typeof(NumericUpDown)) { VisualTree = panel };
        }

        private FrameworkElementFactory Button(string text, int direction)
        {
            FrameworkElementFactory button = new FrameworkElementFactory(typeof(RepeatButton));
            button.SetValue(ContentControl.ContentProperty, text);
            button.SetValue(DockPanel.DockProperty, Dock.Right);
            button.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(delegate { Value += direction * SmallChange; }));
            return button;
        }
    }
}
