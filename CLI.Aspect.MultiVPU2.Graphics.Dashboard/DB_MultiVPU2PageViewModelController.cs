/*
 * Runs a dashboard page that shows and edits the multi-VPU settings held in an SMultiVPU2 aspect,
 * with RelayCommands on DB_MultiVPU2PageViewModel bound to handlers in this controller. DoShow
 * takes the aspect, caste and IMultiVPU2Aspect from the page being shown and may ask the aspect to
 * refresh. DoAspectValueChanges stores each new SMultiVPU2 in S_ and, while the page is showing,
 * calls Populate. Populate copies S_ into the view model, rebuilds the slave combo box, sets
 * enablement through UpdateUI and may raise a dismissable peer-to-peer warning. User actions write
 * requested values back into S_ and submit them with IAspect.Put, and the Populating_ flag makes
 * most handlers ignore commands raised while Populate is writing to the view model.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using RELEASE = VELVIVEX.Localization.Foundation.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.MultiVPU2.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.CCCMessageBox;

namespace VELVIVEX.CLI.Aspect.MultiVPU2.Graphics.Dashboard
{
    using LOG = VELVIVEX.LOG.Foundation;

    /// <summary>
    /// The base is constructed with DBAspect_Changes notifications, which deliver the
    /// DoAspectValueChanges calls below. The fields hold the state of the currently shown page from
    /// DoShow until DoHide.
    /// </summary>
    internal sealed class DB_MultiVPU2PageViewModelController : DBPageViewModelController
    {
        #region PRIVATE: Data Members...

        /// <summary>
        /// Set once in the constructor by casting the base class ViewModel, which is the
        /// DB_MultiVPU2PageViewModel instance passed to the base constructor.
        /// </summary>
        internal readonly DB_MultiVPU2PageViewModel DB_MultiVPU2PageViewModel_;

        /// <summary>
        /// Replaced by the page's aspect on every DoShow and cleared by Reset on hide.
        /// </summary>
        private IDBAspect IDBAspect_;
        /// <summary>
        /// True only inside Populate; the enable, disable, slave selection, local display and
        /// UpdateMultiVPU2Controls paths return early while it is set.
        /// </summary>
        private bool Populating_;
        /// <summary>
        /// Latest SMultiVPU2 snapshot, set by DoShow and DoAspectValueChanges; handlers change its
        /// Requested values in place and then submit it with IAspect.Put.
        /// </summary>
        private SMultiVPU2 S_;
        private SGraphicsCaste SGraphicsCaste_;
        /// <summary>
        /// Used by GetSlaveListIndexFromUserSelection to resolve slave adapter indices into display
        /// names.
        /// </summary>
        private ICaste ICaste_;

        private static readonly string Dashboard_Name = "Dashboard";

        /// <summary>
        /// Starts true, so the first DoShow asks for a refresh; DoAspectValueChanges sets it false
        /// while the aspect has unapplied options.
        /// </summary>
        bool NeedForceRefresh_ = true;
        private IMultiVPU2Aspect IMultiVPU2Aspect_;

        /// <summary>
        /// Value name under DismissableRegistryLocation_ that stores whether the peer-to-peer
        /// warning is suppressed.
        /// </summary>
        private static readonly string HideMultiVPUWarning = "HideMultiVPUWarning";
        /// <summary>
        /// Caches the last value read by ShowWarningInfo.
        /// </summary>
        private bool HideWarning_ = false;

        /// <summary>
        /// Path segments built from the dashboard, caste and aspect names, shared by
        /// ReadMultiVPUDismissableWarning and WriteMultiVPUDismissableWarning.
        /// </summary>
        private string[] DismissableRegistryLocation_ = { Dashboard_Name, SGraphicsCaste.CasteName, SMultiVPU2.AspectName };

        #endregion

        #region INTERNAL: Methods...

        // Only Created once during framework initialization.
        internal DB_MultiVPU2PageViewModelController(string name, IDBAspect iDBAspect)
            : base(new DB_MultiVPU2PageViewModel("DB_MultiVPU2PageViewModel"), name, null, DBPageViewModelController_Notification_Type.DBAspect_Changes)
        {
            // The commands are wired before the caste check below, so they exist even when the
            // constructor returns early.
            IDBAspect_ = iDBAspect;

            DB_MultiVPU2PageViewModel_ = this.ViewModel as DB_MultiVPU2PageViewModel;

            DB_MultiVPU2PageViewModel_.MultiVPU2_EnableCF_Command = new RelayCommand(MultiVPU2_EnableCF_Command_Execute);
            DB_MultiVPU2PageViewModel_.MultiVPU2_DisableCF_Command = new RelayCommand(MultiVPU2_DisableCF_Command_Execute);
            DB_MultiVPU2PageViewModel_.CheckBoxEnableCFNonAppProfileCommand = new RelayCommand(CheckBoxEnableCFNonAppProfileCommand_Execute);
            DB_MultiVPU2PageViewModel_.MultiVPU2_EnableSelectVPUComboBoxSelectionChanged_Command = new RelayCommand(MultiVPU2_EnableSelectVPUComboBoxSelectionChanged_Command_Execute);
            // Starts empty so UpdateUI's Count check sees no choices until
            // GetSlaveListIndexFromUserSelection builds a real list.
            DB_MultiVPU2PageViewModel_.MultiVPU2_EnableSelectVPUComboBoxCollection = new ObservableCollection<string>();

            // Embedded display setting
            DB_MultiVPU2PageViewModel_.LocalDisplaySetting_Command = new RelayCommand(LocalDisplaySetting_Command_Execute);

            Populating_ = false;

            // When the caste is not an IGraphicsCaste, the error is logged and the restart warning
            // visibility keeps the view model's default.
            var casteAdapter = IDBAspect_.Adapter.Caste as IGraphicsCaste;
            if (casteAdapter == null)
            {
                LOG.LogMessages.LogError("adapter.caste typecast to IGraphicsCaste equals to null.");
                return;
            }

            // The restart warning is shown if any adapter reports IsMGPUDisplaySupported; the loop
            // stops at the first such adapter.
            var isMGPUSupported = false;
            var adapters = casteAdapter.GetSAdapters();
            foreach (var item in adapters)
            {
                var adapter = item as SGraphicsAdapter;
                if (adapter.IsMGPUDisplaySupported)
                {
                    isMGPUSupported = true;
                    break;
                }
            }

            if (DB_MultiVPU2PageViewModel_ != null)
            {
                DB_MultiVPU2PageViewModel_.CCCRestartWarningMsgVisibility = isMGPUSupported ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        // Only Destroyed once during framework destruction.
        protected sealed override void DoDestroy()
        {
            // The view model is destroyed before the base class tears down the controller.
            DB_MultiVPU2PageViewModel_.Destroy();

            base.DoDestroy();
        }

        /// <summary>
        /// Clears the per-page references and the populate guard on hide; S_, IMultiVPU2Aspect_ and
        /// NeedForceRefresh_ are kept.
        /// </summary>
        private void Reset()
        {
            IDBAspect_ = null;
            SGraphicsCaste_ = null;
            ICaste_ = null;
            Populating_ = false;
        }

        protected override void DoShow(IDBTreePage pageToShow)
        {
            // The null check sits outside the try block, so anything
            // ReportNullArgumentAndThrowException throws reaches the caller and is not logged
            // here.
            if (null == pageToShow)
            {
                LOG.LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            try
            {
                // Called whenever a page is requested to be shown from the navtree.

                // Needed to grab Asp/Eng structure during Show.
                IDBAspect_ = pageToShow.IDBAspect;

                // No null checks are made on this chain, so a non-graphics caste raises an
                // exception that the catch below logs, leaving later fields unset and skipping
                // base.DoShow.
                SGraphicsCaste_ = IDBAspect_.Adapter.Caste.SCaste as SGraphicsCaste;
                ICaste_ = SGraphicsCaste_.ICaste;

                IMultiVPU2Aspect_ = IDBAspect_.SAspect.IAspect as IMultiVPU2Aspect;
                // The refresh is requested only when NeedForceRefresh_ is true. For example, after
                // a value change arrives with UnApplied() true, the next show skips
                // requestRefreshNow.
                if (null != IMultiVPU2Aspect_ && NeedForceRefresh_)
                {
                    IMultiVPU2Aspect_.requestRefreshNow();
                }

                S_ = IDBAspect_.SAspect as SMultiVPU2;
                if (null != S_)
                {
                    // showing a page always triggers GraphicsFusionType changes
                    DB_MultiVPU2PageViewModel_.MasterGPUFusionType = S_.MasterGPUFusionType;
                    DB_MultiVPU2PageViewModel_.SlaveGPUFusionType = S_.SlaveGPUFusionType;
                }

                // Runs only when every earlier step succeeded; any exception from this method,
                // base.DoShow included, is logged and swallowed.
                base.DoShow(pageToShow);
            }
            catch (Exception exc)
            {
                LOG.LogMessages.Exception(exc);
            }
        }

        /// <summary>
        /// Both two-page overloads ignore the other page and forward to the single-page version.
        /// </summary>
        protected override void DoShow(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            this.DoShow(pageToShow);
        }

        protected override void DoHide(IDBTreePage pageToHide)
        {
            if (null == pageToHide)
            {
                LOG.LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            // Reset runs before base.DoHide, so the references are already cleared when the base
            // hides the page.
            this.Reset();

            base.DoHide(pageToHide);
        }

        protected override void DoHide(IDBTreePage pageToHide, IDBTreePage pageToShow)
        {
            this.DoHide(pageToHide);
        }

        public void SetDefaults()
        {
        }

        /// <summary>
        /// Default showing mechanism is that if a page has no meaning in the current state, then
        /// it shouldn't be shown at all. For other showing mechanisms, it means the page should
        /// ChildSelect to another page to show something more relevant and meaningful in the
        /// current state.
        /// </summary>
        /// <returns>Bool indicating whether the page will
        /// try to show up in without being directly selected. If it can't, then the page's
        /// parent goes through the list of next best children until it finds the page that
        /// is in ShowableState otherwise it will let its parent's parent decide the fate of
        /// the show or not. If the root doesn't have any visiable page, then it's subsequently
        /// then visiblity property is false so you don't see anything on the client.</returns>
        protected sealed override bool ShowDefault()
        {
            // Always false, so this page is shown only when it is selected directly.
            return false;
        }

        /// <summary>
        /// Call change call back once.
        /// </summary>
        /// <param name="newSCCAA"></param>
        protected sealed override void DoAspectValueChanges(SCCAA newSCCAA)
        {
            try
            {
                // There can be multiple contribution sources. Only react to aspects.
                var s = newSCCAA as SAspect;
                // Contributions that are not SAspect instances are ignored.
                if (null != s)
                {
                    // In case of Aspect, we once kick Populate off instead of call Populate multiple times.
                    S_ = s as SMultiVPU2;

                    // For Value changes triggered from driver.
                    if (Showing && null != S_)
                    {
                        // S_ is replaced even when the page is hidden, but NeedForceRefresh_ and
                        // Populate are updated only while Showing and S_ is an SMultiVPU2.
                        if (S_.UnApplied())
                        {
                            // There are unApplied options, we can't request agent regenerates MVPU state.
                            NeedForceRefresh_ = false;
                        }
                        else
                        {
                            NeedForceRefresh_ = true;
                        }

                        // Called once per aspect change; Populate returns at once if it is already
                        // running.
                        Populate();
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.LogMessages.Exception(exc);
            }
        }

        private void UpdateUI()
        {
            if (null == DB_MultiVPU2PageViewModel_)
                return;

            // Enablement below follows the enable button's checked state, so callers set
            // MultiVPU2_EnableCF_IsChecked before calling this method.
            var status = DB_MultiVPU2PageViewModel_.MultiVPU2_EnableCF_IsChecked;
            var isGetItems = false;
            // More than one combo entry means GetSlaveListIndexFromUserSelection built a list for
            // two or more slaves.
            if ((null != DB_MultiVPU2PageViewModel_.MultiVPU2_EnableSelectVPUComboBoxCollection) && (DB_MultiVPU2PageViewModel_.MultiVPU2_EnableSelectVPUComboBoxCollection.Count > 1))
            {
                isGetItems = true;
            }

            if (status)
            {
                if (isGetItems && !DB_MultiVPU2.DualGraphics_)
                {
                    // The combo is enabled only when Requested differs from Current in slave index
                    // or status. For example, Current {true, 1} and Requested {true, 1} disable
                    // it, while Requested {true, 2} enables it.
                    var enable = (S_.MultiVPU2.Control.Current.CurrentSlaveIndex != S_.MultiVPU2.Control.Requested.CurrentSlaveIndex) ||
                                 (S_.MultiVPU2.Control.Current.Status != S_.MultiVPU2.Control.Requested.Status) ? true : false;

                    DB_MultiVPU2PageViewModel_.MultiVPU2_SelectVPU_Visible = Visibility.Visible;
                    DB_MultiVPU2PageViewModel_.MultiVPU2_SelectVPU_Enabled = enable;
                }
                else
                {
                    DB_MultiVPU2PageViewModel_.MultiVPU2_SelectVPU_Enabled = false;
                    DB_MultiVPU2PageViewModel_.MultiVPU2_SelectVPU_Visible = Visibility.Collapsed;
                }

                // The non-app-profile checkbox is refreshed from the requested state only when the
                // enable option is on; when it is off, only IsEnabled is cleared and the check
                // state is left alone.
                DB_MultiVPU2PageViewModel_.CheckBoxEnableCFNonAppProfileIsChecked = S_.MultiVPU2AppProfile.CFModeNonAppProfileState.Requested;
                DB_MultiVPU2PageViewModel_.CheckBoxEnableCFNonAppProfileIsEnabled = true;
            }
            else
            {
                DB_MultiVPU2PageViewModel_.MultiVPU2_SelectVPU_Enabled = false;

                DB_MultiVPU2PageViewModel_.MultiVPU2_SelectVPU_Visible = Visibility.Collapsed;
                DB_MultiVPU2PageViewModel_.CheckBoxEnableCFNonAppProfileIsEnabled = false;
            }
        }

        private void Populate()
        {
            // Prevents re-entry from bindings raised during population and skips all work while
            // the page is hidden.
            if (Populating_ || !Showing)
                return;

            try
            {
                // The fusion types are copied before Populating_ is set, so their property changes
                // reach handlers without the guard.
                DB_MultiVPU2PageViewModel_.MasterGPUFusionType = S_.MasterGPUFusionType;
                DB_MultiVPU2PageViewModel_.SlaveGPUFusionType = S_.SlaveGPUFusionType;

                Populating_ = true;

                // DB_MultiVPU2.DualGraphics_ chooses between the Dual Graphics and CF text sets;
                // Dual Graphics mode also clears the slave selection message.
                if (DB_MultiVPU2.DualGraphics_)
                {
                    // Dual Graphics message
                    DB_MultiVPU2PageViewModel_.MultiVPU2_Instruction_Text = RELEASE.MultiVPU2.MultiVPU2_Instruction_Text_DualGraphics;
                    DB_MultiVPU2PageViewModel_.MultiVPU2_EnableCF_Text = RELEASE.MultiVPU2.MultiVPU2_EnableCF_Text_DualGraphics;
                    DB_MultiVPU2PageViewModel_.MultiVPU2_EnableCF_TT = RELEASE.MultiVPU2.MultiVPU2_EnableDG_Text_TT;
                    DB_MultiVPU2PageViewModel_.MultiVPU2_DisableCF_Text = RELEASE.MultiVPU2.MultiVPU2_DisableCF_Text_DualGraphics;
                    DB_MultiVPU2PageViewModel_.MultiVPU2_DisableCF_TT = RELEASE.MultiVPU2.MultiVPU2_DisableDG_Text_TT;
                    DB_MultiVPU2PageViewModel_.MultiVPU2_EnableCF_Select_VPU_Message = null; // We only support 2 now

                    DB_MultiVPU2PageViewModel_.CheckBoxEnableCFNonAppProfile_Text = RELEASE.MultiVPU2.CheckBoxEnableCFNonAppProfile_DualGraphics;
                    DB_MultiVPU2PageViewModel_.CheckBoxEnableCFNonAppProfile_Tooltip = RELEASE.MultiVPU2.ToolTipCheckBoxEnableCFNonAppProfile_DualGraphics;
                }
                else
                {
                    // CF message
                    DB_MultiVPU2PageViewModel_.MultiVPU2_Instruction_Text = RELEASE.MultiVPU2.MultiVPU2_Instruction_Text;
                    DB_MultiVPU2PageViewModel_.MultiVPU2_EnableCF_Text = RELEASE.MultiVPU2.MultiVPU2_EnableCF_Text;
                    DB_MultiVPU2PageViewModel_.MultiVPU2_EnableCF_TT = RELEASE.MultiVPU2.MultiVPU2_EnableCF_Text_TT;
                    DB_MultiVPU2PageViewModel_.MultiVPU2_DisableCF_Text = RELEASE.MultiVPU2.MultiVPU2_DisableCF_Text;
                    DB_MultiVPU2PageViewModel_.MultiVPU2_DisableCF_TT = RELEASE.MultiVPU2.MultiVPU2_DisableCF_Text_TT;
                    DB_MultiVPU2PageViewModel_.MultiVPU2_EnableCF_Select_VPU_Message = RELEASE.MultiVPU2.MultiVPU2_EnableCF_Select_VPU_Message;

                    DB_MultiVPU2PageViewModel_.CheckBoxEnableCFNonAppProfile_Text = RELEASE.MultiVPU2.CheckBoxEnableCFNonAppProfile; 
                    DB_MultiVPU2PageViewModel_.CheckBoxEnableCFNonAppProfile_Tooltip = RELEASE.MultiVPU2.ToolTipCheckBoxEnableCFNonAppProfile;
                }

                // CF: Enable
                DB_MultiVPU2PageViewModel_.MultiVPU2_EnableCF_IsVisible = S_.MultiVPU2.VisibleToPRIRETIA ? Visibility.Visible : Visibility.Collapsed;
                DB_MultiVPU2PageViewModel_.MultiVPU2_EnableCF_IsEnabled = S_.MultiVPU2.Active;
                // Written only when the value differs, so an unchanged state raises no property
                // change.
                if (DB_MultiVPU2PageViewModel_.MultiVPU2_EnableCF_IsChecked != S_.MultiVPU2.Control.Requested.Status)
                {
                    DB_MultiVPU2PageViewModel_.MultiVPU2_EnableCF_IsChecked = S_.MultiVPU2.Control.Requested.Status;
                }

                // CF: Disable
                DB_MultiVPU2PageViewModel_.MultiVPU2_DisableCF_IsVisible = S_.MultiVPU2.VisibleToPRIRETIA ? Visibility.Visible : Visibility.Collapsed;
                DB_MultiVPU2PageViewModel_.MultiVPU2_DisableCF_IsEnabled = S_.MultiVPU2.Active;
                // Keeps the disable button the opposite of the requested status. For example, with
                // Requested.Status true and DisableCF_IsChecked true, it becomes false; with
                // DisableCF_IsChecked already false, nothing is written.
                if (DB_MultiVPU2PageViewModel_.MultiVPU2_DisableCF_IsChecked == S_.MultiVPU2.Control.Requested.Status)
                {
                    DB_MultiVPU2PageViewModel_.MultiVPU2_DisableCF_IsChecked = !S_.MultiVPU2.Control.Requested.Status;
                }

                if (S_.MultiVPU2AppProfile.VisibleToPRIRETIA)
                {
                    DB_MultiVPU2PageViewModel_.CheckBoxEnableCFNonAppProfileVisibility = Visibility.Visible;
                }
                else
                {
                    DB_MultiVPU2PageViewModel_.CheckBoxEnableCFNonAppProfileVisibility = Visibility.Collapsed;
                }

                // Also rebuilds the slave combo box, and returns position 0 when no slave matches
                // the requested index.
                var sli = GetSlaveListIndexFromUserSelection();
                // With an empty slave list a default SlaveAdapterStruct is used; its min and max
                // are not copied, because of the length check below.
                var slave = S_.SlavesList.Length > 0 ? S_.SlavesList[sli] : new SlaveAdapterStruct();

                // Embdded display setting
                DB_MultiVPU2PageViewModel_.LocalDisplaySettings_Visiblity = S_.LocalDisplaySupport.Usability.VisibleToPRIRETIA ? Visibility.Visible : Visibility.Collapsed;
                // The local display setting can be edited only while the requested status is
                // enabled.
                DB_MultiVPU2PageViewModel_.LocalDisplaySettings_IsEnabled = S_.MultiVPU2.Control.Requested.Status;
                if (S_.SlavesList.Length > 0)
                {
                    DB_MultiVPU2PageViewModel_.LocalDisplaySetting_ValueMin = slave.LocalDisplaySupport_Min;
                    DB_MultiVPU2PageViewModel_.LocalDisplaySetting_ValueMax = slave.LocalDisplaySupport_Max;
                }
                DB_MultiVPU2PageViewModel_.LocalDisplaySetting_Value = S_.LocalDisplaySupport.Want.Requested;

                // Runs after the enable button's IsChecked is synced, so UpdateUI reads the
                // requested status.
                UpdateUI();

                // The warning dialog is modal and opens while Populating_ is still true, so
                // guarded handlers ignore commands raised while it is open.
                ShowWarningInfo();

                Populating_ = false;
            }
            catch (Exception exc)
            {
                LOG.LogMessages.Exception(exc);
            }
            finally
            {
                // Clears the guard even when a step above throws, so later populates and commands
                // are not blocked.
                Populating_ = false;
            }
        }

        private void ShowWarningInfo()
        {
            // Acts only when the MVPUSTATE_PEERTOPEERFAILED bit is set in S_.MVPUState. Without a
            // stored dismissal, the dialog appears on every Populate while the bit stays set.
            if (SMultiVPU2.MVPUSTATE_PEERTOPEERFAILED == (SMultiVPU2.MVPUSTATE_PEERTOPEERFAILED & S_.MVPUState))
            {
                // A read failure yields false, so the warning is shown.
                HideWarning_ = this.ReadMultiVPUDismissableWarning();
                if (!HideWarning_)
                {
                    var originalPageName = DB_MultiVPU2.DualGraphics_ ? RELEASE.MultiVPU2.Leaf_MultiVPU2_DualGraphics_Title : RELEASE.Navigation.Leaf_MultiVPU2_Title;
                    var warningMsg = DB_MultiVPU2.DualGraphics_ ? RELEASE.MultiVPU2.MultiVPU2_Warning_PEERTOPEERFAIL_Text_DualGraphics : RELEASE.MultiVPU2.MultiVPU2_Warning_PEERTOPEERFAIL_Text;

                    // Offers a single button whose id is 1, compared against the result below.
                    CCCMessageBox messageDialog = new CCCMessageBox(warningMsg, originalPageName, CCCMessageBox.IMAGEID.ID_WARNING,
                                                        new long[] { 1L });
                    // Starts unchecked; its value after the dialog closes is saved only when the
                    // dialog returns 1.
                    messageDialog.isDismissable = false;
                    messageDialog.DismissableText = RELEASE.Common.Alt_Dismissable;

                    messageDialog.MaxHeight = 400;
                    long result = messageDialog.ShowDialog(DBUI.WPFWindow);
                    if (1L == result)
                    {
                        this.WriteMultiVPUDismissableWarning((bool)messageDialog.isDismissable);
                    }
                }
            }
        }
        
        internal bool ReadMultiVPUDismissableWarning()
        {
            // Defaults to false, which shows the warning, when the setting cannot be read.
            bool hideWarning = false;
            try
            {
                hideWarning = LOG.Private.Settings.ReadDismissable(DismissableRegistryLocation_, DB_MultiVPU2PageViewModelController.HideMultiVPUWarning);
            }
            catch (Exception e)
            {
                LOG.LogMessages.Exception(e);
            }
            return hideWarning;
        }

        internal void WriteMultiVPUDismissableWarning(bool hideWarning)
        {
            try
            {
                // Write failures are only logged; the warning then keeps appearing on later
                // populates.
                LOG.Private.Settings.WriteDismissable(DismissableRegistryLocation_, DB_MultiVPU2PageViewModelController.HideMultiVPUWarning, hideWarning);
            }
            catch (Exception e)
            {
                LOG.LogMessages.Exception(e);
            }
        }

        public void MultiVPU2_EnableCF_Command_Execute(object param)
        {
            if (Populating_)
                return;
            try
            {
                // Checked is set before UpdateUI, because UpdateUI decides combo and checkbox
                // enablement from this property.
                DB_MultiVPU2PageViewModel_.MultiVPU2_EnableCF_IsChecked = true;
                DB_MultiVPU2PageViewModel_.CheckBoxEnableCFNonAppProfileIsEnabled = true;

                UpdateUI();

                // Submits Status true together with the chosen slave through
                // UpdateMultiVPU2Controls.
                UpdateMultiVPU2Controls(true);
            }
            catch (Exception exc)
            {
                LOG.LogMessages.Exception(exc);
            }
        }

        public void MultiVPU2_DisableCF_Command_Execute(object param)
        {
            if (Populating_)
                return;
            try
            {
                DB_MultiVPU2PageViewModel_.MultiVPU2_DisableCF_IsChecked = true;
                // Turning the option off disables the non-app-profile checkbox before the request
                // is submitted with Status false.
                DB_MultiVPU2PageViewModel_.CheckBoxEnableCFNonAppProfileIsEnabled = false;

                UpdateUI();

                UpdateMultiVPU2Controls(false);
            }
            catch (Exception exc)
            {
                LOG.LogMessages.Exception(exc);
            }
        }

        public void MultiVPU2_EnableSelectVPUComboBoxSelectionChanged_Command_Execute(object param)
        {
            if (Populating_)
                return;
            try
            {
                // Acts only when the combo is enabled and has a selection, and resubmits the
                // current enable state so that the newly selected slave is sent.
                if ((DB_MultiVPU2PageViewModel_.MultiVPU2_SelectVPU_Enabled) && (null != DB_MultiVPU2PageViewModel_))
                {
                    if (null != DB_MultiVPU2PageViewModel_.MultiVPU2_EnableSelectVPUComboBoxSelectedItem)
                    {
                        UpdateMultiVPU2Controls(DB_MultiVPU2PageViewModel_.MultiVPU2_EnableCF_IsChecked);
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.LogMessages.Exception(exc);
            }
        }

        private void CheckBoxEnableCFNonAppProfileCommand_Execute(object param)
        {
            if (null != DB_MultiVPU2PageViewModel_)
            {
                try
                {
                    // Unlike the other handlers, this one has no Populating_ check and runs even
                    // during Populate; the checkbox value is written straight into the requested
                    // state and submitted.
                    S_.MultiVPU2AppProfile.CFModeNonAppProfileState.Requested = DB_MultiVPU2PageViewModel_.CheckBoxEnableCFNonAppProfileIsChecked;
                    S_.IAspect.Put(S_);
                }
                catch (Exception exc)
                {
                    LOG.LogMessages.Exception(exc);
                }
            }
        }

        private void LocalDisplaySetting_Command_Execute(object param)
        {
            // No try block here, so an exception from Put reaches the command's caller.
            if (Populating_)
                return;

            S_.LocalDisplaySupport.Want.Requested = DB_MultiVPU2PageViewModel_.LocalDisplaySetting_Value;
            S_.IAspect.Put(S_);
        }

        private void UpdateMultiVPU2Controls(bool isEnabled)
        {
            // Nothing is submitted unless DB_MultiVPU2.IsOSTypeVistaOrAbove_ is set, or while
            // Populate is running.
            if (!DB_MultiVPU2.IsOSTypeVistaOrAbove_ || Populating_)
                return;

            // update UI
            try
            {
                // With no slaves there is nothing to request, so the page is repopulated from S_
                // instead.
                if (S_.SlavesList.Length > 0)
                {
                    int slaveListIndex = 0;
                    SlaveAdapterStruct slave = new SlaveAdapterStruct();

                    // When enabling with two or more slaves, the slave comes from the combo's
                    // selected index if the combo is enabled, otherwise from position 0. A
                    // selected index of -1 (no selection) is clamped to 0.
                    if (S_.SlavesList.Length >= 2 && isEnabled)
                    {
                        // Get Slave index for UserSelection which selects the combo GUI index
                        if ((null != DB_MultiVPU2PageViewModel_) && (DB_MultiVPU2PageViewModel_.MultiVPU2_SelectVPU_Enabled))
                        {
                            slaveListIndex = DB_MultiVPU2PageViewModel_.MultiVPU2_EnableSelectVPUComboBoxSelectedIndex;
                            if (slaveListIndex < 0)
                            {
                                slaveListIndex = 0;
                            }
                        }

                        slave = S_.SlavesList[slaveListIndex];

                    }
                    else
                    {
                        // Otherwise the slave whose SlaveAdapterIndex equals the requested
                        // CurrentSlaveIndex is used; if none matches, slave keeps its initial
                        // value.
                        foreach (SlaveAdapterStruct curr_slave in S_.SlavesList)
                        {
                            if (curr_slave.SlaveAdapterIndex == S_.MultiVPU2.Control.Requested.CurrentSlaveIndex)
                            {
                                slave = curr_slave;
                                break;
                            }
                        }
                    }

                    // A negative SlaveAdapterIndex, such as the -1 reported before any slave is
                    // chosen, falls back to the first slave in the list.
                    if (slave.SlaveAdapterIndex < 0)
                        slave = S_.SlavesList[0];

                    if (S_.LocalDisplaySupport.VisibleToPRIRETIA)
                    {
                        // The local display request follows the chosen slave's current value only
                        // when that setting is visible.
                        S_.LocalDisplaySupport.Want.Requested = slave.LocalDisplaySupport_Current;
                    }

                    // Requested is reset to Current first, so earlier pending changes are dropped
                    // and only Status and CurrentSlaveIndex differ in what is submitted.
                    S_.MultiVPU2.Control.Requested = S_.MultiVPU2.Control.Current;
                    MultiVPU2Info control_requested = new MultiVPU2Info();
                    control_requested = S_.MultiVPU2.Control.Requested;
                    control_requested.Status = isEnabled;
                    control_requested.CurrentSlaveIndex = slave.SlaveAdapterIndex;
                    // The edited copy is assigned back to Requested before Put sends the whole
                    // SMultiVPU2 to the aspect.
                    S_.MultiVPU2.Control.Requested = control_requested;
                    S_.IAspect.Put(S_);

                }
                else
                {
                    Populate();
                }
            }
            catch (Exception exc)
            {
                LOG.LogMessages.Exception(exc);
            }
        }

        private int GetSlaveListIndexFromUserSelection()
        {
            int slaveListIndex = 0;
            try
            {
                // since CurrentSlaveIndex returns -1 at the first time(at the beginning of feeling out which slave is selected)
                // we need to map it to guide tasks for final selected slave
                int i = 0;
                // Maps the requested CurrentSlaveIndex to its position in SlavesList. For example,
                // slave adapter indices [3, 5] with requested 5 give 1; with no match the result
                // stays 0.
                for (i = 0; i < S_.SlavesList.Length; i++)
                {
                    if (S_.MultiVPU2.Control.Requested.CurrentSlaveIndex == S_.SlavesList[i].SlaveAdapterIndex)
                    {
                        slaveListIndex = i;
                        break;
                    }
                }

                // The combo list is built only for two or more slaves outside Dual Graphics mode;
                // otherwise the existing collection is left unchanged.
                if ((1 < S_.SlavesList.Length) && (!DB_MultiVPU2.DualGraphics_))
                {
                    ObservableCollection<string> MultiVPU2_EnableSelectVPUComboBoxCollection = new ObservableCollection<string>();
                    for (i = 0; i < S_.SlavesList.Length; i++)
                    {
                        // Slaves whose adapter cannot be found in the caste are left out of the
                        // list.
                        SAdapter adapter = ICaste_.GetSAdapter(S_.SlavesList[i].SlaveAdapterIndex);
                        if (null != adapter)
                        {
                            // Labels are one-based. For example, adapter Index 0 named "X" becomes
                            // "1. X".
                            string slaveName = (adapter.Index + 1).ToString() + ". " + adapter.FriendlyName;
                            MultiVPU2_EnableSelectVPUComboBoxCollection.Add(slaveName);
                        }
                    }

                    // update UI
                    if (null != DB_MultiVPU2PageViewModel_)
                    {
                        // The whole collection is replaced, so bindings see a new list on every
                        // populate.
                        DB_MultiVPU2PageViewModel_.MultiVPU2_EnableSelectVPUComboBoxCollection = MultiVPU2_EnableSelectVPUComboBoxCollection;

                        var item = DB_MultiVPU2PageViewModel_.MultiVPU2_EnableSelectVPUComboBoxCollection[slaveListIndex];

                        // The selected item and index are written only when the item differs,
                        // which avoids raising a selection change that would resubmit the request.
                        if (item != DB_MultiVPU2PageViewModel_.MultiVPU2_EnableSelectVPUComboBoxSelectedItem)
                        {
                            DB_MultiVPU2PageViewModel_.MultiVPU2_EnableSelectVPUComboBoxSelectedItem = item;
                            DB_MultiVPU2PageViewModel_.MultiVPU2_EnableSelectVPUComboBoxSelectedIndex = slaveListIndex;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.LogMessages.Exception(exc);
            }

            return slaveListIndex;
        }

        private int GetStateWithSlaveIndex(int slaveIndex)
        {
            int state = 0;
            if (null != IMultiVPU2Aspect_)
            {
                // Returns 0 when no IMultiVPU2Aspect is available; otherwise the aspect's state
                // for the given slave index is returned.
                state = IMultiVPU2Aspect_.GetMVPUStateInfo(slaveIndex);
            }
            return state;
        }

        #endregion
    }
}
