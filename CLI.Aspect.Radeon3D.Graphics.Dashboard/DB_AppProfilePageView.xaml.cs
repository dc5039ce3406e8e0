/*
 * Code-behind for an app profile page that selects the first app in its list once loaded and keeps
 * its own minimum height in step with the content panel. Resizing GridPanel, loading or resizing
 * ContentPanel, and resizing InnerGridPanel all call handlers that copy ContentPanel.ActualHeight
 * into MinHeight and then re-measure at the panel's width. The converter beside it enables buttons
 * whenever the bound value is non-null.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;


namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
  /// <summary>
  /// Interaction logic for DB_AppProfilePageView.xaml
  /// </summary>
  public partial class DB_AppProfilePageView : UserControl
  {
    public DB_AppProfilePageView()
    {
      InitializeComponent();

      this.Loaded += DB_AppProfilePageView_Loaded;
      // The Loaded handler works here because SizeChangedEventArgs derives from RoutedEventArgs,
      // and its body matches the SizeChanged handler.
      GridPanel.SizeChanged += new SizeChangedEventHandler(ContentPanel_Loaded);
      ContentPanel.Loaded += new RoutedEventHandler(ContentPanel_Loaded);
      ContentPanel.SizeChanged += new SizeChangedEventHandler(ContentPanel_SizeChanged);

      InnerGridPanel.SizeChanged += new SizeChangedEventHandler(ContentPanel_SizeChanged);
    }

    private void DB_AppProfilePageView_Loaded(object sender, RoutedEventArgs e)
    {
      // With an empty list, SelectedIndex is left unchanged.
      if (null != this.AppListbox.Items && this.AppListbox.Items.Count > 0)
      {
        this.AppListbox.SelectedIndex = 0;
      }
    }

    private void ContentPanel_SizeChanged(object sender, SizeChangedEventArgs e)
    {
      this.MinHeight = ContentPanel.ActualHeight;
      // MinHeight is set first so that this measure pass already uses the new minimum.
      this.Measure(new Size(ContentPanel.ActualWidth, 0));
    }

    private void ContentPanel_Loaded(object sender, RoutedEventArgs e)
    {
      this.MinHeight = ContentPanel.ActualHeight;
      this.Measure(new Size(ContentPanel.ActualWidth, 0));
    }
  }


  /// <summary>
  /// Converts Radeon3DViewModel.SelectedViewModel to enablement for buttons
  /// </summary>
  [ValueConversion(typeof(System.Object), typeof(System.Boolean))]
  public class ButtonEnabledConverter : IValueConverter
  {
    public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
    {
      // Any non-null value, such as a selected item, gives true and null gives false.
      return null != value;
    }
    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      // One-way only; two-way bindings through this converter will throw.
      throw new NotSupportedException();
    }
  } // ButtonEnabledConverter
}
