using System;

namespace VELVIVEX.CLI.Component.Dashboard.Shared.Private
{
    /// <summary>
    /// Registers itself as the IWindowEvents service when built; only one instance may exist while
    /// registered, since the registry rejects duplicate keys.
    /// </summary>
    class WindowEventsBroker : IWindowEvents, IEventBroker
    {
        public WindowEventsBroker()
        {
            ServiceLocator.Instance.RegisterService<IWindowEvents>(this);

        }

        public void Destroy()
        {
            // Removes the IWindowEvents entry regardless of which instance registered it.
            ServiceLocator.Instance.UnregisterService<IWindowEvents>();
        }

        /// <summary>
        /// fired when the dashboard window is closing
        /// </summary>
        public event EventHandler WindowClosing;

        /// <summary>
        /// notify the dashboard window is closing
        /// </summary>
        public void ClosingWindow()
        {
            // Each notifier checks for subscribers first because raising a null event would throw.
            if (WindowClosing != null)
            {
                WindowClosing(this, new EventArgs());
            }
        }

        /// <summary>
        /// fired when the dashboard window has been requested to open its help window/page
        /// </summary>
        public event EventHandler HelpRequest;

        /// <summary>
        /// notify the dashboard window has been requested to open its help window/page
        /// </summary>
        public void RequestingHelp()
        {
            if (HelpRequest != null)
            {
                HelpRequest(this, new EventArgs());
            }
        }

        /// <summary>
        /// fired when the dashboard window has been requested to refresh the aspect page
        /// </summary>
        public event EventHandler AspectPageRefreshRequest;

        /// <summary>
        /// notify the dashboard window has been requested to refresh the aspect page
        /// </summary>
        public void RequestingAspectPageRefresh()
        {
            // DBPageViewModel.RefreshAspectPage reaches this through the service registry; without
            // subscribers the request is silently dropped.
            if (AspectPageRefreshRequest != null)
            {
                AspectPageRefreshRequest(this, new EventArgs());
            }
        }

    }
}
