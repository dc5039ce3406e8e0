/*
 * Broker contract declaring three window events (closing, help and aspect page refresh), each
 * paired with a method of matching name.
 */
using System;

namespace VELVIVEX.CLI.Component.Dashboard.Shared.Private
{
    public interface IWindowEvents : IEventBroker
    {
        event EventHandler WindowClosing;
        void ClosingWindow();

        event EventHandler HelpRequest;
        void RequestingHelp();

        event EventHandler AspectPageRefreshRequest;
        void RequestingAspectPageRefresh();
    }
}
