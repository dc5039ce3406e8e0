/*
 * Exposes one attached ICommand property for TextBoxBase.TextChangedEvent, built by
 * EventBehaviourFactory with TextBoxBehaviour as owner type and read or written through static
 * accessors.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;

namespace VELVIVEX.CLI.Foundation.Client.Controls
{
    public static class TextBoxBehaviour
    {
        /// <summary>
        /// The event is declared on TextBoxBase, so it covers both TextBox and RichTextBox.
        /// </summary>
        public static readonly DependencyProperty TextChangedCommand = EventBehaviourFactory.CreateCommandExecutionEventBehaviour(
                     TextBoxBase.TextChangedEvent,
                     "TextChangedCommand",
                     typeof(TextBoxBehaviour));

        public static void SetTextChangedCommand(DependencyObject o, ICommand value)
        {
            o.SetValue(TextChangedCommand, value);
        }

        public static ICommand GetTextChangedCommand(DependencyObject o)
        {
            return o.GetValue(TextChangedCommand) as ICommand;
        }
    }
}
