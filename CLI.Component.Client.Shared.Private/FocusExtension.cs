/*
 * Exposes a bool attached property that, when set true on a UIElement, queues a focus request for
 * it and resets itself to false once the element loses logical or keyboard focus. The reset lets a
 * later true assignment fire the change callback again.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace VELVIVEX.CLI.Component.Client.Shared.Private
{
     public static class FocusExtension
    {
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

        public static readonly DependencyProperty IsFocusedProperty =
                          DependencyProperty.RegisterAttached(
                          "IsFocused", typeof(bool), typeof(FocusExtension),
                          new UIPropertyMetadata(OnIsFocusedPropertyChanged));

        private static void OnIsFocusedPropertyChanged(
            DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            var element = obj as UIElement;

            if (element == null)
                throw new ArgumentNullException("obj");

            // A false value does nothing, and the handlers stay attached.
            if ((bool)e.NewValue)
            {
                // Focusing is queued through the dispatcher at Input priority instead of running
                // inside the change callback.
                element.Dispatcher.BeginInvoke(DispatcherPriority.Input,
                                               new Action(() => element.Focus()));
                // Removing the handlers before adding them keeps duplicates from piling up when
                // the property is set true repeatedly.
                element.LostFocus -= element_LostFocus;
                element.LostKeyboardFocus -= element_LostKeyboardFocus;

                element.LostFocus += element_LostFocus;
                element.LostKeyboardFocus += element_LostKeyboardFocus;
            }
        }

        private static void element_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            var element = (UIElement)sender;
            element.SetValue(IsFocusedProperty, false);
        }

        private static void element_LostFocus(object sender, RoutedEventArgs e)
        {
            var element = (UIElement)sender;
            element.SetValue(IsFocusedProperty, false);
        }

    }
}
