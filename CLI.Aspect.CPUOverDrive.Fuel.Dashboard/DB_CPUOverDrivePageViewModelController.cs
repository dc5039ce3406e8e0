/*
 * Controller for the CPU overdrive page, which wires the page view model's Default and AutoClock
 * commands. It reports and resets the default state of three settings. On each aspect change it
 * may close open dialogs and then repopulates the page view model. The auto-clock flow shows a
 * warning box first, then a modal auto-clock dialog bound to its view model. If that dialog is
 * cancelled while a tune is running, an abort is sent and the dialog field is kept, so the next
 * click reuses the same view model. The three dialog fields are shared between btnAutoClock_Click
 * and DoAspectValueChanges.
 */
using System;

using VELVIVEX.CLI.Component.Client.Shared.Private;
using  VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Aspect.CPUOverDrive.Fuel.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.Localization.Foundation.Private.Fuel;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.CCCMessageBox;

namespace VELVIVEX.CLI.Aspect.CPUOverDrive.Fuel.Dashboard
{
    sealed class DB_CPUOverDrivePageViewModelController : DBPageViewModelController
    {
        internal readonly DB_CPUOverDrivePageViewModel DB_CPUOverDrivePageViewModel;
        /// <summary>
        /// Null when no aspect is attached or it is not an SCPUOverDrive.
        /// </summary>
        private SCPUOverDrive SCPUOverDrive
        {
            get
            {
                if (null != SAspect)
                {
                    return SAspect as SCPUOverDrive;
                }
                return null;
            }
        }
        CCCMessageBox warningDlg;
        DB_AutoClockDlg autoclockDlg;
        DB_AutoClockDlgViewModel autoclockDlgVM;

        internal DB_CPUOverDrivePageViewModelController(string name) : base(new DB_CPUOverDrivePageViewModel("DB_CPUOverDrivePageViewModel"), name, null, DBPageViewModelController_Notification_Type.DBAspect_Changes)
        {
            // The cast relies on the base class exposing, as ViewModel, the page view model passed
            // in the base call above.
            DB_CPUOverDrivePageViewModel = ViewModel as DB_CPUOverDrivePageViewModel;
            DB_CPUOverDrivePageViewModel.Default_Command = new RelayCommand(Default_Command_Execute);
            DB_CPUOverDrivePageViewModel.AutoClockCommand = new RelayCommand(btnAutoClock_Click);

        }
        protected sealed override void DoDestroy()
        {

            // The page view model is destroyed before the base teardown runs.
            DB_CPUOverDrivePageViewModel.Destroy();
            base.DoDestroy();
        }
        protected sealed override bool AtDefault()
        {
            // With no snapshot this reports "at default"; otherwise the first non-default item of
            // the three makes it false.
            bool bAtDefault = true;

            if (null != SCPUOverDrive)
            {
                if (!SCPUOverDrive.EnableCOD.AtDefault())
                    bAtDefault = false;
                else if (!SCPUOverDrive.EnableODWarning.AtDefault())
                    bAtDefault = false;
                else if (!SCPUOverDrive.OverdriveSettings.AtDefault())
                    bAtDefault = false;
            }
            return bAtDefault;

        }
        protected sealed override bool ShowDefault()
        {

            return true;

        }

        public void Default_Command_Execute(object param)
        {
            bool bChange = false;
            if (null != SCPUOverDrive)
            {
                // Only visible, non-default items are reset; for OverdriveSettings only
                // TargetClockIndex is set back, although AtDefault checks the whole group.
                if (SCPUOverDrive.EnableCOD.VisibleToPRIRETIA && !SCPUOverDrive.EnableCOD.AtDefault())
                {
                    SCPUOverDrive.EnableCOD.Control.Requested = SCPUOverDrive.EnableCOD.Control.Default;
                    bChange = true;
                }
                if (SCPUOverDrive.EnableODWarning.VisibleToPRIRETIA && !SCPUOverDrive.EnableODWarning.AtDefault())
                {
                    SCPUOverDrive.EnableODWarning.Control.Requested = SCPUOverDrive.EnableODWarning.Control.Default;
                    bChange = true;
                }
                if (SCPUOverDrive.OverdriveSettings.VisibleToPRIRETIA && !SCPUOverDrive.OverdriveSettings.AtDefault())
                {
                    SCPUOverDrive.OverdriveSettings.TargetClockIndex.Requested = SCPUOverDrive.OverdriveSettings.TargetClockIndex.Default;
                    bChange = true;
                }
            }
            // All resets go out together in one Put, and only when at least one item changed.
            if (bChange)
                Put(SCPUOverDrive);

        }

        protected sealed override void DoAspectValueChanges(SCCAA newSCCAA)
        {
            // Dialogs are closed only when the warning feature is off and no auto-tune request is
            // pending.
            if ( (null != SCPUOverDrive) &&
                 (!SCPUOverDrive.EnableODWarning.IsEnabled.Requested) &&               //Feature turned off 
                 (!SCPUOverDrive.AutoTuneRequest.Want.Requested) )                     //AutoTune not running
            {
                if (null != warningDlg)
                    warningDlg.Window.Close();
                if (null != autoclockDlg)
                {
                    // Closing a dialog that is being shown ends its ShowDialog call in
                    // btnAutoClock_Click with a null DialogResult, which takes the else branch
                    // there and clears the fields.
                    autoclockDlg.Close();
                    DB_CPUOverDrivePageViewModel.AutoClockDlgVM = null;
                }
            }
            // This runs on every change, even when no snapshot is attached.
            DB_CPUOverDrivePageViewModel.PopulateAspect(SCPUOverDrive);
            
        }

        private void btnAutoClock_Click(object param)
        {
            try
            {
                warningDlg = new CCCMessageBox(VELVIVEX.Localization.Foundation.Private.Fuel.CPUOverDrive.WarningMessage, VELVIVEX.Localization.Foundation.Private.Fuel.CPUOverDrive.WarningTitle,CCCMessageBox.IMAGEID.WARNING,
                    new[] { CCCMessageBox.IDOK, CCCMessageBox.IDCANCEL });
                warningDlg.MaxHeight = 300;
                warningDlg.MaxWidth = 500;
                // Only Cancel stops the flow; any other result goes on to the auto-clock dialog.
                if(CCCMessageBox.IDCANCEL == warningDlg.ShowDialog(null))
                    return;

                // The view model kept from an earlier abandoned run is reused; the window is
                // always rebuilt, since a closed window cannot be shown again.
                bool bKeptRun = (null != autoclockDlg);
                autoclockDlg = new DB_AutoClockDlg();
                autoclockDlg.Owner = DBUI.WPFWindow;
                if (!bKeptRun)
                {
                    // A new view model is made only when no dialog was kept, so a kept run resumes
                    // with its earlier progress and its bound values.
                    autoclockDlgVM = new DB_AutoClockDlgViewModel("DB_AutoClockDlgViewModel", SCPUOverDrive);
                }
                autoclockDlg.DataContext = autoclockDlgVM;
                // The page view model holds the same instance until the run ends or the dialog is
                // closed on an aspect change.
                DB_CPUOverDrivePageViewModel.AutoClockDlgVM = autoclockDlgVM;
                autoclockDlg.ShowDialog();
                // Example: Cancel after Start gives false, not null, with Abort enabled, so an
                // abort is sent and autoclockDlg stays set for reuse; Cancel before Start has
                // Abort disabled, so the else branch clears both references.
                if((!(autoclockDlg.DialogResult ?? false)) &&
                   (null != autoclockDlg.DialogResult) &&
                   autoclockDlg.btnAbort.IsEnabled) 
                {
                    // This uses the same order as the dialog view model's abort: set fields, Put,
                    // then AbortAutoTune.
                    SCPUOverDrive.AutoTuneRequest.Want.Requested = false;
                    SCPUOverDrive.AutoTuneAbort.Want.Requested = true;
                    SCPUOverDrive.IAspect.Put(SCPUOverDrive);  //Put 
                    (SCPUOverDrive.IAspect as VELVIVEX.CLI.Aspect.CPUOverDrive.Fuel.Shared.ICPUOverDrive).AbortAutoTune();
                }
                else
                {
                    autoclockDlg = null;
                    DB_CPUOverDrivePageViewModel.AutoClockDlgVM = null;
                }
           }
            
            catch (Exception ex)
            {
                LogMessages.ReportExceptionAndThrowException(ex, "DB_CPUOverDrivePageViewModel");
            }
        }

    }
}
