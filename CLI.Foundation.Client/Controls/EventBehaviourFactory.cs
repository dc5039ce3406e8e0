using System;
using System.Windows;
using System.Windows.Input;

namespace VELVIVEX.CLI.Foundation.Client.Controls
{
    /// <summary>
    /// Makes the attached ICommand properties of the *Behaviour classes: once a command is set on an
    /// element, each time the element raises the routed event the command runs with the event's
    /// arguments as its parameter (when CanExecute allows it). Setting null unhooks the event.
    /// </summary>
    public static class EventBehaviourFactory
    {
        public static DependencyProperty CreateCommandExecutionEventBehaviour(RoutedEvent routedEvent, string propertyName, Type ownerType)
        {
            ExecuteCommandOnRoutedEvent behaviour = new ExecuteCommandOnRoutedEvent(routedEvent);
            behaviour.Property = DependencyProperty.RegisterAttached(propertyName, typeof(ICommand), ownerType,
                new PropertyMetadata(null, behaviour.PropertyChanged));
            return behaviour.Property;
        }

        private sealed class ExecuteCommandOnRoutedEvent
        {
            private readonly RoutedEvent RoutedEvent_;
            internal DependencyProperty Property;

            internal ExecuteCommandOnRoutedEvent(RoutedEvent routedEvent)
            {
                RoutedEvent_ = routedEvent;
            }

            internal void PropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
            {
                UIElement element = sender as UIElement;
                if (element == null)
                {
                    return;
                }
                if (e.OldValue != null)
                {
                    element.RemoveHandler(RoutedEvent_, new RoutedEventHandler(EventRaised));
                }
                if (e.NewValue != null)
                {
                    element.AddHandler(RoutedEvent_, new RoutedEventHandler(EventRaised));
                }
            }

            private void EventRaised(object sender, RoutedEventArgs e)
            {
                ICommand command = ((DependencyObject)sender).GetValue(Property) as ICommand;
                if (command != null && command.CanExecute(e))
                {
                    command.Execute(e);
                }
            }
        }
    }
}
