/*
 * Exposes attached ICommand properties for heat-map controls, each built by EventBehaviourFactory
 * with its own class as owner type and paired with static accessors.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;

namespace VELVIVEX.CLI.Foundation.Client.Controls
{
    public static class HeatMapBehaviour
    {
        /// <summary>
        /// Despite its name, this property is created from UIElement.MouseDownEvent.
        /// </summary>
        public static readonly DependencyProperty ValueChangedCommand = EventBehaviourFactory.CreateCommandExecutionEventBehaviour(
                     UIElement.MouseDownEvent,
                     "ValueChangedCommand",
                     typeof(HeatMapBehaviour));

        public static void SetValueChangedCommand(DependencyObject o, ICommand value)
        {
            o.SetValue(ValueChangedCommand, value);
        }

        public static ICommand GetValueChangedCommand(DependencyObject o)
        {
            return o.GetValue(ValueChangedCommand) as ICommand;
        }
    }

    /// <summary>
    /// A second owner type allows a same-named ValueChangedCommand, tied here to
    /// HeatMapGridControl.ValueChangedEvent.
    /// </summary>
    public static class HeatMapNumericUpDownBehaviour
    {
        public static readonly DependencyProperty ValueChangedCommand = EventBehaviourFactory.CreateCommandExecutionEventBehaviour(
                     HeatMapGridControl.ValueChangedEvent,
                     "ValueChangedCommand",
                     typeof(HeatMapNumericUpDownBehaviour));

        public static void SetValueChangedCommand(DependencyObject o, ICommand value)
        {
            o.SetValue(ValueChangedCommand, value);
        }

        public static ICommand GetValueChangedCommand(DependencyObject o)
        {
            return o.GetValue(ValueChangedCommand) as ICommand;
        }
    }

}
