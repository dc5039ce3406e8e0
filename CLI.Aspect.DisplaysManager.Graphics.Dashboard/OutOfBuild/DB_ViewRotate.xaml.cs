/*
 * A WPF user control with no behavior of its own beyond building the content declared in its
 * paired XAML markup when it is constructed.
 */
using VELVIVEX.CLI.Component.Client.Shared.Activity;
using VELVIVEX.CLI.Component.Client.Shared.Activity.Toolbar;
using VELVIVEX.CLI.Component.Client.Shared.UserControls;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Caste.Graphics.Shared.Operation;
using VELVIVEX.CLI.Caste.Graphics.Shared.Operation.DMCompletionNotification;
using VELVIVEX.CLI.Caste.Graphics.Shared.Unit.Topology;
using VELVIVEX.CLI.Caste.Graphics.Shared.Unit.Topology.Display;
using VELVIVEX.CLI.Caste.Graphics.Shared.Validation.Displays;
using VELVIVEX.CLI.Foundation.Client.Controls;
using VELVIVEX.Localization.Foundation.Private;
using VELVIVEX.LOG.Foundation;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using DFrameworkOperations = VELVIVEX.CLI.Component.Dashboard.Shared.FrameworkOperations;
using DPrivFrameworkOperations = VELVIVEX.CLI.Component.Dashboard.Shared.Private.FrameworkOperations;
using DWindows = System.Windows;
using LWindow = VELVIVEX.CLI.Component.Client.Shared.Activity.Window;
using S = System;
using SG = System.Collections.Generic;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
	public partial class DB_ViewRotate : UserControl
	{
		#region CTOR
		/// <summary>
		/// The parameterless constructor lets XAML markup and the designer create the control.
		/// </summary>
		public DB_ViewRotate()
		{
			// The generated method loads the XAML and connects named elements and handlers, so any
			// code added to this constructor must come after this call.
			InitializeComponent();
		}
		#endregion
	}
}
