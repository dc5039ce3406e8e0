using System;
using System.Windows;
using System.Windows.Input;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Aspect.Grid.HydraVision.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

// This Class is the controller between the View of the Page and the ViewModel of the Page

namespace VELVIVEX.CLI.Aspect.Grid.HydraVision.Dashboard
    {
    /// <summary>
    /// Page controller for the grid settings page. It copies the aspect's feature values into the
    /// ViewModel, writes checkbox changes back to the aspect, and sends preview and edit requests
    /// to the running grid window by posted messages.
    /// </summary>
    internal sealed class DB_HydraGridPageViewModelController : DBPageViewModelController
        {
        internal readonly DB_HydraGridPageViewModel myPageViewModel; // the ViewModel

        /// <summary>
        /// Null until the base class has an aspect, or when the aspect is not an SHydraGrid. The
        /// command handlers below dereference it without checking, so they rely on an aspect being
        /// present before the page is used.
        /// </summary>
        private SHydraGrid SHydraGrid
            {
            get
                {
                if (SAspect != null)
                    {
                    return SAspect as SHydraGrid;
                    }

                return null;
                }
            }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="name">Name of the Page</param>
        internal DB_HydraGridPageViewModelController(string name) : base(new DB_HydraGridPageViewModel("DB_HydraGridPageViewModel"), name, null, DBPageViewModelController_Notification_Type.DBAspect_Changes)
            {
            // get a convenient references to the specific ViewModel - hew!
            myPageViewModel = ViewModel as DB_HydraGridPageViewModel;

            // command is called when the Restore Defaults button is pressed
            myPageViewModel.Default_Command = new RelayCommand(Default_Command_Execute);

            // command is called when the Enable Grid checkbox is clicked
            myPageViewModel.EnableGrid_Command = new RelayCommand(EnableGrid_Command_Execute);

            // command is called when the Edit Grid button is clicked
            myPageViewModel.EditGridButton_Command = new RelayCommand(EditGrid_Command_Execute);

            // command is called when the Show Grid While Attaching checkbox is clicked
            myPageViewModel.ShowGridWhileAttaching_Command = new RelayCommand(ShowGridWhileAttaching_Command_Execute);

            // command is called when the Show Icon checkbox is clicked
            myPageViewModel.ShowIcon_Command = new RelayCommand(ShowIcon_Command_Execute);

            // command is called when the Show Grid button is clicked
            myPageViewModel.ShowGridButton_Command = new RelayCommand(ShowGridButton_Command_Execute);

            // command is called when the Show Grid button is mouse up
            myPageViewModel.ShowGridButtonMouseUp_Command = new RelayCommand(ShowGridButtonMouseUp_Command_Execute);

            // command is called when the Show Grid button is mouse down
            myPageViewModel.ShowGridButtonMouseDown_Command = new RelayCommand(ShowGridButtonMouseDown_Command_Execute);

            // command is called when the Show Grid button is key up
            myPageViewModel.ShowGridButtonKeyUp_Command = new RelayCommand(ShowGridButtonKeyUp_Command_Execute);

            // command is called when the Show Grid button is key down
            myPageViewModel.ShowGridButtonKeyDown_Command = new RelayCommand(ShowGridButtonKeyDown_Command_Execute);

            // command is called when the Show Grid image is mouse up
            myPageViewModel.ShowGridImageMouseUp_Command = new RelayCommand(ShowGridImageMouseUp_Command_Execute);

            // command is called when the Show Grid image is mouse down
            myPageViewModel.ShowGridImageMouseDown_Command = new RelayCommand(ShowGridImageMouseDown_Command_Execute);
            }

        /// <summary>
        /// Destroy this Controller and the ViewModel
        /// </summary>
        protected override sealed void DoDestroy()
            {
            // The ViewModel is destroyed before the base, so the base teardown still sees a live
            // ViewModel if it touches it.
            myPageViewModel.Destroy();
            base.DoDestroy();
            }

        /// <summary>
        /// Tell whether the Restore Defaults button should be enabled, if at all
        /// </summary>
        /// <returns>true</returns>
        protected override sealed bool ShowDefault()
            {
            return true;
            }

        /// <summary>
        /// Puts each feature's Requested value back to its Default and hands the whole aspect to
        /// IAspect.Put. Default_Command_Execute then also calls base.Put, so one restore sends the
        /// aspect twice.
        /// </summary>
        public void SetDefaults()
            {
            SHydraGrid.ShowGridFeature.Control.Requested = SHydraGrid.ShowGridFeature.Control.Default;
            SHydraGrid.ShowIconFeature.Control.Requested = SHydraGrid.ShowIconFeature.Control.Default;
            SHydraGrid.EnableGridFeature.Control.Requested = SHydraGrid.EnableGridFeature.Control.Default;
            SHydraGrid.IAspect.Put(SHydraGrid);
            }

        /// <summary>
        /// A feature counts only when it is visible and not NotAccessible. Hidden or locked
        /// features never keep the page from being at default. With no aspect the answer is true.
        /// Each call also updates the Restore Defaults button, which stays enabled only while
        /// something differs.
        /// </summary>
        protected override sealed bool AtDefault()
            {
            bool atDefault = true;

            if (SHydraGrid != null)
                {
                if (SHydraGrid.ShowGridFeature.VisibleToPRIRETIA && (SHydraGrid.ShowGridFeature.Usability.Accessible != Privilege.Nobody))
                    {
                    atDefault = SHydraGrid.ShowGridFeature.Control.AtDefault();
                    }

                // The check stops at the first feature found away from its default, because
                // atDefault is tested before each later check.
                if (atDefault && SHydraGrid.ShowIconFeature.VisibleToPRIRETIA && (SHydraGrid.ShowIconFeature.Usability.Accessible != Privilege.Nobody))
                    {
                    atDefault = SHydraGrid.ShowIconFeature.Control.AtDefault();
                    }

                if (atDefault && SHydraGrid.EnableGridFeature.VisibleToPRIRETIA && (SHydraGrid.EnableGridFeature.Usability.Accessible != Privilege.Nobody))
                    {
                    atDefault = SHydraGrid.EnableGridFeature.Control.AtDefault();
                    }
                }

            if (myPageViewModel != null)
                {
                myPageViewModel.Default_Button_IsEnabled = !atDefault;
                }

            return atDefault;
            }

        /// <summary>
        /// Command to execute when the Restore Defaults button is pressed
        /// </summary>
        /// <param name="param">not used</param>
        public void Default_Command_Execute(object param)
            {
            bool changes = false;

            // AtDefault is called here for its side effect on the button too. Defaults are written
            // only when something differs, so a press on an already-default page sends nothing.
            if ((SHydraGrid != null) && (!AtDefault()))
                {
                SetDefaults();
                changes = true;
                }

            if (changes)
                {
                base.Put(SHydraGrid);
                }
            }

        /// <summary>
        /// When DB_HydraGridPageViewModelController receives a OnAspectValueChanges event, respond here
        /// Make sure the page is up to date with the feature values of the Aspect
        /// </summary>
        /// <param name="newSCCAA">new Aspect value</param>
        protected override sealed void DoAspectValueChanges(SCCAA newSCCAA)
            {
            // The cast only filters out non-SHydraGrid values. The checkbox values are read from
            // the SHydraGrid property, not from newSCCAA.
            SHydraGrid sHydraGrid = newSCCAA as SHydraGrid;

            if (sHydraGrid != null)
                {
                myPageViewModel.EnableGrid_IsChecked = SHydraGrid.EnableGridFeature.Control.Requested;
                myPageViewModel.ShowIcon_IsChecked = SHydraGrid.ShowIconFeature.Control.Requested;
                myPageViewModel.ShowGridWhileAttaching_IsChecked = SHydraGrid.ShowGridFeature.Control.Requested;

                // The grid window is found by its exact window title. If no such window exists,
                // every grid control below is disabled and the preview images are hidden.
                IntPtr hWindow = User32APIs.FindWindow(null, "GRID_TITLE_{EF25BC85-FF67-4416-8ADF-E70FB1B75D31}");
                // The grid counts as running only when its window exists and Enable Grid is
                // checked, so unchecking it disables the other controls even while the window is
                // open.
                bool GridIsRunning = hWindow != IntPtr.Zero && myPageViewModel.EnableGrid_IsChecked;

                // The picture follows the checkbox alone. The setter raises EnableGridImage_Source
                // so the template swaps between the enabled and disabled art.
                myPageViewModel.IsEnabledGridImage = myPageViewModel.EnableGrid_IsChecked;

                myPageViewModel.ShowGridImage_Visibility = GridIsRunning && myPageViewModel.EnableGrid_IsChecked ? Visibility.Visible : Visibility.Hidden;
                myPageViewModel.ShowIconImage_Visibility = GridIsRunning && myPageViewModel.EnableGrid_IsChecked ? Visibility.Visible : Visibility.Hidden;

                myPageViewModel.ShowGridButton_IsEnabled = GridIsRunning;
                myPageViewModel.EditGridButton_IsEnabled = GridIsRunning;
                myPageViewModel.ShowGridWhileAttaching_IsEnabled = GridIsRunning;
                myPageViewModel.ShowIcon_IsEnabled = GridIsRunning;
                }
            }

        /// <summary>
        /// Command to execute when the Enable Grid checkbox is clicked
        /// </summary>
        /// <param name="param">not used</param>
        private void EnableGrid_Command_Execute(object param)
            {
            // The binding has already updated IsChecked when the command runs, so the new checkbox
            // state is written to the aspect here.
            SHydraGrid.EnableGridFeature.Control.Requested = myPageViewModel.EnableGrid_IsChecked;
            base.Put(SHydraGrid);
            }

        /// <summary>
        /// Command to execute when the Edit Grid button is clicked
        /// </summary>
        /// <param name="param">not used</param>
        private void EditGrid_Command_Execute(object param)
            {
            IntPtr hWindow = User32APIs.FindWindow(null, "GRID_TITLE_{EF25BC85-FF67-4416-8ADF-E70FB1B75D31}");

            if (hWindow != IntPtr.Zero)
                {
                // Message 32856 is the private message the grid window takes. Here wParam 0 and
                // lParam 1 ask it to open editing.
                User32APIs.PostMessage(hWindow, 32856, (IntPtr)0, (IntPtr)1);
                }
            }

        /// <summary>
        /// Command to execute when the Show Grid button is clicked
        /// </summary>
        /// <param name="param">not used</param>
        private void ShowGridButton_Command_Execute(object param)
            {
            // A click sends show and then hide at once. Press-and-hold preview comes from the
            // mouse and key down/up commands instead.
            ShowGrid(true);
            ShowGrid(false);
            }

        private void ShowGridButtonMouseUp_Command_Execute(object param)
            {
            ShowGrid(false);
            }

        private void ShowGridButtonMouseDown_Command_Execute(object param)
            {
            ShowGrid(true);
            }

        private void ShowGridButtonKeyDown_Command_Execute(object param)
            {
            KeyEventArgs args = param as KeyEventArgs;

            // Enter and Return are the same Key value, so Enter and Space start the preview. This
            // throws if param is not KeyEventArgs.
            if (args.Key == Key.Enter | args.Key == Key.Return || args.Key == Key.Space)
                {
                ShowGrid(true);
                }
            }

        private void ShowGridButtonKeyUp_Command_Execute(object param)
            {
            KeyEventArgs args = param as KeyEventArgs;

            if (args.Key == Key.Enter | args.Key == Key.Return || args.Key == Key.Space)
                {
                ShowGrid(false);
                }
            }

        /// <summary>
        /// Command to execute when the Show Grid While Attaching checkbox is clicked
        /// </summary>
        /// <param name="param">not used</param>
        private void ShowGridWhileAttaching_Command_Execute(object param)
            {
            SHydraGrid.ShowGridFeature.Control.Requested = myPageViewModel.ShowGridWhileAttaching_IsChecked;
            base.Put(SHydraGrid);
            }

        private void ShowGridImageMouseUp_Command_Execute(object param)
            {
            IntPtr hWindow = User32APIs.FindWindow(null, "GRID_TITLE_{EF25BC85-FF67-4416-8ADF-E70FB1B75D31}");

            if (hWindow != IntPtr.Zero)
                {
                // The hide is sent before the colour message, the reverse of the order used on
                // mouse down.
                ShowGrid(false);
                User32APIs.PostMessage(hWindow, 32856, (IntPtr)16777215, (IntPtr)6);
                }
            }

        private void ShowGridImageMouseDown_Command_Execute(object param)
            {
            IntPtr hWindow = User32APIs.FindWindow(null, "GRID_TITLE_{EF25BC85-FF67-4416-8ADF-E70FB1B75D31}");

            if (hWindow != IntPtr.Zero)
                {
                // Mouse down on the image sends a lParam 6 message with one wParam value and then
                // shows the grid. Mouse up sends the same message with a different wParam.
                User32APIs.PostMessage(hWindow, 32856, (IntPtr)13688832, (IntPtr)6);
                ShowGrid(true);
                }
            }

        /// <summary>
        /// Command to execute when the Show Icon checkbox is clicked
        /// </summary>
        /// <param name="param">not used</param>
        private void ShowIcon_Command_Execute(object param)
            {
            SHydraGrid.ShowIconFeature.Control.Requested = myPageViewModel.ShowIcon_IsChecked;
            base.Put(SHydraGrid);
            }

        /// <summary>
        /// Sends lParam 3 with wParam 1 to show the grid or 0 to hide it. If no grid window is
        /// open, nothing is sent.
        /// </summary>
        private void ShowGrid(bool wParam)
            {
            IntPtr hWindow = User32APIs.FindWindow(null, "GRID_TITLE_{EF25BC85-FF67-4416-8ADF-E70FB1B75D31}");

            if (hWindow != IntPtr.Zero)
                {
                User32APIs.PostMessage(hWindow, 32856, wParam ? (IntPtr)1 : (IntPtr)0, (IntPtr)3);
                }
            }
        }
    }
