/*
 * Code-behind for a WPF user control that follows its video panels' heights and scrolls to the
 * section matching the bound tree-page anchor. Each panel has its own handler that copies that
 * panel's height into MinHeight. The anchor dependency property is bound to Anchor_Selected on the
 * DataContext, and a non-null change calls BringAnchorSectionInFocus. That method walks every
 * VideoFeatures item container, looks for an AnchorSectionElement with FindVisualChild, and
 * focuses and scrolls to each visible one whose Tag equals the anchor title.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using VELVIVEX.CLI.Component.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    /// <summary>
    /// Interaction logic for DB_VideoMMRSettingsView.xaml
    /// </summary>
    public partial class DB_VideoMMRSettingsView : UserControl
    {
        #region Fields declaration for Dependency Properties

        /// <summary>
        /// Same registration as in the global settings view: name iDBTreePageAnchor, null default,
        /// and a callback that scrolls to the matching section.
        /// </summary>
        public static readonly DependencyProperty IDBTreePageAnchorProperty =
            DependencyProperty.Register("iDBTreePageAnchor", typeof(IDBTreePageAnchor), typeof(DB_VideoMMRSettingsView), new PropertyMetadata(null, OnIDBTreePageAnchorChangedStatic));

        #endregion

        public DB_VideoMMRSettingsView()
        {
            InitializeComponent();

            // Register event handler to resize the control on demand
            VideoContentPanel.SizeChanged += new SizeChangedEventHandler(VideoContentPanel_SizeChanged);
            VideoContentPanel.Loaded += new RoutedEventHandler(VideoContentPanel_Loaded);
            // Unlike the global view, each panel has its own handler, and each copies its own
            // panel's ActualHeight into MinHeight without checking the sender.
            VideoGridPanel.SizeChanged += new SizeChangedEventHandler(VideoGridPanel_SizeChanged);
            SetBinding(IDBTreePageAnchorProperty, new System.Windows.Data.Binding("Anchor_Selected"));
        }

        /// <summary>
        /// Event hadler for size changed event of video panel control
        /// To resize the control on demand
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event handler</param>
        private void VideoGridPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Whichever panel changed size last sets MinHeight, so the two size handlers overwrite
            // each other's value.
            MinHeight = VideoGridPanel.ActualHeight;

            // A zero-size measure keeps DesiredSize at or above the new MinHeight.
            Measure(new Size());
        }

        private void VideoContentPanel_Loaded(object sender, RoutedEventArgs e)
        {
            MinHeight = VideoContentPanel.ActualHeight;
            Measure(new Size());
        }

        private void VideoContentPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            MinHeight = VideoContentPanel.ActualHeight;
            Measure(new Size());
        }

        private void BringAnchorSectionInFocus()
        {
            // Every item is examined, and every match is focused and scrolled to in turn; with
            // more than one matching item, the last one handled keeps the focus.
            for (int nodeIndex = 0; nodeIndex < VideoFeatures.Items.Count; nodeIndex++)
            {
                DependencyObject NodeParent = VideoFeatures.ItemContainerGenerator.ContainerFromItem(VideoFeatures.Items[nodeIndex]);
                // FindVisualChild searches the item's container for a ContentControl named
                // AnchorSectionElement.
                ContentControl AnchorControl = FindVisualChild<ContentControl>(NodeParent);

                if ((AnchorControl != null) &&
                    (AnchorControl.Tag != null) &&
                        (iDBTreePageAnchor.Title == AnchorControl.Tag.ToString()) &&
                        (AnchorControl.Visibility == Visibility.Visible))
                {
                    NodeParent = AnchorControl;

                    // Climbs to the ScrollContentPresenter whose actual size defines the viewport
                    // rectangle used below.
                    while (!(NodeParent is ScrollContentPresenter))
                    {
                        NodeParent = VisualTreeHelper.GetParent(NodeParent);
                    }

                    Size ViewPortSize = new Size();

                    ViewPortSize.Height = ((NodeParent as ScrollContentPresenter).ActualHeight);
                    ViewPortSize.Width = ((NodeParent as ScrollContentPresenter).ActualWidth);

                    AnchorControl.Focus();
                    // A viewport-sized rectangle at the anchor's origin asks the scroll viewer to
                    // show a full viewport starting at the anchor.
                    AnchorControl.BringIntoView(new System.Windows.Rect(ViewPortSize));
                }
            }
        }

        /// <summary>
        /// Same depth-first search as in the global view: the first ContentControl-typed descendant
        /// named AnchorSectionElement is returned, and a ChildItem with another name is not
        /// searched inside.
        /// </summary>
        private ChildItem FindVisualChild<ChildItem>(DependencyObject obj)
            where ChildItem : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(obj, i);

                if (child != null && child is ChildItem)
                {
                    if ((child as ContentControl).Name == "AnchorSectionElement")
                    {
                        return (ChildItem)child;
                    }
                }
                else
                {
                    ChildItem childOfChild = FindVisualChild<ChildItem>(child);

                    if (childOfChild != null)
                    {
                        return childOfChild;
                    }
                }
            }

            return null;
        }


        /// <summary>
        /// CLR wrapper only; bindings bypass it, so changes are handled in the static callback.
        /// </summary>
        public IDBTreePageAnchor iDBTreePageAnchor
        {
            get { return (IDBTreePageAnchor)GetValue(IDBTreePageAnchorProperty); }
            set { SetValue(IDBTreePageAnchorProperty, value); }
        }

        private static void OnIDBTreePageAnchorChangedStatic(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DB_VideoMMRSettingsView ViewPage = d as DB_VideoMMRSettingsView;

            // Only a non-null new anchor triggers scrolling.
            if ((null != ViewPage) &&
                (e.NewValue != null))
            {
                ViewPage.BringAnchorSectionInFocus();
            }
        }
    }
}
