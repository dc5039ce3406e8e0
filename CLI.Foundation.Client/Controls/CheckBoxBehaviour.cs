/*
 * Exposes attached ICommand properties for the ToggleButton Checked and Unchecked routed events,
 * each built by EventBehaviourFactory with CheckBoxBehaviour as owner type and paired with the
 * static Set and Get accessors XAML uses.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;

namespace VELVIVEX.CLI.Foundation.Client.Controls
{
    public static class CheckBoxBehaviour
    {
        /// <summary>
        /// Uses ToggleButton.CheckedEvent, which CheckBox inherits, so the property applies to any
        /// ToggleButton-derived control.
        /// </summary>
        public static readonly DependencyProperty CheckedCommand = EventBehaviourFactory.CreateCommandExecutionEventBehaviour(
                     ToggleButton.CheckedEvent,
                     "CheckedCommand",
                     typeof(CheckBoxBehaviour));

        public static void SetCheckedCommand(DependencyObject o, ICommand value)
        {
            o.SetValue(CheckedCommand, value);
        }

        public static ICommand GetCheckedCommand(DependencyObject o)
        {
            return o.GetValue(CheckedCommand) as ICommand;
        }

        /// <summary>
        /// Separate from CheckedCommand, so the two state transitions can bind different commands.
        /// </summary>
        public static readonly DependencyProperty UncheckedCommand = EventBehaviourFactory.CreateCommandExecutionEventBehaviour(
                     ToggleButton.UncheckedEvent,
                     "UncheckedCommand",
                     typeof(CheckBoxBehaviour));

        public static void SetUncheckedCommand(DependencyObject o, ICommand value)
        {
            o.SetValue(UncheckedCommand, value);
        }

        public static ICommand GetUncheckedCommand(DependencyObject o)
        {
            return o.GetValue(UncheckedCommand) as ICommand;
        }
    }
}
