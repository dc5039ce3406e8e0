/*
 * Gives a Slider two command hooks: a ValueChangedCommand built by EventBehaviourFactory from
 * RangeBase.ValueChangedEvent, and a MouseUpCommand registered directly. Assigning MouseUpCommand
 * runs OnMouseCommandChanged, which subscribes one static PreviewMouseUp handler. That handler
 * reads the currently stored command at event time and executes it with the slider's Value.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;

namespace VELVIVEX.CLI.Foundation.Client.Controls
{
    public static class SliderBehaviour
    {
        #region ValueChanged

        public static readonly DependencyProperty ValueChangedCommand = EventBehaviourFactory.CreateCommandExecutionEventBehaviour(
                     RangeBase.ValueChangedEvent,
                     "ValueChangedCommand",
                     typeof(SliderBehaviour));

        public static void SetValueChangedCommand(DependencyObject o, ICommand value)
        {
            o.SetValue(ValueChangedCommand, value);
        }

        public static ICommand GetValueChangedCommand(DependencyObject o)
        {
            return o.GetValue(ValueChangedCommand) as ICommand;
        }

        #endregion


        /// <summary>
        /// The change callback passes the new value and true, selecting the mouse-up branch of
        /// OnMouseCommandChanged.
        /// </summary>
        public static readonly DependencyProperty MouseUpCommandProperty =
           DependencyProperty.RegisterAttached("MouseUpCommand",
                                               typeof(ICommand),
                                               typeof(SliderBehaviour),
                                               new FrameworkPropertyMetadata(null, (obj, e) => OnMouseCommandChanged(obj, (ICommand)e.NewValue, true)));


        public static ICommand GetMouseUpCommand(DependencyObject d)
        {
            return (ICommand)d.GetValue(MouseUpCommandProperty);
        }

        public static void SetMouseUpCommand(DependencyObject d, ICommand value)
        {
            d.SetValue(MouseUpCommandProperty, value);
        }

        /// <summary>
        /// Called on every change of MouseUpCommand, including a change to null.
        /// </summary>
        private static void OnMouseCommandChanged(DependencyObject d, ICommand command, bool isMouseUp)
        {
            Slider previous = d as Slider;
            // Unsubscribing first means reassigning the command never leaves two PreviewMouseUp
            // handlers on one slider.
            if (isMouseUp && previous != null) previous.PreviewMouseUp -= OnSliderPreviewMouseUp;
            // Clearing the command returns here, after the handler was already removed, so a null
            // value fully detaches the slider.
            if (command == null) return;
            Slider slider = (Slider)d;

            if (slider != null)
            {
                if (isMouseUp)
                {
                    slider.PreviewMouseUp += OnSliderPreviewMouseUp;
                }
                else
                {
                    slider.PreviewMouseDown += (obj, e) => command.Execute(null);
                }
            }
        }

        /// <summary>
        /// Because the handler looks the command up at event time, the single subscription always
        /// runs whichever command is currently assigned.
        /// </summary>
        private static void OnSliderPreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            Slider slider = (Slider)sender;
            ICommand command = GetMouseUpCommand(slider);
            // Passes slider.Value, for example 42.5, as the command parameter when the mouse is
            // released.
            if (command != null) command.Execute(slider.Value);
        }
    }
}
