/*
 * Code-behind for a WPF user control that keeps its minimum height in step with its two inner
 * video panels and scrolls to a section when the bound tree-page anchor changes. The constructor
 * wires the panel size and load events and binds the anchor dependency property to Anchor_Selected
 * on the DataContext. Any non-null anchor value reaches BringAnchorSectionInFocus through the
 * property-changed callback. That method first tries the fixed video-playback section. Otherwise
 * it searches the generated containers of the VideoFeatures items with FindVisualChild for a
 * visible anchor whose Tag equals the anchor title, then climbs to the enclosing
 * ScrollContentPresenter to size the bring-into-view rectangle.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using VELVIVEX.CLI.Component.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    /// <summary>
    /// Interaction logic for DB_VideoGlobalSettingsView.xaml
    /// </summary>
    public partial class DB_VideoGlobalSettingsView : UserControl
    {
        #region Fields declaration for Dependency Properties

        /// <summary>
        /// Registered under the name iDBTreePageAnchor with a null default;
        /// OnIDBTreePageAnchorChangedStatic runs whenever the effective value changes, including
        /// changes that arrive through the binding set in the constructor.
        /// </summary>
        public static readonly DependencyProperty IDBTreePageAnchorProperty =
            DependencyProperty.Register("iDBTreePageAnchor", typeof(IDBTreePageAnchor), typeof(DB_VideoGlobalSettingsView), new PropertyMetadata(null, OnIDBTreePageAnchorChangedStatic));

        #endregion

        public DB_VideoGlobalSettingsView()
        {
            InitializeComponent();

            // Register event handler to resize the control on demand
            VideoContentPanel.SizeChanged += new SizeChangedEventHandler(VideoPanel_SizeChanged);
            // Loaded supplies the first height once the content panel has been laid out; later
            // changes arrive through SizeChanged.
            VideoContentPanel.Loaded += new RoutedEventHandler(VideoContentPanel_Loaded);
            // Both panels share one size handler, which tells them apart by Name.
            VideoGridPanel.SizeChanged += new SizeChangedEventHandler(VideoPanel_SizeChanged);
            // Binds to a property named Anchor_Selected on the DataContext; the page view model in
            // this document exposes one and raises change notification for it, so setting it there
            // drives the scrolling here.
            SetBinding(IDBTreePageAnchorProperty, new System.Windows.Data.Binding("Anchor_Selected"));
        }

        /// <summary>
        /// Event hadler for size changed event of video panel control
        /// To resize the control on demand
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event handler</param>
        private void VideoPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Only a sender that is a Control named like one of the two panels copies its
            // ActualHeight into MinHeight; the measure below runs for every sender.
            if (sender is System.Windows.Controls.Control)
            {
                if ((sender as System.Windows.Controls.Control).Name == VideoContentPanel.Name
                     || (sender as System.Windows.Controls.Control).Name == VideoGridPanel.Name)
                {
                    MinHeight = (sender as Control).ActualHeight;
                }
            }

            // Measuring with a zero-size constraint still gives a desired height of at least
            // MinHeight, so the new minimum shows in DesiredSize at once.
            Measure(new Size());
        }

        private void VideoContentPanel_Loaded(object sender, RoutedEventArgs e)
        {
            MinHeight = VideoContentPanel.ActualHeight;
            Measure(new Size());
        }

        private void BringAnchorSectionInFocus()
        {
            ContentControl AnchorControl = null;
            DependencyObject NodeParent = null;

            // The fixed video-playback section is checked first: if the anchor title equals its
            // header text and the header is visible, it is focused and the item search below is
            // skipped.
            if ((iDBTreePageAnchor.Title == tbVideoPlayback.Text.ToString()) && (tbVideoPlayback.Visibility == Visibility.Visible))
            {
                NodeParent = VisualTreeHelper.GetParent(AnchorVideoPlayback);

                // Climbs the visual tree until the ScrollContentPresenter hosting the page is
                // reached; its actual size is the visible viewport.
                while (!(NodeParent is ScrollContentPresenter))
                {
                    NodeParent = VisualTreeHelper.GetParent(NodeParent);
                }

                Size PlaybackViewPortSize = new Size();

                PlaybackViewPortSize.Height = ((NodeParent as ScrollContentPresenter).ActualHeight);
                PlaybackViewPortSize.Width = ((NodeParent as ScrollContentPresenter).ActualWidth);

                AnchorVideoPlayback.Focus();
                // The rectangle starts at the anchor's own origin and has the viewport's size, so
                // the scroll viewer is asked to show one full viewport beginning at the anchor.
                AnchorVideoPlayback.BringIntoView(new System.Windows.Rect(PlaybackViewPortSize));
                return;
            }

            for (int nodeIndex = 0; nodeIndex < VideoFeatures.Items.Count; nodeIndex++)
            {
                // ContainerFromItem returns null for items whose container has not been generated
                // yet, for example when virtualized; such items are skipped.
                NodeParent = VideoFeatures.ItemContainerGenerator.ContainerFromItem(VideoFeatures.Items[nodeIndex]);
                if (NodeParent == null)
                {
                    continue;
                }
                AnchorControl = FindVisualChild<ContentControl>(NodeParent);

                // A match needs an anchor element with a non-null Tag whose text equals the anchor
                // title and which is visible; the loop stops at the first such item.
                if ((AnchorControl != null) &&
                    (AnchorControl.Tag != null) &&
                    (iDBTreePageAnchor.Title == AnchorControl.Tag.ToString()) &&
                    (AnchorControl.Visibility == Visibility.Visible))
                {
                    break;
                }
            }

            if (AnchorControl != null)
            {
                NodeParent = AnchorControl;

                while (!(NodeParent is ScrollContentPresenter))
                {
                    NodeParent = VisualTreeHelper.GetParent(NodeParent);
                }

                Size ViewPortSize = new Size();

                ViewPortSize.Height = ((NodeParent as ScrollContentPresenter).ActualHeight);
                ViewPortSize.Width = ((NodeParent as ScrollContentPresenter).ActualWidth);

                AnchorControl.Focus();
                AnchorControl.BringIntoView(new System.Windows.Rect(ViewPortSize));
            }
        }

        /// <summary>
        /// Depth-first search returning the first descendant of type ChildItem named
        /// AnchorSectionElement, or null when none is found. A ChildItem with another name is
        /// passed over without searching inside it; only children of other types are descended
        /// into.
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
        /// CLR wrapper over the dependency property; bindings write through SetValue directly, so
        /// the reaction to changes lives in the static callback and not in this setter.
        /// </summary>
        public IDBTreePageAnchor iDBTreePageAnchor
        {
            get { return (IDBTreePageAnchor)GetValue(IDBTreePageAnchorProperty); }
            set { SetValue(IDBTreePageAnchorProperty, value); }
        }

        private static void OnIDBTreePageAnchorChangedStatic(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DB_VideoGlobalSettingsView ViewPage = d as DB_VideoGlobalSettingsView;

            // A null new value, such as a cleared selection, leaves the scroll position and focus
            // alone.
            if ((null != ViewPage) &&
                (e.NewValue != null))
            {
                ViewPage.BringAnchorSectionInFocus();
            }
        }
    }
}
