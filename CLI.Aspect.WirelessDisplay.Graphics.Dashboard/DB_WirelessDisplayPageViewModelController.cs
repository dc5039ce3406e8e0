/*
 * Drives the wireless display page of the dashboard: it turns each incoming SWirelessDisplay
 * aspect into button states, warning dialogs and either a list view or a three-group icon view of
 * the discovered displays, and turns user clicks back into requested values that are sent with
 * Put(S_). The constructor reads settings and binds the command handlers. DoShow captures the
 * aspect and caste and registers related leaf nodes before the base class populates the page, and
 * DoHide clears those references again. DoAspectValueChanges feeds PopulateUI, which is guarded by
 * Populating_ against re-entry. The handlers share S_, selectedWDInfoPageViewModel and
 * SelectedView_, so they rely on at least one PopulateUI run having stored S_ first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

using VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.CCCMessageBox;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Dashboard
{
    /// <summary>
    /// Page controller that links DB_WirelessDisplayPageViewModel to the SWirelessDisplay aspect.
    /// Incoming aspect values are pushed into the view model, and button, checkbox, combo box and
    /// selection commands are written back as Requested values followed by Put(S_).
    /// </summary>
    internal sealed class DB_WirelessDisplayPageViewModelController : DBPageViewModelController
    {
        #region Attributes
        /// <summary>
        /// Setting key, read under DASHBOARD_REGISTRY_PREFIX, that turns the list view's signal
        /// strength column on.
        /// </summary>
        private static readonly string SHOW_SIGNAL_STRENGTH_COLUMN = "ShowSignalStrengthColumn";
        private static readonly string DASHBOARD = "Dashboard";
        /// <summary>
        /// Setting key for editable device names. It is consulted only when the OS is not
        /// OS_TYPE_WIN8, because on that OS renaming is enabled unconditionally.
        /// </summary>
        private static readonly string ENABLE_CHANGE_DEVICENAME = "EnableChangeDeviceName";
        /// <summary>
        /// Setting key read only on DesktopVistaWin7. When its value is false the scan button is
        /// hidden on that OS.
        /// </summary>
        private static readonly string SHOW_SCAN_START_STOP_BUTTON = "ShowScanStartStopButton";
        /// <summary>
        /// Setting key that stores the chosen view as an index string, "0" or "1", matching its
        /// position in ViewCollection.
        /// </summary>
        private static readonly string WIRELESS_SELECTED_VIEW = "WirelessSelectedView";

        /// <summary>
        /// Path prefix for dashboard settings: Dashboard, then caste name, then aspect name. It is
        /// used for the boolean switches and the selected view index.
        /// </summary>
        private static readonly string[] DASHBOARD_REGISTRY_PREFIX = new[] { DASHBOARD, SGraphicsCaste.CasteName, SWirelessDisplay.AspectName };
        /// <summary>
        /// Path prefix without the Dashboard segment. Only the three signal strength level keys are
        /// read through it.
        /// </summary>
        private static readonly string[] REGISTRY_PREFIX = new[] { SGraphicsCaste.CasteName, SWirelessDisplay.AspectName };

        /// <summary>
        /// Display the user last selected or renamed. Its Index is the slot used to fetch the
        /// per-display features from S_. Reset does not clear it, so it survives hide and show.
        /// </summary>
        private DB_WDInfoPageViewModel selectedWDInfoPageViewModel;
        /// <summary>
        /// View model the base constructor creates. It is cast back here once and read and written
        /// by every method.
        /// </summary>
        internal readonly DB_WirelessDisplayPageViewModel DB_WirelessDisplayPageViewModel_;
        /// <summary>
        /// Most recent aspect value, assigned only inside PopulateUI. The scan, connect, rename and
        /// selection handlers dereference it directly.
        /// </summary>
        private SWirelessDisplay S_;
        private IDBAspect IDBAspect_;
        private IDBTreeLocation IDBTreeLocation_;
        private IGraphicsCaste IGraphicsCaste_;
        /// <summary>
        /// Re-entry guard for PopulateUI. It is also read by the view change handler so that view
        /// changes made during a population are not saved to settings.
        /// </summary>
        private bool Populating_;
        private ICaste ICaste_;
        private SGraphicsCaste SGraphicsCaste_;
        private SAdapter[] sAdapters;
        /// <summary>
        /// Localized name of the active view, compared against ViewCollection[0] (list) and
        /// ViewCollection[1] (icon). An empty string means no view has been chosen yet, and
        /// PopulateUI then loads the saved index.
        /// </summary>
        private string SelectedView_ = String.Empty;
        private string[] RelatedLeafNodes_;
        /// <summary>
        /// Mirror of the available-displays checkbox. In the list view it filters rows when they
        /// are built. In the icon view it only hides the not-available group.
        /// </summary>
        private bool WDAvailableDisplaysCheckBoxState_;
        /// <summary>
        /// The three level defaults are kept unless a readable integer is found under
        /// REGISTRY_PREFIX. They are copied onto each list view item as it is created.
        /// </summary>
        private int SignalStrengthLevel1_ = -28;
        private int SignalStrengthLevel2_ = -45;
        private int SignalStrengthLevel3_ = -80;
        /// <summary>
        /// Read once in the constructor. When false, the signal strength column is forced to zero
        /// width on every list view rebuild.
        /// </summary>
        private bool ShowSignalStrengthColumn_;
        private bool EnableChangeDeviceName_;
        private bool ShowScanStartStopButton_;
        /// <summary>
        /// Closure that restores the column width the view model had when it was constructed. It
        /// undoes the zero width set when no display reports a signal value.
        /// </summary>
        private Action RestoreSignalStrengthColumnWidth_;
        #endregion Attributes

        /// <summary>
        /// Builds the view model and hands it to the base class with the DBAspect_Changes
        /// notification type, so aspect values reach DoAspectValueChanges. Then it sets
        /// OS-dependent visibility, binds the five commands and loads thresholds and flags from
        /// settings. Only IDBAspect_, IDBTreeLocation_ and IGraphicsCaste_ are captured here. The
        /// caste references PopulateUI needs are set later by DoShow.
        /// </summary>
        internal DB_WirelessDisplayPageViewModelController(String name, IDBTreeLocation treeLocation, IDBAspect iDBAspect) : base((DBPageViewModel)new DB_WirelessDisplayPageViewModel(nameof(DB_WirelessDisplayPageViewModel)), name, null, DBPageViewModelController_Notification_Type.DBAspect_Changes)
        {
            IDBTreeLocation_ = treeLocation;
            IDBAspect_ = iDBAspect;

            // The 'as' cast leaves this null when the caste is not an IGraphicsCaste.
            // GetCurrentWDState depends on it being set.
            IGraphicsCaste_ = IDBAspect_.Adapter.Caste.SCaste.ICaste as IGraphicsCaste;

            // The default width must be read before any population can zero it. Otherwise the
            // restore closure would capture 0 and the column could never reappear.
            DB_WirelessDisplayPageViewModel_ = ViewModel as DB_WirelessDisplayPageViewModel;
            var defaultSignalStrengthColumnWidth = DB_WirelessDisplayPageViewModel_.SignalStrengthColumn_Width;
            RestoreSignalStrengthColumnWidth_ = () => DB_WirelessDisplayPageViewModel_.SignalStrengthColumn_Width = defaultSignalStrengthColumnWidth;
            // Start with the warning hidden and the checkbox shown. The DesktopVistaWin7 block
            // below hides the checkbox again on that OS.
            DB_WirelessDisplayPageViewModel_.WarningMessage_Visibility = Visibility.Collapsed;
            DB_WirelessDisplayPageViewModel_.WDAvailableDisplaysCheckBox_Visibility = Visibility.Visible;

            DB_WirelessDisplayPageViewModel_.WDPageDescriptionText = Localization.Foundation.Private.WirelessDisplay.PageDescription;

            // Win7
            if (Utilities.OSType.DesktopVistaWin7 == Utilities.OSVersion)
            {
                // The scan button is hidden only when the setting does not pass Services.TRUE. Its
                // IsEnabled state is still managed by PopulateUI.
                ShowScanStartStopButton_ = Services.TRUE(Settings.ReadSetting(DASHBOARD_REGISTRY_PREFIX, SHOW_SCAN_START_STOP_BUTTON));
                if(!ShowScanStartStopButton_)
                {
                    DB_WirelessDisplayPageViewModel_.ScanButton_Visibility = Visibility.Hidden;
                }

                // Win7 does not have wire to compare with WD devices, so CheckBox should be hidden.
                DB_WirelessDisplayPageViewModel_.WDAvailableDisplaysCheckBox_Visibility = Visibility.Hidden;
            }

            // Registering to button click command
            DB_WirelessDisplayPageViewModel_.ScanButton_Command = new RelayCommand(OnScanButton_Command);
            // Each RelayCommand wraps a private handler below. These handlers read S_ and
            // therefore act on the last populated aspect value.
            DB_WirelessDisplayPageViewModel_.ConnectDisconnectButton_Command = new RelayCommand(OnConnectDisconnectButton_Command);
            DB_WirelessDisplayPageViewModel_.WDAvailableDisplaysCheckBox_Command = new RelayCommand(OnWDAvailableDisplaysCheckBox_Command);
            // Selecting a view in the combo box rebuilds the matching collections and saves the
            // chosen index.
            DB_WirelessDisplayPageViewModel_.ViewCollectionComboBox_SelectionChangedCommand = new RelayCommand(OnViewCollectionComboBox_SelectionChangedCommand);
            DB_WirelessDisplayPageViewModel_.WDSelectionChanged_Command = new RelayCommand(OnWirelessDisplay_SelectionChangedCommand);

            // Following leaf nodes are the ones that are related with the state of wireless dashboard
            RelatedLeafNodes_ = new[] { DB_WirelessDisplay.LEAF_ArrangeDesktops, DB_WirelessDisplay.LEAF_DFP_DISPLAYSCALING, DB_WirelessDisplay.LEAF_CV_DISPSCALING, DB_WirelessDisplay.LEAF_DesktopProperties,
                DB_WirelessDisplay.LEAF_Extend, DB_WirelessDisplay.LEAF_Duplicate };

            // The keys are passed as literals rather than constants. A missing, empty or
            // unparsable value keeps the field initializer value.
            GetSignalStrengthLevel("SignalStrengthLevel1", ref SignalStrengthLevel1_);
            GetSignalStrengthLevel("SignalStrengthLevel2", ref SignalStrengthLevel2_);
            GetSignalStrengthLevel("SignalStrengthLevel3", ref SignalStrengthLevel3_);
            ShowSignalStrengthColumn_ = DoesShowSignalStrengthColumn();

            // On OS_TYPE_WIN8 renaming is always enabled. On any other OS it follows the
            // EnableChangeDeviceName setting.
            if (Utilities.OSType.OS_TYPE_WIN8 != Utilities.OSVersion)
            {
                EnableChangeDeviceName_ = Services.TRUE(Settings.ReadSetting(DASHBOARD_REGISTRY_PREFIX, ENABLE_CHANGE_DEVICENAME));
            }
            else
            {
                EnableChangeDeviceName_ = true;
            }
        }

        /// <summary>
        /// Destroys the page's view model before the base class tears down the rest of the
        /// controller.
        /// </summary>
        protected sealed override void DoDestroy()
        {
            if (DB_WirelessDisplayPageViewModel_ != null)
            {
                DB_WirelessDisplayPageViewModel_.Destroy();
            }

            base.DoDestroy();
        }

        /// <summary>
        /// Returns whether Services.TRUE accepts the ShowSignalStrengthColumn setting. It is called
        /// once from the constructor.
        /// </summary>
        private bool DoesShowSignalStrengthColumn()
        {
            bool retVal = false;

            retVal = Services.TRUE(Settings.ReadSetting(DASHBOARD_REGISTRY_PREFIX, SHOW_SIGNAL_STRENGTH_COLUMN));

            return retVal;
        }

        /// <summary>
        /// Overwrites signalStrengthLevel only when the setting parses as an Int32. For example,
        /// "-50" gives -50. For "abc", or "99999999999" which overflows, Convert throws, the
        /// exception is logged, and the previous value such as -28 stays in place.
        /// </summary>
        private void GetSignalStrengthLevel(string signalStrengthLevelKey, ref int signalStrengthLevel)
        {
            string readLevelValue = Settings.ReadSetting(REGISTRY_PREFIX, signalStrengthLevelKey);
            if (readLevelValue != null && string.Empty != readLevelValue)
            {
                try
                {
                    signalStrengthLevel = Convert.ToInt32(readLevelValue);
                }
                catch(Exception e)
                {
                    LogMessages.Exception(e);
                }
            }
        }

        /// <summary>
        /// Releases the aspect and caste references on hide and clears the guard. S_, the
        /// selection, SelectedView_ and the view model contents are kept. Because SGraphicsCaste_
        /// is null after this, a population before the next DoShow throws at SGraphicsCaste_.ICaste
        /// and is logged by PopulateUI's catch.
        /// </summary>
        private void Reset()
        {
            IDBAspect_ = null;
            SGraphicsCaste_ = null;
            ICaste_ = null;
            IDBTreeLocation_ = null;

            Populating_ = false;
        }

        /// <summary>
        /// Captures the aspect and graphics caste from the page before calling base.DoShow. The
        /// order matters because population reads SGraphicsCaste_. Any exception, including a
        /// failed cast that leaves SGraphicsCaste_ null, is logged and not propagated, so the page
        /// may show without being populated.
        /// </summary>
        protected override void DoShow(IDBTreePage pageToShow)
        {
            if (pageToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException(nameof(pageToShow));
            }

            try
            {
                IDBAspect_ = pageToShow.IDBAspect;
                SGraphicsCaste_ = IDBAspect_.Adapter.Caste.SCaste as SGraphicsCaste;
                ICaste_ = SGraphicsCaste_.ICaste;

                // Registers the related leaf nodes for the page being shown before the base class
                // populates it.
                UpdateRelatedLeafNodes(pageToShow);

                // Populate the UI
                base.DoShow(pageToShow);
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// The page being hidden is ignored. Switching pages is treated the same as a plain show.
        /// </summary>
        protected override void DoShow(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            DoShow(pageToShow);
        }

        protected override void DoHide(IDBTreePage pageToHide)
        {
            if (pageToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException(nameof(pageToHide));
            }

            // Clears the references before the base class hides the page, so nothing on this
            // controller still points at the old aspect.
            Reset();

            // Parent calls Destroy
            base.DoHide(pageToHide);
        }

        /// <summary>
        /// Ignores the page being shown and delegates to the single-page hide.
        /// </summary>
        protected override void DoHide(IDBTreePage pageToHide, IDBTreePage pageToShow)
        {
            DoHide(pageToHide);
        }

        /// <summary>
        /// Always reports the page as being at its defaults. Together with ShowDefault returning
        /// false, no restore-defaults action is offered here.
        /// </summary>
        protected sealed override bool AtDefault()
        {
            bool retVal = true;
            return retVal;
        }

        protected sealed override bool ShowDefault()
        {
            return false;
        }

        public void Default_Command_Execute(object param)
        {
        }

        /// <summary>
        /// Entry point for aspect value changes. Values that are not SAspect are ignored silently,
        /// and exceptions from PopulateUI are logged so a bad value cannot break the notification
        /// chain.
        /// </summary>
        protected sealed override void DoAspectValueChanges(SCCAA newSCCAA)
        {
            SAspect newSAspect = newSCCAA as SAspect;

            LogMessages.LogError("DoAspectValueChanges - WirelessDB");

            if (newSAspect != null)
            {
                try
                {
                    PopulateUI(newSAspect);
                }
                catch (Exception e)
                {
                    LogMessages.Exception(e);
                }
            }
        }

        /// <summary>
        /// Rebuilds the whole page from one aspect value. The steps are: adapter warning, radio
        /// warning or normal path, scan button state, grid lock for pending actions, connect
        /// button, view selection and population, OS-specific visibility, connect and disconnect
        /// error dialogs, and finally AdapterStateIsEnabled. The dialogs are modal and shown from
        /// inside this method, so population pauses until the user closes them.
        /// </summary>
        private void PopulateUI(SAspect newSAspect)
        {
            if (newSAspect == null)
            {
                LogMessages.ReportNullArgumentAndThrowException(nameof(newSAspect));
            }

            if (DB_WirelessDisplayPageViewModel_ == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("DB_WirelessDisplayPageViewModel object is null");
            }

            // An aspect that is not a SWirelessDisplay is logged and skipped. S_ then keeps its
            // previous value.
            SWirelessDisplay newS = newSAspect as SWirelessDisplay;
            if (newS == null)
            {
                LogMessages.LogError("Invalid SWirelessDisplay Aspect");
            }
            else
            {
                // A call that arrives while another population is running is dropped, not queued.
                // Only the outer call clears the flag at the end.
                if (!Populating_)
                {
                    Populating_ = true;

                    // S_ is replaced before any helper runs, so FindNumberOfDiscoveredWDs and the
                    // IsSlectedWD checks read the new value.
                    S_ = newS;

                    try
                    {
                        ICaste_ = SGraphicsCaste_.ICaste;
                        sAdapters = ICaste_.GetSAdapters();

                        Populating_ = true;
                        // Starts at -1 so an uncounted state is distinguishable.
                        // FindNumberOfDiscoveredWDs resets it to 0 before counting.
                        int numberOfDiscoveredWDs = -1;

                        LogMessages.LogError("In PopulateUI");

                        // A nonzero adapter state shows a modal warning and empties all four
                        // display collections. Execution then continues to the radio check, so
                        // both warnings can appear in one population.
                        if (0 != S_.AdapterState.AdapterState.Current)
                        {
                            string warningMessage = Localization.Foundation.Private.WirelessDisplay.AdapterWarningMsgContent;
                            string warningTitle = Localization.Foundation.Private.WirelessDisplay.WarningMsgTitle;
                            CCCMessageBox adapterWrongStateWarningMsg = new CCCMessageBox(warningMessage, warningTitle, CCCMessageBox.IMAGEID.WARNING, new long[] { 1L });
                            adapterWrongStateWarningMsg.ShowDialog(DBUI.WPFWindow);

                            if (DB_WirelessDisplayPageViewModel_.WDInfoCollection != null)
                            {
                                DB_WirelessDisplayPageViewModel_.WDInfoCollection.Clear();
                            }

                            if (DB_WirelessDisplayPageViewModel_.NotAvailableWirelessDisplays != null)
                            {
                                DB_WirelessDisplayPageViewModel_.NotAvailableWirelessDisplays.Clear();
                            }

                            if (DB_WirelessDisplayPageViewModel_.AvailableWirelessDisplays != null)
                            {
                                DB_WirelessDisplayPageViewModel_.AvailableWirelessDisplays.Clear();
                            }

                            if (DB_WirelessDisplayPageViewModel_.ConnectedWirelessDisplays != null)
                            {
                                DB_WirelessDisplayPageViewModel_.ConnectedWirelessDisplays.Clear();
                            }
                        }

                        // Radio state 0 shows a warning and counts the displays without building
                        // any view. Only DesktopVistaWin7 also empties the collections and hides
                        // the warning text and scanning image.
                        if (0 == S_.RadioButtonState.RadioButtonState.Current)
                        {
                            string warningMessage = Localization.Foundation.Private.WirelessDisplay.RadioStateWarningMsgContent;
                            string warningTitle = Localization.Foundation.Private.WirelessDisplay.WarningMsgTitle;
                            CCCMessageBox radioStateOffWarningMsg = new CCCMessageBox(warningMessage, warningTitle, CCCMessageBox.IMAGEID.WARNING, new long[] { 1L });
                            radioStateOffWarningMsg.ShowDialog(DBUI.WPFWindow);

                            FindNumberOfDiscoveredWDs(ref numberOfDiscoveredWDs);

                            // Win7
                            if (Utilities.OSType.DesktopVistaWin7 == Utilities.OSVersion)
                            {
                                if (DB_WirelessDisplayPageViewModel_.WDInfoCollection != null)
                                {
                                    DB_WirelessDisplayPageViewModel_.WDInfoCollection.Clear();
                                }

                                if (DB_WirelessDisplayPageViewModel_.NotAvailableWirelessDisplays != null)
                                {
                                    DB_WirelessDisplayPageViewModel_.NotAvailableWirelessDisplays.Clear();
                                }

                                if (DB_WirelessDisplayPageViewModel_.AvailableWirelessDisplays != null)
                                {
                                    DB_WirelessDisplayPageViewModel_.AvailableWirelessDisplays.Clear();
                                }

                                if (DB_WirelessDisplayPageViewModel_.ConnectedWirelessDisplays != null)
                                {
                                    DB_WirelessDisplayPageViewModel_.ConnectedWirelessDisplays.Clear();
                                }

                                DB_WirelessDisplayPageViewModel_.WarningMessage_Visibility = Visibility.Collapsed;
                                DB_WirelessDisplayPageViewModel_.ScanningImageVisibility = Visibility.Collapsed;
                            }
                        }

                        // Normal
                        else
                        {
                            LogMessages.LogError("RadioState is ON");
                            // Radio is on. Count the contiguous discovered displays first, because
                            // the button, scanning image and view population below depend on the
                            // count.
                            FindNumberOfDiscoveredWDs(ref numberOfDiscoveredWDs);
                            // With zero displays or nothing selected, the connect button is
                            // disabled and labeled Connect. A selection below may re-enable it.
                            if((0 == numberOfDiscoveredWDs) || (null == selectedWDInfoPageViewModel))
                            {
                                UpdateConnectDisconnectButton(false, Localization.Foundation.Private.WirelessDisplay.Connect);
                            }

                            // The scanning image is hidden by default and shown again only while a
                            // scan is running and nothing has been found yet.
                            DB_WirelessDisplayPageViewModel_.ScanningImageVisibility = Visibility.Collapsed;

                            // Maps the pair (ScanAvailable, ScanState). (false, true) means
                            // scanning: Stop enabled, and the image shows only when the count is
                            // 0. (true, false) means idle: Rescan enabled. (false, false) means
                            // Stop disabled. (true, true) leaves the button as it was.
                            if (false == S_.WDGenericAction.ScanAvailable.Current && true == (S_.WDGenericAction.ScanState.Current))
                            {
                                DB_WirelessDisplayPageViewModel_.WDsGrid_IsEnabled = true;

                                UpdateScanButton(true, Localization.Foundation.Private.WirelessDisplay.StopScanning);
                                DB_WirelessDisplayPageViewModel_.ScanningImageVisibility = (0 == numberOfDiscoveredWDs) ? Visibility.Visible : Visibility.Collapsed;
                            }
                            else if (true == S_.WDGenericAction.ScanAvailable.Current && false == (S_.WDGenericAction.ScanState.Current))
                            {
                                UpdateScanButton(true, Localization.Foundation.Private.WirelessDisplay.Rescan);
                            }
                            else if (false == S_.WDGenericAction.ScanAvailable.Current && false == (S_.WDGenericAction.ScanState.Current))
                            {
                                UpdateScanButton(false, Localization.Foundation.Private.WirelessDisplay.StopScanning);
                            }
                            // WD_Select() could noT select any WD and then deselect currectly selected WD and hence simply no new selection.
                            // Hence no artificial interuption while user user action not yet completed.
                            // This is for making sure WDsGrid and ConnectDisconnectButton both remain in correct state if no WD is selected.
                            if (null == selectedWDInfoPageViewModel)
                            {
                                DB_WirelessDisplayPageViewModel_.WDsGrid_IsEnabled = true;
                            }

                            // While the selected display's user action is Connect or Disconnect
                            // the grid is locked. Once neither action is current it is unlocked
                            // again.
                            if (null != selectedWDInfoPageViewModel) // Last selected WD
                            {
                                if (IsSlectedWDConnecting() || IsSlectedWDDisconnecting())
                                {
                                    DB_WirelessDisplayPageViewModel_.WDsGrid_IsEnabled = false;
                                }
                                else if (!IsSlectedWDConnecting() && !IsSlectedWDDisconnecting())
                                {
                                    DB_WirelessDisplayPageViewModel_.WDsGrid_IsEnabled = true;
                                }

                                int index = selectedWDInfoPageViewModel.Index;
                                // The button follows the selected display's status.
                                // ConnectedByYourPC gives an enabled Disconnect,
                                // AvailableForConnection an enabled Connect, and any other status
                                // a disabled Connect.
                                WirelessDisplayInfoFeature wirelessDisplayInfoFeature = S_.GetWirelessDisplaysInfoFeature(index);

                                if (wirelessDisplayInfoFeature.WDStatus.Current.WD_DeviceStatus.Equals(WDDeviceStatus.ConnectedByYourPC))
                                {
                                    LogMessages.LogError("About to set button text to Disconnect");
                                    UpdateConnectDisconnectButton(true, Localization.Foundation.Private.WirelessDisplay.Disconnect);
                                }
                                else if (wirelessDisplayInfoFeature.WDStatus.Current.WD_DeviceStatus.Equals(WDDeviceStatus.AvailableForConnection))
                                {
                                    LogMessages.LogError("About to set button text to Connect");
                                    UpdateConnectDisconnectButton(true, Localization.Foundation.Private.WirelessDisplay.Connect);
                                }
                                else
                                {
                                    UpdateConnectDisconnectButton(false, Localization.Foundation.Private.WirelessDisplay.Connect);
                                }
                            }

                            DB_WirelessDisplayPageViewModel_.WDAvailableDisplaysCheckBox_IsEnabled = true;

                            DB_WirelessDisplayPageViewModel_.ViewCollectionComboBox_Visibility = Visibility.Visible;

                            DB_WirelessDisplayPageViewModel_.ViewCollectionComboBox_IsEnabled = true;

                            // The combo box collection is rebuilt every time. Its enabled state
                            // and visibility then follow S_.Active, which overrides the true set
                            // just above.
                            FillViewCollectionComboBox();
                            DB_WirelessDisplayPageViewModel_.ViewCollectionComboBox_IsEnabled = S_.Active;
                            DB_WirelessDisplayPageViewModel_.ViewCollectionComboBox_Visibility = S_.Active ? Visibility.Visible : Visibility.Hidden;

                            // Runs only while no view has been chosen. The saved index picks the
                            // view. A missing or non-numeric setting leaves TryParse at 0, so the
                            // list view is used, while a stored "1" picks the icon view.
                            if (String.Empty.Equals(SelectedView_) && DB_WirelessDisplayPageViewModel_.ViewCollection != null && 0 < DB_WirelessDisplayPageViewModel_.ViewCollection.Count)
                            {
                                int comboBoxSelectedIndex = 0;
                                Int32.TryParse(Settings.ReadSetting(DASHBOARD_REGISTRY_PREFIX, WIRELESS_SELECTED_VIEW), out comboBoxSelectedIndex);

                                SelectedView_ = DB_WirelessDisplayPageViewModel_.ViewCollection[comboBoxSelectedIndex];
                            }

                            // A view is built only when the adapter state is 0 and the radio is
                            // not 0. The radio check repeats the branch condition, so only the
                            // adapter state can stop it here.
                            if ((0 == S_.AdapterState.AdapterState.Current) && (0 != S_.RadioButtonState.RadioButtonState.Current))
                            {
                                if (SelectedView_.Equals(DB_WirelessDisplayPageViewModel_.ViewCollection[0]))
                                {
                                    DB_WirelessDisplayPageViewModel_.ListView_Visibility = Visibility.Visible;
                                    PopulateWDsInfoPageViewModelForListView(numberOfDiscoveredWDs);
                                }
                                else if (SelectedView_.Equals(DB_WirelessDisplayPageViewModel_.ViewCollection[1]))
                                {
                                    DB_WirelessDisplayPageViewModel_.ListView_Visibility = Visibility.Collapsed;
                                    PopulateWDsInfoPageViewModelForIconView(numberOfDiscoveredWDs);
                                }
                                else
                                {
                                    // An unrecognized SelectedView_ is reported as an error. If
                                    // this throws, the catch at the end of the method skips every
                                    // remaining step of this population.
                                    LogMessages.ReportErrorAndThrowException("SelectedView is not initialized yet.");
                                }
                            }

                            // Win7
                            if (Utilities.OSType.DesktopVistaWin7 == Utilities.OSVersion)
                            {
                                // With at least one display, DesktopVistaWin7 hides the
                                // instruction and warning and shows only the grid that matches
                                // SelectedView_.
                                if (0 < numberOfDiscoveredWDs)
                                {
                                    DB_WirelessDisplayPageViewModel_.InstructionTextLabelVisibility = Visibility.Collapsed;

                                    DB_WirelessDisplayPageViewModel_.WarningMessage_Visibility = Visibility.Collapsed;

                                    DB_WirelessDisplayPageViewModel_.ViewCollectionComboBox_IsEnabled = true;

                                    if (SelectedView_.Equals(DB_WirelessDisplayPageViewModel_.ViewCollection[0]))
                                    {
                                        DB_WirelessDisplayPageViewModel_.IConViewGrid_Visibility = Visibility.Collapsed;
                                        DB_WirelessDisplayPageViewModel_.ListView_Visibility = Visibility.Visible;
                                    }
                                    else if (SelectedView_.Equals(DB_WirelessDisplayPageViewModel_.ViewCollection[1]))
                                    {
                                        DB_WirelessDisplayPageViewModel_.IConViewGrid_Visibility = Visibility.Visible;
                                        DB_WirelessDisplayPageViewModel_.ListView_Visibility = Visibility.Collapsed;
                                    }
                                }
                                else
                                {
                                    // With no displays, the instruction label is shown and both
                                    // grids and all controls are disabled. The warning appears
                                    // only when no scan is currently running.
                                    DB_WirelessDisplayPageViewModel_.InstructionTextLabelVisibility = Visibility.Visible;
                                    
                                    if (false == S_.WDGenericAction.ScanState.Current)
                                    {
                                        DB_WirelessDisplayPageViewModel_.WarningMessage_Visibility = Visibility.Visible;
                                    }
                                    else
                                    {
                                        DB_WirelessDisplayPageViewModel_.WarningMessage_Visibility = Visibility.Collapsed;
                                    }

                                    DB_WirelessDisplayPageViewModel_.ViewCollectionComboBox_IsEnabled = false;

                                    DB_WirelessDisplayPageViewModel_.ScanButton_IsEnabled = false;
                                    DB_WirelessDisplayPageViewModel_.ConnectDisconnectButton_IsEnabled = false;

                                    DB_WirelessDisplayPageViewModel_.IConViewGrid_Visibility = Visibility.Collapsed;
                                    DB_WirelessDisplayPageViewModel_.ListView_Visibility = Visibility.Collapsed;
                                }
                            }
                            else
                            {
                                DB_WirelessDisplayPageViewModel_.InstructionTextLabelVisibility = Visibility.Collapsed;
                            }

                            // After a StartScanning request, if scanning is still not available
                            // and the error code is nonzero, the failure is only logged. No dialog
                            // is shown.
                            if ((GenericAction.StartScanning == S_.WDGenericAction.GenericAction.Requested)   // If the last request was Discovery
                               && (false == S_.WDGenericAction.ScanAvailable.Current))                  // AND
                            {
                                // There was an error while discovering the WDs
                                if (0 != S_.WDGenericAction.GenericActionErrorCode.Current)
                                {
                                    string errorMessage = "Discovering process failed.";
                                    string title = "WDs Discovering Warning";
                                    LogMessages.LogError(title + ": " + errorMessage);
                                }
                            }
                            else if ((GenericAction.StopScanning == S_.WDGenericAction.GenericAction.Requested)   // If the last request was Stop Scanning
                                   && (true == S_.WDGenericAction.ScanAvailable.Current)                         // AND
                                   && (0 != S_.WDGenericAction.GenericActionErrorCode.Current))                  //     Error happened 
                            {
                                string errorMessage = "Stop Discovering process failed.";
                                string title = "WDs Discovering Warning";
                                LogMessages.LogError(title + ": " + errorMessage);
                            }


                            // A disabled grid with a selected display means a connect or
                            // disconnect was requested earlier. This block reports its outcome and
                            // unlocks the grid once the display reaches the connected state.
                            if ((null != selectedWDInfoPageViewModel) && // Last selected WD
                                (false == DB_WirelessDisplayPageViewModel_.WDsGrid_IsEnabled))
                            {
                                int index = selectedWDInfoPageViewModel.Index;
                                // Both features are required for the checks below. A missing one
                                // is reported as an error for the selected index.
                                WDUserActionControlFeature wdUserActionControlFeature = S_.GetWirelessDisplaysUserActionControlFeature(index);
                                if (null == wdUserActionControlFeature)
                                {
                                    LogMessages.ReportErrorAndThrowException("Cannot get WDUserActionControlFeature for the WD with selected index = " + index.ToString());
                                }

                                WirelessDisplayInfoFeature wirelessDisplayInfoFeature = S_.GetWirelessDisplaysInfoFeature(index);
                                if (null == wirelessDisplayInfoFeature)
                                {
                                    LogMessages.ReportErrorAndThrowException("Cannot get WirelessDisplayInfoFeature for the WD with selected index = " + index.ToString());
                                }

                                if (WDUserAction.Connect == wdUserActionControlFeature.WD_UserAction.Current)
                                {
                                    // Windows 10
                                    if (Utilities.OSType.OS_TYPE_WIN8 == Utilities.OSVersion)
                                    {
                                        if (WDDeviceStatus.AvailableForConnection == wirelessDisplayInfoFeature.WDStatus.Current.WD_DeviceStatus)// About to connect but not actually connected
                                            // This is to avoid pairing window getting open during scan and trying to connect again by scan
                                        {
                                            // A nonzero connect error code shows a modal error.
                                            // Otherwise the pairing state decides whether the
                                            // pairing dialog is needed.
                                            if (0 != wdUserActionControlFeature.WD_ConnectActionErrorCode.Current)// Some error while connection
                                            {
                                                string errorMessage = Localization.Foundation.Private.WirelessDisplay.ConnectionFailureWarningMsgContent;
                                                string title = Localization.Foundation.Private.WirelessDisplay.WarningMsgTitle;
                                                CCCMessageBox cccErrorMessage = new CCCMessageBox(errorMessage, title, CCCMessageBox.IMAGEID.ERROR, new long[] { 1L });
                                                cccErrorMessage.ShowDialog(DBUI.WPFWindow);
                                            }
                                            else
                                            {
                                                var wirelessDisplayPairingControlFeature = S_.GetWirelessDisplaysPairingControlFeature(index);
                                                if (0 != wirelessDisplayPairingControlFeature.WD_PairingErrorStatus.Current)
                                                {
                                                    LogMessages.LogError("Pairing Process for the selected WD failed!");
                                                }
                                                else if ((PairingCapability.PinNumber == wirelessDisplayPairingControlFeature.WD_PairingCapability.Current) && (wirelessDisplayPairingControlFeature.WD_PinNumber.Requested.Equals(String.Empty)) ||    // PIN based WD
                                                         (PairingCapability.PushButton == wirelessDisplayPairingControlFeature.WD_PairingCapability.Current) && (false == wirelessDisplayPairingControlFeature.WD_PushedButton.Requested))                   // Push Button based WD
                                                {
                                                    // Timeout in seconds passed to the pairing dialog.
                                                    // The dialog gets S_ and the index so it can write
                                                    // the PIN or push state itself.
                                                    int timer = 60;     // 60 seconds

                                                    DB_WPSConnectingProcessDlg dlg = new DB_WPSConnectingProcessDlg(S_, index, timer);
                                                    dlg.Owner = DBUI.WPFWindow;
                                                    dlg.ShowDialog();
                                                }
                                            }
                                        }
                                        // else WD is in Connected state
                                    }
                                }
                                else if (WDUserAction.Disconnect == wdUserActionControlFeature.WD_UserAction.Current)
                                {
                                    // A disconnect error is shown only while the display still
                                    // reports ConnectedByYourPC. If the disconnect completed,
                                    // nothing is shown.
                                    if (WDDeviceStatus.ConnectedByYourPC == wirelessDisplayInfoFeature.WDStatus.Current.WD_DeviceStatus)    // About to dis-connect but not actually dis-connected
                                        // This is to avoid pairing window getting open during scan and trying to connect again by scan
                                    {
                                        if (0 != wdUserActionControlFeature.WD_DisconnectActionErrorCode.Current)// Some error while dis-connection
                                        {
                                            string errorMessage = Localization.Foundation.Private.WirelessDisplay.DisconnectionFailureWarningMsgContent;
                                            string title = Localization.Foundation.Private.WirelessDisplay.WarningMsgTitle;
                                            CCCMessageBox cccErrorMessage = new CCCMessageBox(errorMessage, title, CCCMessageBox.IMAGEID.ERROR, new long[] { 1L });
                                            cccErrorMessage.ShowDialog(DBUI.WPFWindow);
                                        }
                                    }
                                }

                                // Some error when trying to connect/dis-connect
                                // In either case enable the UI
                                if (WDDeviceStatus.ConnectedByYourPC == wirelessDisplayInfoFeature.WDStatus.Current.WD_DeviceStatus) //WD is in connected state
                                {
                                    // Reaching ConnectedByYourPC unlocks the grid. A connect error
                                    // code still set at that point is also shown to the user.
                                    DB_WirelessDisplayPageViewModel_.WDsGrid_IsEnabled = true;
                                    if (0 != wdUserActionControlFeature.WD_ConnectActionErrorCode.Current)
                                    {
                                        string errorMessage = Localization.Foundation.Private.WirelessDisplay.ConnectionFailureWarningMsgContent;
                                        string title = Localization.Foundation.Private.WirelessDisplay.WarningMsgTitle;
                                        CCCMessageBox cccErrorMessage = new CCCMessageBox(errorMessage, title, CCCMessageBox.IMAGEID.ERROR, new long[] { 1L });
                                        cccErrorMessage.ShowDialog(DBUI.WPFWindow);

                                    }
                                }
                            }
                            else if ((Utilities.OSType.DesktopVistaWin7 == Utilities.OSVersion) && (null != selectedWDInfoPageViewModel) &&     // Win7
                                     (DB_WirelessDisplayPageViewModel_.WDsGrid_IsEnabled))                                  // Last selected WD
                            {
                                int index = selectedWDInfoPageViewModel.Index;
                                var wdUserActionControlFeature = S_.GetWirelessDisplaysUserActionControlFeature(index);
                                if (wdUserActionControlFeature != null)
                                {
                                    if (wdUserActionControlFeature.WD_UserAction.Current.Equals(WDUserAction.Undefined) && 0 != wdUserActionControlFeature.WD_ConnectActionErrorCode.Current)   // No action is in progress
                                    {
                                        string errorMessage = Localization.Foundation.Private.WirelessDisplay.ConnectionFailureWarningMsgContent;
                                        string title = Localization.Foundation.Private.WirelessDisplay.WarningMsgTitle;
                                        CCCMessageBox cccErrorMessage = new CCCMessageBox(errorMessage, title, CCCMessageBox.IMAGEID.ERROR, new long[] { 1L });
                                        cccErrorMessage.ShowDialog(DBUI.WPFWindow);
                                    }
                                }
                            }
                        }

                        // True only when the adapter state is 0 and the radio state is exactly 1.
                        // For example, radio 2 counts as on in the branch above but gives false
                        // here.
                        DB_WirelessDisplayPageViewModel_.AdapterStateIsEnabled = (S_.AdapterState.AdapterState.Current == 0 && 1 == S_.RadioButtonState.RadioButtonState.Current);
                    }
                    catch (Exception e)
                    {
                        LogMessages.Exception(e);
                    }

                    // Runs only in the call that set the flag, so a skipped nested call leaves it
                    // set. This keeps the flag from staying set, which would block every later refresh.
                    Populating_ = false;
                }
            }
        }

        /// <summary>
        /// Builds a transaction delegate and runs it through the tree root with this controller
        /// passed in. The delegate clears the related leaf nodes on every page of the shown page's
        /// leaf node, then adds each leaf named in RelatedLeafNodes_ that the root can find. A null
        /// page does nothing.
        /// </summary>
        private void UpdateRelatedLeafNodes(IDBTreePage currentPage)
        {
            TransactionUpdater updateRelatedLeavesTransaction = null;
            if (currentPage != null)
            {
                IDBTreeNodeRoot root = currentPage.Root;

                // The controller is captured in a local and passed to UpdateTransaction as its
                // first argument.
                DB_WirelessDisplayPageViewModelController DB_WirelessDisplayPVC = this; // CAPTURE
                if (updateRelatedLeavesTransaction == null)
                {
                    updateRelatedLeavesTransaction = delegate (object[] usused)
                    {
                        // Existing related leaf nodes are cleared first, so repeated shows replace
                        // the list instead of appending duplicates.
                        foreach (IDBTreePage page in currentPage.LeafNode.IDBTreePages)
                        {
                            if (page != null)
                            {
                                page.ClearRelatedLeafNodes();
                            }
                        }

                        if (RelatedLeafNodes_ != null)
                        {

                            foreach (string leafNodeName in RelatedLeafNodes_)
                            {
                                // Names that FindLeaf cannot resolve are skipped. The remaining
                                // leaves are added to every non-null page.
                                IDBTreeNodeLeaf relatedLeaf = currentPage.Root.FindLeaf(leafNodeName, true);
                                if (relatedLeaf != null)
                                {
                                    foreach (IDBTreePage page in currentPage.LeafNode.IDBTreePages)
                                    {
                                        if (page != null)
                                        {
                                            page.AddRelatedLeafNode(relatedLeaf);
                                        }
                                    }
                                }
                            }
                        }
                    };
                }

                root.UpdateTransaction(DB_WirelessDisplayPVC, updateRelatedLeavesTransaction, null);
            }
        }

        /// <summary>
        /// Creates a fresh two-item collection, localized List then Icon, on every call. The
        /// selection becomes List when SelectedView_ is empty or equals List, and Icon otherwise,
        /// so an unmatched name falls to Icon.
        /// </summary>
        private void FillViewCollectionComboBox()
        {
            ObservableCollection<string> viewCollection = new ObservableCollection<string>();
            viewCollection.Add(Localization.Foundation.Private.WirelessDisplay.List);
            viewCollection.Add(Localization.Foundation.Private.WirelessDisplay.Icon);

            if (DB_WirelessDisplayPageViewModel_ != null)
            {
                DB_WirelessDisplayPageViewModel_.ViewCollection = viewCollection;
                DB_WirelessDisplayPageViewModel_.ViewCollectionComboBox_SelectedItem = (SelectedView_.Equals(viewCollection[0]) || string.Empty.Equals(SelectedView_)) ? viewCollection[0] : viewCollection[1];
            }
        }

        /// <summary>
        /// Counts leading slots up to MaxNumOfWDs whose MAC address is non-null and non-empty, and
        /// stops at the first blank MAC. A null feature is skipped without stopping. For example,
        /// MACs [a, b, "", c] give 2. On an exception the count reached so far is kept and the
        /// exception is logged.
        /// </summary>
        private void FindNumberOfDiscoveredWDs(ref int NumberOfDiscoveredWDs)
        {
            try
            {
                NumberOfDiscoveredWDs = 0;

                if (S_ != null)
                {
                    for (int index = 0; index < S_.MaxNumOfWDs.Value.Current; index++)
                    {
                        WirelessDisplayInfoFeature wirelessDisplayInfoFeature = S_.GetWirelessDisplaysInfoFeature(index);
                        if (wirelessDisplayInfoFeature != null)
                        {
                            if (null == wirelessDisplayInfoFeature.WDInfo.Current.WD_MACAddress)
                            {
                                break;
                            }

                            if (wirelessDisplayInfoFeature.WDInfo.Current.WD_MACAddress.Equals(string.Empty))
                            {
                                break;
                            }

                            NumberOfDiscoveredWDs++;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Scans every slot up to MaxNumOfWDs without stopping at blank entries. Returns true at
        /// the first ConnectedByYourPC status. Exceptions are logged and give false.
        /// </summary>
        private bool IsThereAConnectedWD()
        {
            bool retVal = false;
            try
            {
                if (S_ != null)
                {
                    for (int index = 0; index < S_.MaxNumOfWDs.Value.Current; index++)
                    {
                        WirelessDisplayInfoFeature wirelessDisplayInfoFeature = S_.GetWirelessDisplaysInfoFeature(index);
                        if (wirelessDisplayInfoFeature != null)
                        {
                            if (wirelessDisplayInfoFeature.WDStatus.Current.WD_DeviceStatus.Equals(WDDeviceStatus.ConnectedByYourPC))
                            {
                                retVal = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            return retVal;
        }

        /// <summary>
        /// Same scan as IsThereAConnectedWD, but it looks for the first AvailableForConnection
        /// status.
        /// </summary>
        private bool IsThereAnAvailableWD()
        {
            bool retVal = false;
            try
            {
                if (S_ != null)
                {
                    for (int index = 0; index < S_.MaxNumOfWDs.Value.Current; index++)
                    {
                        WirelessDisplayInfoFeature wirelessDisplayInfoFeature = S_.GetWirelessDisplaysInfoFeature(index);
                        if (wirelessDisplayInfoFeature != null)
                        {
                            if (wirelessDisplayInfoFeature.WDStatus.Current.WD_DeviceStatus.Equals(WDDeviceStatus.AvailableForConnection))
                            {
                                retVal = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            return retVal;
        }

        /// <summary>
        /// Rebuilds WDInfoCollection from slots 0 to NumberOfDiscoveredWDs-1 and replaces the whole
        /// collection instead of editing it in place. Each item gets the rename command, the three
        /// thresholds and the rename flag. The column width is then zeroed or restored. Exceptions
        /// inside are logged, leaving the collection cleared or partly rebuilt.
        /// </summary>
        private void PopulateWDsInfoPageViewModelForListView(int NumberOfDiscoveredWDs)
        {
            if (S_ == null || NumberOfDiscoveredWDs < 0)
            {
                LogMessages.ReportNullArgumentAndThrowException("Cannot populate DB_WDInfoPageViewModel objects");
            }

            bool hideSignalStrengthColumn = true;

            try
            {
                if (DB_WirelessDisplayPageViewModel_ != null)
                {
                    if (DB_WirelessDisplayPageViewModel_.WDInfoCollection != null)
                    {
                        DB_WirelessDisplayPageViewModel_.WDInfoCollection.Clear();
                    }

                    List<DB_WDInfoPageViewModel> wdInfoPageViewModel = new List<DB_WDInfoPageViewModel>();
                    for (int index = 0; index < NumberOfDiscoveredWDs; index++)
                    {
                        WirelessDisplayInfoFeature wirelessDisplayInfoFeature = S_.GetWirelessDisplaysInfoFeature(index);
                        if (wirelessDisplayInfoFeature == null)
                        {
                            LogMessages.ReportErrorAndThrowException("Cannot retreive WirelessDisplayInfoFeature for WD under the index = " + index.ToString());
                        }

                        // The signal value is checked before the checkbox filter, so a display
                        // filtered out below can still make the column visible. Any value other
                        // than -1000 shows the column.
                        if (ShowSignalStrengthColumn_)
                        {
                            if (-1000f != wirelessDisplayInfoFeature.WDStatus.Current.WD_SignalStrength)
                            {
                                hideSignalStrengthColumn = false;
                            }
                        }

                        // When the checkbox is set, only AvailableForConnection displays become
                        // rows.
                        if(WDAvailableDisplaysCheckBoxState_)
                        {
                            if(false == wirelessDisplayInfoFeature.WDStatus.Current.WD_DeviceStatus.Equals(WDDeviceStatus.AvailableForConnection))
                            {
                                continue;
                            }
                        }

                        // Only the row for the selected index can start selected, and only while
                        // that display's user action is Connect.
                        bool selectionStatus = false;
                        if ((null != selectedWDInfoPageViewModel) && (index == selectedWDInfoPageViewModel.Index))
                        {
                            selectionStatus = IsSlectedWDConnecting();
                        }

                        DB_WDInfoPageViewModel newWDInfoPageViewModel = new DB_WDInfoPageViewModel(wirelessDisplayInfoFeature, index, selectionStatus);
                        newWDInfoPageViewModel.WDName_TextChangedCommand = new RelayCommand(OnWirelessDisplayNameChangedCommand);
                        newWDInfoPageViewModel.WDName = newWDInfoPageViewModel.WDName;  // Initialize string, to be displayed on TextBox
                        
                        newWDInfoPageViewModel.SignalStrengthLevel_1 = SignalStrengthLevel1_;
                        newWDInfoPageViewModel.SignalStrengthLevel_2 = SignalStrengthLevel2_;
                        newWDInfoPageViewModel.SignalStrengthLevel_3 = SignalStrengthLevel3_;
                        
                        newWDInfoPageViewModel.EnableChangeDeviceName = EnableChangeDeviceName_;

                        wdInfoPageViewModel.Add(newWDInfoPageViewModel);
                    }

                    // The new ObservableCollection replaces the old one, so the binding sees one
                    // complete list rather than many per-item change events.
                    DB_WirelessDisplayPageViewModel_.WDInfoCollection = new ObservableCollection<DB_WDInfoPageViewModel>(wdInfoPageViewModel);

                    // Width 0 hides the column. Otherwise the closure puts back the width captured
                    // in the constructor.
                    if(hideSignalStrengthColumn)
                    {
                        DB_WirelessDisplayPageViewModel_.SignalStrengthColumn_Width = 0;
                    }
                    else
                    {
                        RestoreSignalStrengthColumnWidth_();
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Sorts the first NumberOfDiscoveredWDs slots into three groups. Busy, SignalLow and
        /// Undefined go to not-available with the disabled icon. Displays with a non-empty MAC go
        /// to connected or available according to their status. Any other status is left out. The
        /// checkbox does not filter here and only hides the not-available group.
        /// </summary>
        private void PopulateWDsInfoPageViewModelForIconView(int NumberOfDiscoveredWDs)
        {
            if (S_ == null || NumberOfDiscoveredWDs < 0)
            {
                LogMessages.ReportNullArgumentAndThrowException("Cannot populate DB_WDInfoPageViewModel objects");
            }

            try
            {
                if (DB_WirelessDisplayPageViewModel_ != null)
                {
                    if (DB_WirelessDisplayPageViewModel_.ConnectedWirelessDisplays != null)
                    {
                        DB_WirelessDisplayPageViewModel_.ConnectedWirelessDisplays.Clear();
                    }

                    if (DB_WirelessDisplayPageViewModel_.AvailableWirelessDisplays != null)
                    {
                        DB_WirelessDisplayPageViewModel_.AvailableWirelessDisplays.Clear();
                    }

                    if (DB_WirelessDisplayPageViewModel_.NotAvailableWirelessDisplays != null)
                    {
                        DB_WirelessDisplayPageViewModel_.NotAvailableWirelessDisplays.Clear();
                    }

                    List<DB_WDInfoPageViewModel> connectedWDInfoPageViewModel = new List<DB_WDInfoPageViewModel>();
                    List<DB_WDInfoPageViewModel> availableWDInfoPageViewModel = new List<DB_WDInfoPageViewModel>();
                    List<DB_WDInfoPageViewModel> notAvailableWDInfoPageViewModel = new List<DB_WDInfoPageViewModel>();
                    for (int index = 0; index < NumberOfDiscoveredWDs; index++)
                    {
                        WirelessDisplayInfoFeature wirelessDisplayInfoFeature = S_.GetWirelessDisplaysInfoFeature(index);
                        if (wirelessDisplayInfoFeature == null)
                        {
                            LogMessages.ReportErrorAndThrowException("Cannot retreive WirelessDisplayInfoFeature for WD under the index = " + index.ToString());
                        }

                        bool selectionStatus = false;
                        if ((null != selectedWDInfoPageViewModel) && (index == selectedWDInfoPageViewModel.Index))
                        {
                            selectionStatus = IsSlectedWDConnecting();
                        }

                        DB_WDInfoPageViewModel newWDInfoPageViewModel = new DB_WDInfoPageViewModel(wirelessDisplayInfoFeature, index, selectionStatus);
                        newWDInfoPageViewModel.WDName_TextChangedCommand = new RelayCommand<DB_WDInfoPageViewModel>(OnWirelessDisplayNameChangedCommand);
                        newWDInfoPageViewModel.WDName = newWDInfoPageViewModel.WDName; // Initialize string

                        // These three statuses take priority over the MAC check, so such a display
                        // is listed as not available even if its MAC is empty.
                        if (wirelessDisplayInfoFeature.WDStatus.Current.WD_DeviceStatus == WDDeviceStatus.Busy ||
                            wirelessDisplayInfoFeature.WDStatus.Current.WD_DeviceStatus == WDDeviceStatus.SignalLow||
                            wirelessDisplayInfoFeature.WDStatus.Current.WD_DeviceStatus == WDDeviceStatus.Undefined)
                        {
                            newWDInfoPageViewModel.WDIsSelected_Command = new RelayCommand<DB_WDInfoPageViewModel>(OnWirelessDisplay_SelectionChangedCommand);
                            newWDInfoPageViewModel.EnableDisableWDIcon = DBUI.FindResource("DisplayDFPDisabledIcon") as DataTemplate;
                            notAvailableWDInfoPageViewModel.Add(newWDInfoPageViewModel);
                        }
                        else
                        {
                            if (false == string.Empty.Equals(wirelessDisplayInfoFeature.WDInfo.Current.WD_MACAddress))
                            {
                                // Only connected displays show the left-to-right signal visual.
                                // Available displays set it to Collapsed below.
                                if (wirelessDisplayInfoFeature.WDStatus.Current.WD_DeviceStatus == WDDeviceStatus.ConnectedByYourPC)
                                {
                                    newWDInfoPageViewModel.WDIsSelected_Command = new RelayCommand<DB_WDInfoPageViewModel>(OnWirelessDisplay_SelectionChangedCommand);

                                    newWDInfoPageViewModel.WDSignalLeftToRightVisibility = Visibility.Visible;
                                    newWDInfoPageViewModel.EnableDisableWDIcon = DBUI.FindResource("DisplayDFPIcon") as DataTemplate;
                                    connectedWDInfoPageViewModel.Add(newWDInfoPageViewModel);
                                }
                            }

                            if (false == string.Empty.Equals(wirelessDisplayInfoFeature.WDInfo.Current.WD_MACAddress))
                            {
                                if (wirelessDisplayInfoFeature.WDStatus.Current.WD_DeviceStatus == WDDeviceStatus.AvailableForConnection)
                                {
                                    newWDInfoPageViewModel.WDIsSelected_Command = new RelayCommand<DB_WDInfoPageViewModel>(OnWirelessDisplay_SelectionChangedCommand);

                                    newWDInfoPageViewModel.WDSignalLeftToRightVisibility = Visibility.Collapsed;
                                    newWDInfoPageViewModel.EnableDisableWDIcon = DBUI.FindResource("DisplayDFPIcon") as DataTemplate;
                                    availableWDInfoPageViewModel.Add(newWDInfoPageViewModel);
                                }
                            }
                        }

                        newWDInfoPageViewModel.EnableChangeDeviceName = EnableChangeDeviceName_;

                    }
                    DB_WirelessDisplayPageViewModel_.ConnectedWirelessDisplays = new ObservableCollection<DB_WDInfoPageViewModel>(connectedWDInfoPageViewModel);
                    DB_WirelessDisplayPageViewModel_.AvailableWirelessDisplays = new ObservableCollection<DB_WDInfoPageViewModel>(availableWDInfoPageViewModel);
                    DB_WirelessDisplayPageViewModel_.NotAvailableWirelessDisplays = new ObservableCollection<DB_WDInfoPageViewModel>(notAvailableWDInfoPageViewModel);

                    // The checkbox state is reapplied after every rebuild, so a rebuild does not
                    // bring back a group the user hid.
                    if (WDAvailableDisplaysCheckBoxState_)
                    {
                        DB_WirelessDisplayPageViewModel_.NotAvailableWDs_WDPaletteVisibility = Visibility.Hidden;
                        DB_WirelessDisplayPageViewModel_.NotAvailableWDsLabelVisibility = Visibility.Hidden;
                    }
                    else
                    {
                        DB_WirelessDisplayPageViewModel_.NotAvailableWDs_WDPaletteVisibility = Visibility.Visible;
                        DB_WirelessDisplayPageViewModel_.NotAvailableWDsLabelVisibility = Visibility.Visible;
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Looks for the display whose DisplayID equals the wireless display's ID on each active
        /// adapter. An enabled display with an adapter index gives ConnectedAndEnabled, a disabled
        /// one with an index gives an empty string, and index -1 gives ConnectedAndDisabled. The
        /// breaks leave only the inner loop, so a match on a later adapter overwrites the result.
        /// </summary>
        private string GetCurrentWDState(WirelessDisplayInfoFeature currWDInfoFeature)
        {
            string WDState = string.Empty;
            SAdapter[] sAdapters = IGraphicsCaste_.GetSAdapters();
            foreach(SAdapter sAdapter in sAdapters)
            {
                SGraphicsAdapter sGraphicsAdapter = sAdapter as SGraphicsAdapter;
                // sGraphicsAdapter comes from an 'as' cast and is dereferenced only for active
                // adapters.
                if(sAdapter.Active)
                {
                    var displaysInfoList = sGraphicsAdapter.DisplaysManagerInfo.GetAvailableDisplays();
                    foreach (DisplayInfo currDisplayInfo in displaysInfoList)
                    {
                        var displayIDInfo = currDisplayInfo.DisplayID;
                        if (displayIDInfo.Equals(currWDInfoFeature.WDInfo.Current.WD_DisplayIDInfo))
                        {
                            if (-1 != currDisplayInfo.AdapterIndex && currDisplayInfo.DisplayStatus == true)
                            {
                                WDState = Localization.Foundation.Private.WirelessDisplay.ConnectedAndEnabled;
                                break;
                            }
                            else if (-1 != currDisplayInfo.AdapterIndex)
                            {
                                break;
                            }
                            else
                            {
                                WDState = Localization.Foundation.Private.WirelessDisplay.ConnectedAndDisabled;
                                break;
                            }
                        }
                    }
                }
            }
            return WDState;
        }

        /// <summary>
        /// True when the selected display's current user action is Connect. It relies on S_ having
        /// been populated and on the feature existing for that index.
        /// </summary>
        private bool IsSlectedWDConnecting()
        {
            bool retVal = false;
            if (null != selectedWDInfoPageViewModel)
            {
                int index = selectedWDInfoPageViewModel.Index;
                var wdUserActionControlFeature = S_.GetWirelessDisplaysUserActionControlFeature(index);

                if (wdUserActionControlFeature.WD_UserAction.Current.Equals(WDUserAction.Connect))
                {
                    retVal = true;
                }
                LogMessages.LogError("In IsSlectedWDConnecting; selected WD is connecting?" + retVal.ToString());
            }

            return retVal;
        }

        /// <summary>
        /// Mirror of IsSlectedWDConnecting that tests for a current Disconnect action.
        /// </summary>
        private bool IsSlectedWDDisconnecting()
        {
            bool retVal = false;
            if (null != selectedWDInfoPageViewModel)
            {
                int index = selectedWDInfoPageViewModel.Index;
                var wdUserActionControlFeature = S_.GetWirelessDisplaysUserActionControlFeature(index);

                if (wdUserActionControlFeature.WD_UserAction.Current.Equals(WDUserAction.Disconnect))
                {
                    retVal = true;
                }
                LogMessages.LogError("In IsSlectedWDConnecting; selected WD is disconnecting?" + retVal.ToString());
            }

            return retVal;
        }

        /// <summary>
        /// Keeps single selection in the icon view by clearing DisplayIsSelected on every item in
        /// the three groups that is not Equal to the current selection.
        /// </summary>
        private void DeselectAnotherWDIfAnyAlreadySelected()
        {
            if (DB_WirelessDisplayPageViewModel_ != null)
            {
                if (DB_WirelessDisplayPageViewModel_.ConnectedWirelessDisplays != null)
                {
                    for (int wdIndex = 0; wdIndex < DB_WirelessDisplayPageViewModel_.ConnectedWirelessDisplays.Count; wdIndex++)
                    {
                        if (false == DB_WirelessDisplayPageViewModel_.ConnectedWirelessDisplays[wdIndex].Equals(selectedWDInfoPageViewModel))
                        {
                            if (true == DB_WirelessDisplayPageViewModel_.ConnectedWirelessDisplays[wdIndex].DisplayIsSelected)
                            {
                                DB_WirelessDisplayPageViewModel_.ConnectedWirelessDisplays[wdIndex].DisplayIsSelected = false;
                            }
                        }
                    }
                }

                if (DB_WirelessDisplayPageViewModel_.AvailableWirelessDisplays != null)
                {
                    for (int wdIndex = 0; wdIndex < DB_WirelessDisplayPageViewModel_.AvailableWirelessDisplays.Count; wdIndex++)
                    {
                        if (false == DB_WirelessDisplayPageViewModel_.AvailableWirelessDisplays[wdIndex].Equals(selectedWDInfoPageViewModel))
                        {
                            if (true == DB_WirelessDisplayPageViewModel_.AvailableWirelessDisplays[wdIndex].DisplayIsSelected)
                            {
                                DB_WirelessDisplayPageViewModel_.AvailableWirelessDisplays[wdIndex].DisplayIsSelected = false;
                            }
                        }
                    }
                }

                if (DB_WirelessDisplayPageViewModel_.NotAvailableWirelessDisplays != null)
                {
                    for (int wdIndex = 0; wdIndex < DB_WirelessDisplayPageViewModel_.NotAvailableWirelessDisplays.Count; wdIndex++)
                    {
                        if (false == DB_WirelessDisplayPageViewModel_.NotAvailableWirelessDisplays[wdIndex].Equals(selectedWDInfoPageViewModel))
                        {
                            if (true == DB_WirelessDisplayPageViewModel_.NotAvailableWirelessDisplays[wdIndex].DisplayIsSelected)
                            {
                                DB_WirelessDisplayPageViewModel_.NotAvailableWirelessDisplays[wdIndex].DisplayIsSelected = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Toggles scanning from the (ScanAvailable, ScanState) pair. Idle becomes a StartScanning
        /// request, and scanning becomes a StopScanning request. Any other pair does nothing. The
        /// button text changes before Put, and the next population corrects it from the reported
        /// state.
        /// </summary>
        private void OnScanButton_Command(object param)
        {
            if (DB_WirelessDisplayPageViewModel_ != null)
            {
                if (true == S_.WDGenericAction.ScanAvailable.Current && false == S_.WDGenericAction.ScanState.Current)
                {
                    S_.WDGenericAction.GenericAction.Requested = GenericAction.StartScanning;

                    DB_WirelessDisplayPageViewModel_.ScanButton_Text = Localization.Foundation.Private.WirelessDisplay.StopScanning;

                    Put(S_);
                }
                else if (false == S_.WDGenericAction.ScanAvailable.Current && true == S_.WDGenericAction.ScanState.Current)
                {
                    S_.WDGenericAction.GenericAction.Requested = GenericAction.StopScanning;

                    DB_WirelessDisplayPageViewModel_.ScanButton_Text = Localization.Foundation.Private.WirelessDisplay.Rescan;

                    Put(S_);
                }
            }
        }

        /// <summary>
        /// Sets the scan button's enabled state and text together. A null text is reported before
        /// anything is set.
        /// </summary>
        private void UpdateScanButton(bool isEnabled, string scanButtonText)
        {
            if (scanButtonText == null)
            {
                LogMessages.ReportNullArgumentAndThrowException(nameof(scanButtonText));
            }

            if (DB_WirelessDisplayPageViewModel_ != null)
            {
                DB_WirelessDisplayPageViewModel_.ScanButton_IsEnabled = isEnabled;
                DB_WirelessDisplayPageViewModel_.ScanButton_Text = scanButtonText;
            }
        }

        /// <summary>
        /// Requests Disconnect only when the status is ConnectedByYourPC and the button reads
        /// Disconnect. It requests Connect only when the status is AvailableForConnection and the
        /// button reads Connect. Matching the status to the label stops a stale label from sending
        /// the wrong request. The grid stays locked until a later population sees the action
        /// finish.
        /// </summary>
        private void OnConnectDisconnectButton_Command(object param)
        {
            if (param == null)
            {
                LogMessages.LogError("Connect pressed");
            }

            if (DB_WirelessDisplayPageViewModel_ != null)
            {
                if (null != selectedWDInfoPageViewModel)
                {
                    int index = selectedWDInfoPageViewModel.Index;
                    // A negative index is reported as an error before it is used to fetch
                    // features.
                    if (index < 0)
                    {
                        LogMessages.ReportErrorAndThrowException("Index of the selected WD is wrong: " + index.ToString());
                    }

                    WirelessDisplayInfoFeature wirelessDisplayInfoFeature = S_.GetWirelessDisplaysInfoFeature(index);
                    WDUserActionControlFeature wdUserActionControlFeature = S_.GetWirelessDisplaysUserActionControlFeature(index);
                    
                    WDStatusStruct wdStatus = wirelessDisplayInfoFeature.WDStatus.Current;
                    if (wdStatus.WD_DeviceStatus.Equals(WDDeviceStatus.ConnectedByYourPC) && DB_WirelessDisplayPageViewModel_.ConnectDisconnectButton_Text.Equals(Localization.Foundation.Private.WirelessDisplay.Disconnect))
                    {
                        wdUserActionControlFeature.WD_UserAction.Requested = WDUserAction.Disconnect;
                        DB_WirelessDisplayPageViewModel_.WDsGrid_IsEnabled = false;

                        Put(S_);
                    }
                    else if (wirelessDisplayInfoFeature.WDStatus.Current.WD_DeviceStatus.Equals(WDDeviceStatus.AvailableForConnection) && DB_WirelessDisplayPageViewModel_.ConnectDisconnectButton_Text.Equals(Localization.Foundation.Private.WirelessDisplay.Connect))
                    {
                        wdUserActionControlFeature.WD_UserAction.Requested = WDUserAction.Connect;
                        DB_WirelessDisplayPageViewModel_.WDsGrid_IsEnabled = false;

                        LogMessages.LogError("Connected pressed, about to cal DoPut");
                        Put(S_);
                    }
                }
            }
        }
        /// <summary>
        /// Applies the connect button's enabled state and label in one place. The connect handler
        /// later compares that label with the device status.
        /// </summary>
        private void UpdateConnectDisconnectButton(bool isEnabled, string connectDisconnectButtonText)
        {
            if (connectDisconnectButtonText == null)
            {
                LogMessages.ReportNullArgumentAndThrowException(nameof(connectDisconnectButtonText));
            }

            if (DB_WirelessDisplayPageViewModel_ != null)
            {
                DB_WirelessDisplayPageViewModel_.ConnectDisconnectButton_IsEnabled = isEnabled;
                DB_WirelessDisplayPageViewModel_.ConnectDisconnectButton_Text = connectDisconnectButtonText;
            }
        }

        /// <summary>
        /// Stores the checkbox state. In the icon view, only the not-available group's visibility
        /// changes. The list view must be rebuilt, because there the filter is applied while rows
        /// are created.
        /// </summary>
        private void OnWDAvailableDisplaysCheckBox_Command(object param)              
        {
            if (DB_WirelessDisplayPageViewModel_ != null)
            {
                WDAvailableDisplaysCheckBoxState_ = DB_WirelessDisplayPageViewModel_.WDAvailableDisplaysCheckBox_IsChecked;

                if (WDAvailableDisplaysCheckBoxState_)
                {
                    if (SelectedView_.Equals(DB_WirelessDisplayPageViewModel_.ViewCollection[1]))  // Icon view
                    {
                        DB_WirelessDisplayPageViewModel_.NotAvailableWDs_WDPaletteVisibility = Visibility.Hidden;
                        DB_WirelessDisplayPageViewModel_.NotAvailableWDsLabelVisibility = Visibility.Hidden;
                    }
                    else if (SelectedView_.Equals(DB_WirelessDisplayPageViewModel_.ViewCollection[0]))  // List view
                    {
                        int numberOfDiscoveredWDs = -1;
                        FindNumberOfDiscoveredWDs(ref numberOfDiscoveredWDs);
                        PopulateWDsInfoPageViewModelForListView(numberOfDiscoveredWDs);
                    }
                }
                else
                {
                    if (SelectedView_.Equals(DB_WirelessDisplayPageViewModel_.ViewCollection[1]))  // Icon view
                    {
                        DB_WirelessDisplayPageViewModel_.NotAvailableWDs_WDPaletteVisibility = Visibility.Visible;
                        DB_WirelessDisplayPageViewModel_.NotAvailableWDsLabelVisibility = Visibility.Visible;
                    }
                    else if (SelectedView_.Equals(DB_WirelessDisplayPageViewModel_.ViewCollection[0]))  // List view
                    {
                        int numberOfDiscoveredWDs = -1;
                        FindNumberOfDiscoveredWDs(ref numberOfDiscoveredWDs);
                        PopulateWDsInfoPageViewModelForListView(numberOfDiscoveredWDs);
                    }
                }
            }
        }

        /// <summary>
        /// Changes the active view, rebuilds its collections and shows its grid only when at least
        /// one display was counted. The index is saved only outside PopulateUI, so selection
        /// changes raised while a population runs are not written back.
        /// </summary>
        private void OnViewCollectionComboBox_SelectionChangedCommand(object param)
        {
            if (param == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("OnViewCollectionComboBox_SelectionChangedCommand object is null");
            }

            if (DB_WirelessDisplayPageViewModel_ != null)
            {
                SelectedView_ = DB_WirelessDisplayPageViewModel_.ViewCollectionComboBox_SelectedItem;

                int numberOfDiscoveredWDs = -1;
                FindNumberOfDiscoveredWDs(ref numberOfDiscoveredWDs);

                int comboBoxSelectedIndex = 0;
                if (DB_WirelessDisplayPageViewModel_.ViewCollectionComboBox_SelectedItem.Equals(DB_WirelessDisplayPageViewModel_.ViewCollection[0]))
                {
                    comboBoxSelectedIndex = 0;

                    PopulateWDsInfoPageViewModelForListView(numberOfDiscoveredWDs);

                    if (0 < numberOfDiscoveredWDs)
                    {
                        DB_WirelessDisplayPageViewModel_.ListView_Visibility = Visibility.Visible;
                        DB_WirelessDisplayPageViewModel_.IConViewGrid_Visibility = Visibility.Collapsed;
                    }
                }
                else if (DB_WirelessDisplayPageViewModel_.ViewCollectionComboBox_SelectedItem.Equals(DB_WirelessDisplayPageViewModel_.ViewCollection[1]))
                {
                    comboBoxSelectedIndex = 1;
                    PopulateWDsInfoPageViewModelForIconView(numberOfDiscoveredWDs);

                    if (0 < numberOfDiscoveredWDs)
                    {
                        DB_WirelessDisplayPageViewModel_.IConViewGrid_Visibility = Visibility.Visible;
                        DB_WirelessDisplayPageViewModel_.ListView_Visibility = Visibility.Collapsed;
                    }
                }
                else
                {
                    // An item that matches neither view clears SelectedView_, so the next
                    // population reloads the saved index. Index 0 is still saved here.
                    LogMessages.LogError("SelectedView is empty");
                    SelectedView_ = string.Empty;
                }

                if(!Populating_)
                {
                    Settings.WriteSetting(DASHBOARD_REGISTRY_PREFIX, WIRELESS_SELECTED_VIEW, comboBoxSelectedIndex.ToString());
                }
            }
        }

        /// <summary>
        /// Makes the edited item the current selection, copies its WDName into the friendly name's
        /// Requested value, and sends S_. A parameter that is not a DB_WDInfoPageViewModel leaves
        /// the selection null and sends nothing.
        /// </summary>
        private void OnWirelessDisplayNameChangedCommand(object param)
        {
            if (param == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("DB_WDInfoPageViewModel object is null");
            }

            selectedWDInfoPageViewModel = param as DB_WDInfoPageViewModel;

            if (null != selectedWDInfoPageViewModel)
            {
                // Write data in registry
                WirelessDisplayInfoFeature listViewSelectedWDInfoFeature = S_.GetWirelessDisplaysInfoFeature(selectedWDInfoPageViewModel.Index);

                listViewSelectedWDInfoFeature.WD_FriendlyName.Requested = selectedWDInfoPageViewModel.WDName;
                Put(S_);
            }
        }

        /// <summary>
        /// Updates the selection and the connect button. In the list view the parameter is only
        /// null-checked, the view model's SelectedWD is used, and a null SelectedWD keeps the
        /// previous selection. In the icon view the parameter is the toggled item, and unchecking
        /// it clears the selection.
        /// </summary>
        private void OnWirelessDisplay_SelectionChangedCommand(object param)
        {
            if (param == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("OnWirelessDisplay_SelectionChangedCommand object is null");
            }
            LogMessages.LogError("Selection changed");

            if (DB_WirelessDisplayPageViewModel_ != null && DB_WirelessDisplayPageViewModel_.ViewCollectionComboBox_SelectedItem != null)
            {
                if (DB_WirelessDisplayPageViewModel_.ViewCollectionComboBox_SelectedItem.Equals(DB_WirelessDisplayPageViewModel_.ViewCollection[0])) // List view
                {
                    if (DB_WirelessDisplayPageViewModel_.SelectedWD != null)
                    {
                        selectedWDInfoPageViewModel = DB_WirelessDisplayPageViewModel_.SelectedWD;
                    }
                }
                else if (DB_WirelessDisplayPageViewModel_.ViewCollectionComboBox_SelectedItem.Equals(DB_WirelessDisplayPageViewModel_.ViewCollection[1]))   // Icon view
                {
                    selectedWDInfoPageViewModel = param as DB_WDInfoPageViewModel;
                    if (!selectedWDInfoPageViewModel.DisplayIsSelected)  //Deselect
                    {
                        selectedWDInfoPageViewModel = null;
                    }
                    else
                    {
                        // A newly checked icon unchecks every other icon, so only one display is
                        // selected across the three groups.
                        DeselectAnotherWDIfAnyAlreadySelected();
                    }
                }

                if (null != selectedWDInfoPageViewModel)
                {
                    LogMessages.LogError("Selected Wireless Display is " + selectedWDInfoPageViewModel.WDMACAddress.ToString());

                    WirelessDisplayInfoFeature listViewSelectedWDInfoFeature = S_.GetWirelessDisplaysInfoFeature(selectedWDInfoPageViewModel.Index);
                    WDStatusStruct selectedWDStatus = listViewSelectedWDInfoFeature.WDStatus.Current;

                    if (selectedWDStatus.WD_DeviceStatus.Equals(WDDeviceStatus.ConnectedByYourPC))
                    {
                        UpdateConnectDisconnectButton(true, Localization.Foundation.Private.WirelessDisplay.Disconnect);
                    }
                    else if (listViewSelectedWDInfoFeature.WDStatus.Current.WD_DeviceStatus.Equals(WDDeviceStatus.AvailableForConnection))
                    {
                        // Only one connection is allowed. If any display is already connected,
                        // Connect is disabled and a modal error explains why.
                        if (IsThereAConnectedWD())
                        {
                            UpdateConnectDisconnectButton(false, Localization.Foundation.Private.WirelessDisplay.Connect);

                            string warningMessage = Localization.Foundation.Private.WirelessDisplay.ConnectingWarningMsgContent;
                            string warningTitle = Localization.Foundation.Private.WirelessDisplay.WarningMsgTitle;
                            CCCMessageBox connectingWarningMsg = new CCCMessageBox(warningMessage, warningTitle, CCCMessageBox.IMAGEID.ERROR, new long[] { 1L });
                            connectingWarningMsg.ShowDialog(DBUI.WPFWindow);
                        }
                        else
                        {
                            UpdateConnectDisconnectButton(true, Localization.Foundation.Private.WirelessDisplay.Connect);
                        }
                    }
                    else
                    {
                        UpdateConnectDisconnectButton(false, Localization.Foundation.Private.WirelessDisplay.Connect);
                    }
                }
                else
                {
                    // With nothing selected the button is disabled. It is labeled Connect when any
                    // display is available, otherwise Disconnect when one is connected, and left
                    // unchanged when neither exists.
                    if (IsThereAnAvailableWD())
                    {
                        UpdateConnectDisconnectButton(false, Localization.Foundation.Private.WirelessDisplay.Connect);
                    }
                    else if(IsThereAConnectedWD())
                    {
                        UpdateConnectDisconnectButton(false, Localization.Foundation.Private.WirelessDisplay.Disconnect);
                    }
                }
            }
        }

        /// <summary>
        /// For a checked connected display, sets the button to Disconnect and shows the MAC address
        /// and the GetCurrentWDState text. Any status other than ConnectedByYourPC is reported as
        /// an error before those fields are set. Unchecking hides both fields and disables the
        /// button. Exceptions are logged.
        /// </summary>
        private void OnConnectedWDSelectedCommand(object param)
        {
            if (param == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("DB_WDInfoPageViewModel object is null");
            }

            try
            {
                DB_WDInfoPageViewModel selectedWDInfo = param as DB_WDInfoPageViewModel;
                if (selectedWDInfo.DisplayIsSelected)
                {
                    WirelessDisplayInfoFeature listViewSelectedWDInfoFeature = S_.GetWirelessDisplaysInfoFeature(selectedWDInfo.Index);

                    if (listViewSelectedWDInfoFeature.WDStatus.Current.WD_DeviceStatus.Equals(WDDeviceStatus.ConnectedByYourPC))
                    {
                        DB_WirelessDisplayPageViewModel_.ConnectDisconnectButton_Text = Localization.Foundation.Private.WirelessDisplay.Disconnect;
                    }
                    else
                    {
                        LogMessages.ReportErrorAndThrowException("The selected WirelessDisplay is not connected WD according to the shared data, WD Device Status = " +
                                                     listViewSelectedWDInfoFeature.WDStatus.Current.WD_DeviceStatus);
                    }

                    selectedWDInfo.WDMACAddressVisibility = Visibility.Visible;

                    string currentState = string.Empty;
                    currentState = GetCurrentWDState(listViewSelectedWDInfoFeature);
                    selectedWDInfo.WDState = currentState;
                    selectedWDInfo.WDStateVisibility = Visibility.Visible;
                }
                else
                {
                    selectedWDInfo.WDMACAddressVisibility = Visibility.Collapsed;
                    selectedWDInfo.WDStateVisibility = Visibility.Collapsed;
                    DB_WirelessDisplayPageViewModel_.ConnectDisconnectButton_IsEnabled = false;
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }
    }
}
