using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms.Integration;
using System.Windows.Threading;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Component.Dashboard
{
    /// <summary>
    /// The Dashboard's window: the search and the Preferences menu on top, the search results and the
    /// navigation in the left column, the page with Apply, Discard and Help in the middle, and a section of
    /// menu entries for each section of the tree in the right column. Its model is the
    /// DBDashboardDialogController's.
    /// </summary>
    public partial class DashboardView : Window
    {
        private readonly DBDashboardDialogController Controller_;
        private DispatcherFrame Frame_;

        internal DashboardView(DBDashboardDialogController controller)
        {
            Controller_ = controller;
            controller.SetAspectArea(new DBAspectAreaViewModel("DBAspectAreaViewModel"));
            MenuBuilder.BuildPreferencesMenu(controller.Preferences);
            MenuBuilder.BuildProfilesAndHotkeysMenus(controller.Preferences, controller.ViewModel);
            InitializeComponent();
            DataContext = controller.ViewModel;
        }

        /// <summary>
        /// Once the tree is built: the sections of the right column, and the pages' resources, where the
        /// views of their models are found.
        /// </summary>
        internal void ShowTree()
        {
            Controller_.BuildSections();
            foreach (IDBTreePage page in ((DBTreeNodeRoot)Controller_.Tree).Pages)
            {
                DBAspectViewModelController pageController = page.IDBAspectViewModelController as DBAspectViewModelController;
                if (null != pageController)
                {
                    Resources.MergedDictionaries.Add(pageController.AspectDictionary());
                }
            }
        }

        /// <summary>
        /// Shows the window and waits until it is closed.
        /// </summary>
        internal void RunUntilClosed()
        {
            Frame_ = new DispatcherFrame();
            Show();
            Dispatcher.PushFrame(Frame_);
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            Frame_.Continue = false;
        }

        internal void ForceShow()
        {
            if (WindowState.Minimized == WindowState)
            {
                WindowState = WindowState.Normal;
            }
            Show();
            Activate();
        }

        internal void ForceHide()
        {
            Hide();
        }

        internal void ForceExit()
        {
            Close();
        }

        /// <summary>
        /// Screen pixels per device-independent point of the dashboard's window.
        /// </summary>
        internal static double DeviceScale()
        {
            PresentationSource source = null == DBUI.WPFWindow ? null : PresentationSource.FromVisual(DBUI.WPFWindow);
            return null == source ? 1.0 : source.CompositionTarget.TransformToDevice.M22;
        }

        /// <summary>
        /// The pages and the window's listeners hear that the dashboard closes.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            foreach (IDBTreePage page in ((DBTreeNodeRoot)Controller_.Tree).Pages)
            {
                page.IDBAspectViewModelController.DashboardClosing();
            }
            ServiceLocator.Instance.GetService<IWindowEvents>().ClosingWindow();
        }

        /// <summary>
        /// A bread crumb, section or leaf of the navigation moves the dashboard there, the way a menu
        /// entry does.
        /// </summary>
        private void Location_Click(object sender, RoutedEventArgs e)
        {
            DBStandardNavigationViewModel node = ((FrameworkElement)sender).DataContext as DBStandardNavigationViewModel;
            if (null != node)
            {
                ServiceLocator.Instance.GetService<IMenuItemEvent>().MenuItemClick(new DBMenuItem { Header = node.Title, Tag = node.Location });
            }
        }

        /// <summary>
        /// A Windows Forms page (DBControlPageViewModel) is drawn in the panel of its aspect.
        /// </summary>
        private void PanelHost_Loaded(object sender, RoutedEventArgs e)
        {
            WindowsFormsHost host = (WindowsFormsHost)sender;
            DBControlPageViewModel page = host.DataContext as DBControlPageViewModel;
            if (null != page && host.Child != page.Panel)
            {
                host.Child = page.Panel;
            }
        }
    }
}
