/*
 * Code-behind for a test view. When the view loads, it wires sample commands onto two surface
 * controls from the markup. Those commands show a surface's selection state, or a grid cell's
 * position, in a message box. The file also declares a handler delegate that receives the old and
 * new adapter selection.
 */
using System.Windows;
using System.Windows.Controls;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
	public delegate void SurfaceSelectionChangedBezelCorrectionHandler(CLI.Caste.Graphics.Shared.SGraphicsAdapter oldSelection, CLI.Caste.Graphics.Shared.SGraphicsAdapter newSelection);

	/// <summary>
	/// Interaction logic for DB_ViewTest.xaml
	/// </summary>
	public partial class DB_ViewTest : UserControl
	{
		public DB_ViewTest()
		{
			InitializeComponent();
		}

		private void DBDisplayPalette_DisplaySelectionChanged(object sender, RoutedEventArgs e)
		{
			var Palette = sender as DBDisplayPalette;

			foreach (var item in Palette.DisplayPaletteItems)
			{
				var check = item.DisplayIsSelected;
			}
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{

			// Set in Loaded, once the named controls from the markup exist. Each control is then
			// refreshed after its command is assigned.
			TestSurface.SurfaceIsSelectedCommand = new CLI.Component.Client.Shared.Private.RelayCommand(testcommand);
			TestSurface.Refresh();

			TestSurface1.GridIsSelectedCommand = new CLI.Component.Client.Shared.Private.RelayCommand(testcommand2);
			TestSurface1.Refresh();

		}

		void testcommand(object param)
		{
			MessageBox.Show((param as DBSurface).IsSelected.ToString());
		}

		void testcommand2(object param)
		{
			var surface = param as SLSGridCellViewModel;
			var gridPosition = surface.GridPosition;
			int x = gridPosition.X;
			// Shows the cell position as X and Y joined by a comma, for example "2,1".
			MessageBox.Show(x.ToString() + "," + surface.GridPosition.Y.ToString());
		}
	}
}
