/*
 * Exposes four attached ICommand properties for a UIElement's tunnelling preview mouse-left-button
 * and key events. Each is built by EventBehaviourFactory.CreateCommandExecutionEventBehaviour from
 * the routed event, the property name and ButtonBehaviour as owner type. Each has a static Set and
 * Get pair, the accessor shape XAML needs to assign it as ButtonBehaviour.PropertyName on an
 * element.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;

namespace VELVIVEX.CLI.Foundation.Client.Controls
{
    public static class ButtonBehaviour
    {
        /// <summary>
        /// Preview events tunnel from the root down, so this one is raised before the bubbling
        /// MouseLeftButtonUp that a Button handles itself.
        /// </summary>
        public static readonly DependencyProperty PreviewMouseLeftButtonUpCommand = EventBehaviourFactory.CreateCommandExecutionEventBehaviour(
                      UIElement.PreviewMouseLeftButtonUpEvent,
                      "PreviewMouseLeftButtonUpCommand",
                      typeof(ButtonBehaviour));

        public static void SetPreviewMouseLeftButtonUpCommand(DependencyObject o, ICommand value)
        {
            o.SetValue(PreviewMouseLeftButtonUpCommand, value);
        }

        /// <summary>
        /// The as cast yields null for any stored value that is not an ICommand, instead of
        /// throwing.
        /// </summary>
        public static ICommand GetPreviewMouseLeftButtonUpCommand(DependencyObject o)
        {
            return o.GetValue(PreviewMouseLeftButtonUpCommand) as ICommand;
        }

        /// <summary>
        /// Same pattern as the up variant, keyed to the tunnelling left-button-down event.
        /// </summary>
        public static readonly DependencyProperty PreviewMouseLeftButtonDownCommand = EventBehaviourFactory.CreateCommandExecutionEventBehaviour(
                      UIElement.PreviewMouseLeftButtonDownEvent,
                      "PreviewMouseLeftButtonDownCommand",
                      typeof(ButtonBehaviour));

        public static void SetPreviewMouseLeftButtonDownCommand(DependencyObject o, ICommand value)
        {
            o.SetValue(PreviewMouseLeftButtonDownCommand, value);
        }

        public static ICommand GetPreviewMouseLeftButtonDownCommand(DependencyObject o)
        {
            return o.GetValue(PreviewMouseLeftButtonDownCommand) as ICommand;
        }

        /// <summary>
        /// Keyboard counterpart, raised ahead of the bubbling KeyUp.
        /// </summary>
        public static readonly DependencyProperty PreviewKeyUpCommand = EventBehaviourFactory.CreateCommandExecutionEventBehaviour(
                     UIElement.PreviewKeyUpEvent,
                     "PreviewKeyUpCommand",
                     typeof(ButtonBehaviour));

        public static void SetPreviewKeyUpCommand(DependencyObject o, ICommand value)
        {
            o.SetValue(PreviewKeyUpCommand, value);
        }

        public static ICommand GetPreviewKeyUpCommand(DependencyObject o)
        {
            return o.GetValue(PreviewKeyUpCommand) as ICommand;
        }

        /// <summary>
        /// Raised ahead of the bubbling KeyDown, so it still arrives when a control handles that
        /// key itself.
        /// </summary>
        public static readonly DependencyProperty PreviewKeyDownCommand = EventBehaviourFactory.CreateCommandExecutionEventBehaviour(
                     UIElement.PreviewKeyDownEvent,
                     "PreviewKeyDownCommand",
                     typeof(ButtonBehaviour));

        public static void SetPreviewKeyDownCommand(DependencyObject o, ICommand value)
        {
            o.SetValue(PreviewKeyDownCommand, value);
        }

        public static ICommand GetPreviewKeyDownCommand(DependencyObject o)
        {
            return o.GetValue(PreviewKeyDownCommand) as ICommand;
        }
    }
}
