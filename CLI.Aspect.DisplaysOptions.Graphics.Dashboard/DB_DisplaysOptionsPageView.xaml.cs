/*
 * Code-behind for the display options page that keeps the view's minimum height equal to its main
 * panel's rendered height, refreshing it when the panel loads and each time the panel changes
 * size.
 */
using System.Windows;
namespace VELVIVEX.CLI.Aspect.DisplaysOptions.Graphics.Dashboard
{
	/// <summary>
	/// Interaction logic for DB_DisplaysOptionsPageView.xaml
	/// </summary>
	public partial class DB_DisplaysOptionsPageView
	{
		public DB_DisplaysOptionsPageView()
		{
			InitializeComponent();
			MainPanel.Loaded += MainPanel_Loaded;
			MainPanel.SizeChanged += MainPanel_SizeChanged;
		}

		private void MainPanel_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			MinHeight = MainPanel.ActualHeight;
			Measure(new Size());
		}

		private void MainPanel_Loaded(object sender, RoutedEventArgs e)
		{
			MinHeight = MainPanel.ActualHeight;
			Measure(new Size());
		}
	}

}
