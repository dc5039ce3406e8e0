/*
 * WPF control code-behind that, once loaded, asks its scrolling ancestors to bring its top-left
 * corner into view.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Threading;
using VELVIVEX.CLI.Foundation.Client;
using VELVIVEX.CLI.Aspect.A4.A4.Shared;
using VELVIVEX.CLI.Caste.A4.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;

namespace VELVIVEX.CLI.Component.StartNow
{
	/// <summary>
	/// Interaction logic for AS4PageView.xaml
	/// </summary>
	public partial class AS4PageView : UserControl
	{
		public AS4PageView()
		{
			InitializeComponent();
			Loaded += AS4PageView_Loaded;
	  }

		private void AS4PageView_Loaded(object sender, System.Windows.RoutedEventArgs e)
		{
			// The 10x10 rectangle sits at the control's origin, so only its top-left area is
			// requested, not the whole control.
			this.BringIntoView(new Rect(new Size(10, 10)));
		}
	}
}
