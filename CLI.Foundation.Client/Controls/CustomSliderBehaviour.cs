/*
 * Exposes one attached ICommand property for RangeBase.ValueChangedEvent, built by
 * EventBehaviourFactory with CustomSliderBehaviour as owner type and read or written through
 * static accessors.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;

namespace VELVIVEX.CLI.Foundation.Client.Controls
{
    public static class CustomSliderBehaviour
    {
        /// <summary>
        /// Registered under this owner type, it is a property distinct from
        /// SliderBehaviour.ValueChangedCommand despite the same name and event.
        /// </summary>
        public static readonly DependencyProperty ValueChangedCommand = EventBehaviourFactory.CreateCommandExecutionEventBehaviour(
                     RangeBase.ValueChangedEvent,
                     "ValueChangedCommand",
                     typeof(CustomSliderBehaviour));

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
