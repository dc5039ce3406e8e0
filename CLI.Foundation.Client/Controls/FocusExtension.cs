/*
 * Lets a bound bool move keyboard focus onto a UIElement. Setting IsFocused to true queues a Focus
 * call and hooks the element's focus-loss events. Those handlers reset the property to false, so
 * the next true is again a value change that fires the callback.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace VELVIVEX.CLI.Foundation.Client.Controls
{
    public static class FocusExtension
    {
        public static readonly DependencyProperty IsFocusedProperty =
            DependencyProperty.RegisterAttached(
                "IsFocused",
                typeof(bool),
                typeof(FocusExtension),
                new UIPropertyMetadata(OnIsFocusedPropertyChanged));

        /// <summary>
        /// Throws ArgumentNullException for a null target rather than letting GetValue fail.
        /// </summary>
        public static bool GetIsFocused(DependencyObject obj)
        {
            if (obj == null)
                throw new ArgumentNullException("obj");
            return (bool)obj.GetValue(IsFocusedProperty);
        }

        public static void SetIsFocused(DependencyObject obj, bool value)
        {
            if (obj == null)
                throw new ArgumentNullException("obj");
            obj.SetValue(IsFocusedProperty, value);
        }

        private static void OnIsFocusedPropertyChanged(
            DependencyObject obj,
            DependencyPropertyChangedEventArgs e)
        {
            // A non-UIElement target also ends in ArgumentNullException, since the as cast gives
            // null.
            UIElement uiElement = obj as UIElement;
            if (uiElement == null)
                throw new ArgumentNullException("obj");

            // A change to false does nothing here; it only clears the value so true can be set
            // again.
            if ((bool)e.NewValue)
            {
                // Deferred through the dispatcher at Input priority, so Focus runs after the
                // current property change and layout work instead of inside the callback.
                uiElement.Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(() =>
                {
                    uiElement.Focus();
                }));
                // Removing before adding keeps one subscription per handler when true is set
                // repeatedly on the same element.
                uiElement.LostFocus -= element_LostFocus;
                uiElement.LostKeyboardFocus -= element_LostKeyboardFocus;
                uiElement.LostFocus += element_LostFocus;
                uiElement.LostKeyboardFocus += element_LostKeyboardFocus;
            }
        }

        /// <summary>
        /// Writing false on loss of keyboard focus keeps the bound value in step with the real
        /// focus state.
        /// </summary>
        static void element_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            ((UIElement)sender).SetValue(IsFocusedProperty, false);
        }

        static void element_LostFocus(object sender, RoutedEventArgs e)
        {
            ((UIElement)sender).SetValue(IsFocusedProperty, false);
        }
    }
}
