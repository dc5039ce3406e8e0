/*
 * Extends TreeView with a set of grid columns and a column-reorder flag. Both are registered as
 * dependency properties so that templates and bindings can use them. The static constructor
 * registers the properties and points the default style key at this type, so the theme style keyed
 * by TreeListView is applied.
 */
#region Using Directives

using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

#endregion

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard
{
    /// <summary>
    /// TreeListView
    /// </summary>
    public class TreeListView : TreeView
    {
        /// <summary>
        /// AllowsColumnReorderProperty
        /// </summary>
        public static readonly DependencyProperty AllowsColumnReorderProperty;
        
        /// <summary>
        /// ColumnsProperty
        /// </summary>
        public static readonly DependencyProperty ColumnsProperty;

        static TreeListView()
        {
            AllowsColumnReorderProperty =
                DependencyProperty.Register("AllowsColumnReorder", typeof(bool), typeof(TreeListView),
                    new UIPropertyMetadata(false));

            ColumnsProperty =
                DependencyProperty.Register("Columns", typeof(GridViewColumnCollection), typeof(TreeListView),
                    new UIPropertyMetadata(null));

            // Without this override, the control would keep using the plain TreeView style.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TreeListView),
                new FrameworkPropertyMetadata(typeof(TreeListView)));
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public TreeListView()
        {
            // The registered default for Columns is null, so each instance creates its own
            // collection here. A non-null metadata default would be a single collection shared by
            // every instance.
            Columns = new GridViewColumnCollection();
        }

        /// <summary>
        /// Columns
        /// </summary>
        public GridViewColumnCollection Columns
        {
            get { return (GridViewColumnCollection)GetValue(ColumnsProperty); }
            set { SetValue(ColumnsProperty, value); }
        }

        /// <summary>
        /// AllowsColumnReorder
        /// </summary>
        public bool AllowsColumnReorder
        {
            get { return (bool)GetValue(AllowsColumnReorderProperty); }
            set { SetValue(AllowsColumnReorderProperty, value); }
        }
    }
}
