/*
 * Attached properties that give a ListView's GridView click-to-sort. Setting AutoSort on a
 * ListView hooks the bubbling GridViewColumnHeader.Click event at the list. Each click reads
 * PropertyName from the clicked header's column and replaces the sort of the default collection
 * view over ItemsSource. Columns without PropertyName do not sort.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace VELVIVEX.CLI.Foundation.Client.Controls
{
    /// <summary>
    /// Sorting a ListView's GridView by a click on a column header: the column names the property of the
    /// items it sorts by (PropertyName), and a list with AutoSort sorts by it, ascending first, the other
    /// way round on the next click.
    /// </summary>
    public static class GridViewSort
    {
        public static readonly DependencyProperty PropertyNameProperty =
            DependencyProperty.RegisterAttached("PropertyName", typeof(string), typeof(GridViewSort), new UIPropertyMetadata(null));

        public static readonly DependencyProperty AutoSortProperty =
            DependencyProperty.RegisterAttached("AutoSort", typeof(bool), typeof(GridViewSort), new UIPropertyMetadata(false, AutoSortChanged));

        public static string GetPropertyName(DependencyObject o) { return (string)o.GetValue(PropertyNameProperty); }
        public static void SetPropertyName(DependencyObject o, string value) { o.SetValue(PropertyNameProperty, value); }
        public static bool GetAutoSort(DependencyObject o) { return (bool)o.GetValue(AutoSortProperty); }
        public static void SetAutoSort(DependencyObject o, bool value) { o.SetValue(AutoSortProperty, value); }

        private static void AutoSortChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ListView list = o as ListView;
            if (list != null)
            {
                // Removing before adding keeps the handler from being attached twice when AutoSort
                // is set to true again. Setting it to false leaves the handler removed. Objects
                // that are not a ListView are ignored.
                list.RemoveHandler(GridViewColumnHeader.ClickEvent, new RoutedEventHandler(HeaderClick));
                if ((bool)e.NewValue)
                {
                    list.AddHandler(GridViewColumnHeader.ClickEvent, new RoutedEventHandler(HeaderClick));
                }
            }
        }

        private static void HeaderClick(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader header = e.OriginalSource as GridViewColumnHeader;
            // A click whose source is not a header with a column gives a null property, and the
            // click is then ignored.
            string property = header == null || header.Column == null ? null : GetPropertyName(header.Column);
            // This is the same default view the ListView displays for that ItemsSource, so
            // changing its sort reorders the visible rows.
            ICollectionView view = CollectionViewSource.GetDefaultView(((ListView)sender).ItemsSource);
            if (string.IsNullOrEmpty(property) || view == null)
            {
                return;
            }
            ListSortDirection direction = ListSortDirection.Ascending;
            // Only a primary sort that is already ascending on the same property flips to
            // descending; any other state starts at ascending. Example: clicks on the Name column
            // give Ascending, Descending, Ascending; a click on Size after Name Descending gives
            // Size Ascending.
            if (view.SortDescriptions.Count > 0 && view.SortDescriptions[0].PropertyName == property && view.SortDescriptions[0].Direction == ListSortDirection.Ascending)
            {
                direction = ListSortDirection.Descending;
            }
            // Clearing drops any secondary sort descriptions, so exactly one property sorts at a
            // time.
            view.SortDescriptions.Clear();
            view.SortDescriptions.Add(new SortDescription(property, direction));
        }
    }
}
