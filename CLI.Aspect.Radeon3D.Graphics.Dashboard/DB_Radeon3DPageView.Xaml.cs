/*
 * Code-behind for the 3D settings page, which ties MinHeight to ContentPanel in the same way as
 * the app profile page and manages the CrossFire profiles list. When that list's data context
 * becomes a Radeon3DCrossFireViewModel with OpenGL visible, a sortable "Area" column is added to
 * its grid view. Once the list has loaded, its inner ScrollViewer is found by a visual-tree search
 * and cached. Later selection changes then scroll to the selected row when the view model asks for
 * it. List views passed to ListView_Loaded are collected so that a selection in one clears the
 * others.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Local = VELVIVEX.Localization.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
  using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;

  /// <summary>
  /// Interaction logic for DB_Radeon3DPageView.xaml
  /// </summary>
  public partial class DB_Radeon3DPageView : UserControl
  {
    /// <summary>
    /// Stays null until CrossFireProfilesListView_Loaded finds a ScrollViewer, and the selection
    /// handler does nothing while it is null.
    /// </summary>
    ScrollViewer cfProfilesListViewScrollViewer;
    /// <summary>
    /// Filled by ListView_Loaded and read by ListView_SelectionChanged to clear selection in every
    /// list except the one just selected.
    /// </summary>
    private List<ListView> listViewControls = new List<ListView>();
    public DB_Radeon3DPageView()
    {
      InitializeComponent();

      GridPanel.SizeChanged += new SizeChangedEventHandler(ContentPanel_Loaded);
      ContentPanel.Loaded += new RoutedEventHandler(ContentPanel_Loaded);
      ContentPanel.SizeChanged += new SizeChangedEventHandler(ContentPanel_SizeChanged);
      this.CrossFireProfilesListView.Loaded += new RoutedEventHandler(CrossFireProfilesListView_Loaded);
      this.CrossFireProfilesListView.SelectionChanged += new SelectionChangedEventHandler(CrossFireProfilesListView_SelectionChanged);
      this.CrossFireProfilesListView.DataContextChanged += new DependencyPropertyChangedEventHandler(CrossFireProfilesListView_DataContextChanged);
    }

    private void CrossFireProfilesListView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      Radeon3DCrossFireViewModel viewModel = this.CrossFireProfilesListView.DataContext as Radeon3DCrossFireViewModel;
      if (null != viewModel)
      {
        if (Visibility.Visible == viewModel.OpenGLVisibility)
        {
          GridView gridView = this.CrossFireProfilesListView.View as GridView;

          // Requiring exactly two columns means the column is added only once. After that the view
          // has three, so later data context changes skip it.
          if (null != gridView && 2 == gridView.Columns.Count)
          {
            GridViewColumn columnClone = new GridViewColumn();
            columnClone.Header = Local.Radeon3D.PredefinedTableHeader3;
            columnClone.Width = 110;
            columnClone.HeaderTemplate = this.FindResource("GridViewHeaderTemplate") as DataTemplate;
            columnClone.CellTemplate = this.FindResource("CrossFireAreaCellTemplate") as DataTemplate;

            // Lets GridViewSort sort the new column by the items' "Area" property.
            Foundation.Client.Controls.GridViewSort.SetPropertyName(columnClone, "Area");

            gridView.Columns.Add(columnClone);
          }
        }
      }
    }

    void CrossFireProfilesListView_Loaded(object sender, RoutedEventArgs e)
    {
      // The search runs on Loaded because the template's visual tree exists by then, and it may
      // still return null.
      cfProfilesListViewScrollViewer = GetScrollViewer(this.CrossFireProfilesListView) as ScrollViewer;
    }

    void CrossFireProfilesListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (null != cfProfilesListViewScrollViewer)
      {
        Radeon3DCrossFireViewModel viewModel = this.CrossFireProfilesListView.DataContext as Radeon3DCrossFireViewModel;
        // ScrollSelectedIntoView works as a one-shot request. It is reset right after scrolling,
        // so later selections made by the user do not scroll.
        if (null != viewModel && viewModel.ScrollSelectedIntoView)
        {
          // The selected index is used directly as the vertical offset. This lines up with the
          // selected row when the scroll viewer scrolls by items, so index 5 puts row 5 at the
          // top.
          cfProfilesListViewScrollViewer.ScrollToVerticalOffset(this.CrossFireProfilesListView.SelectedIndex);
          viewModel.ScrollSelectedIntoView = false;
        }
      }
    }

    private void ContentPanel_SizeChanged(object sender, SizeChangedEventArgs e)
    {
      this.MinHeight = ContentPanel.ActualHeight;
      this.Measure(new Size(ContentPanel.ActualWidth, 0));
    }

    private void ContentPanel_Loaded(object sender, RoutedEventArgs e)
    {
      this.MinHeight = ContentPanel.ActualHeight;
      this.Measure(new Size(ContentPanel.ActualWidth, 0));
    }

    private void ListView_Loaded(object sender, RoutedEventArgs e)
    {
      ListView list = sender as ListView;
      if (null != list)
      {
        listViewControls.Add(sender as ListView);
      }
    }

    private void ListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // Only selections count. Clearing the other lists raises SelectionChanged on them with no
      // added items, so this guard stops the handlers from cascading.
      if (0 < e.AddedItems.Count)
      {
        ListView newlist = sender as ListView;
        if (null != newlist)
        {
          foreach (ListView list in listViewControls)
          {
            if (list != newlist)
            {
              list.SelectedItem = null;
            }
          }
        }
      }
    }

    /// <summary>
    /// Method to get the child ScrollViewer
    /// </summary>
    static DependencyObject GetScrollViewer(DependencyObject o)
    {
      // Return the DependencyObject if it iScrollViewer
      if (o is ScrollViewer)
      { return o; }

      // The search is depth-first and pre-order, and returns the first ScrollViewer found, or null
      // if the subtree has none.
      for (int i = 0; i < VisualTreeHelper.GetChildrenCount(o); i++)
      {
        var child = VisualTreeHelper.GetChild(o, i);

        var result = GetScrollViewer(child);
        if (result != null)
          return result;
      }
      return null;
    }
  }


  /// <summary>
  /// Converts Radeon3DViewModel.SelectedViewModel to enablement for buttons
  /// </summary>
  [ValueConversion(typeof(System.Object), typeof(System.Boolean))]
  public class ButtonIsEnabledConverter : IValueConverter
  {
    public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
    {
      // A null value disables the button and any non-null value enables it.
      return null != value;
    }
    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      throw new NotSupportedException();
    }
  } // ButtonIsEnabledConverter
}
