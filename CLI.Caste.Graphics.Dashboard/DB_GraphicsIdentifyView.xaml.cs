/*
 * WPF window code-behind whose constructor only loads the layout declared in its XAML.
 */
using System.Windows;
using VELVIVEX.CLI.Foundation.Client.Controls;


namespace VELVIVEX.CLI.Caste.Graphics.Dashboard
{
  public partial class DB_GraphicsIdentifyView : Window
  {
    public DB_GraphicsIdentifyView()
    {
      InitializeComponent();
    }
  }
}
