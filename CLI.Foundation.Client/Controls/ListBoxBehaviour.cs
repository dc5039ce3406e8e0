/*
 * Exposes one attached ICommand property for Selector.SelectionChangedEvent, built by
 * EventBehaviourFactory with ListBoxBehaviour as owner type and read or written through static
 * accessors.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;

namespace VELVIVEX.CLI.Foundation.Client.Controls
{
    public static class ListBoxBehaviour
    {
        /// <summary>
        /// ListBox derives from Selector, so this is the event raised on each selection change.
        /// </summary>
        public static readonly DependencyProperty SelectionChangedCommand = EventBehaviourFactory.CreateCommandExecutionEventBehaviour(
                      Selector.SelectionChangedEvent,
                      "SelectionChangedCommand",
                      typeof(ListBoxBehaviour));

        public static void SetSelectionChangedCommand(DependencyObject o, ICommand value)
        {
            o.SetValue(SelectionChangedCommand, value);
        }

        public static ICommand GetSelectionChangedCommand(DependencyObject o)
        {
            return o.GetValue(SelectionChangedCommand) as ICommand;
        }
    }
}
