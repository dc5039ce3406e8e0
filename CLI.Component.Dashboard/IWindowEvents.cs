/*
 * Window broker contract; WindowEventsBroker's ClosingWindow and RequestingHelp raise
 * WindowClosing and HelpRequest.
 */
using System;

namespace VELVIVEX.CLI.Component.Dashboard
{
	internal interface IWindowEvents : IEventBroker
	{
		event EventHandler WindowClosing;

		void ClosingWindow();

		event EventHandler HelpRequest;

		void RequestingHelp();

	}
}
