using System;
using System.Collections.ObjectModel;
using System.Windows;

using VELVIVEX.CLI.Aspect.MultiVPU2.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.CCCMessageBox;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.MultiVPU2.Graphics.Dashboard
{
    using Localization = VELVIVEX.Localization.Foundation.Private;

    /// <summary>
    /// Page controller for the multi-GPU settings page. It mirrors the SMultiVPU2 state into the
    /// view model, sends the user's choice back through the aspect's Put, and shows the
    /// peer-to-peer failure warning unless it has been dismissed.
    /// </summary>
    internal sealed class DB_MultiVPU2PageViewModelController : DBPageViewModelController
    {
        #region Public Fields

        internal readonly DB_MultiVPU2PageViewModel DB_MultiVPU2PageViewModel_;

        #endregion Public Fields


        #region Public Constructors

        internal DB_MultiVPU2PageViewModelController(string name, IDBAspect iDBAspect)
            : base(new DB_MultiVPU2PageViewModel("DB_MultiVPU2PageViewModel"), name, null, DBPageViewModelController_Notification_Type.DBAspect_Changes)
        {
            IDBAspect_ = iDBAspect;

            // The registry path is built as Dashboard / caste name / aspect name, and the same
            // path is used both to read and to write the dismissable warning flag.
            DismissableRegistryLocation_ = new string[] { Dashboard_Name, SGraphicsCaste.CasteName, SMultiVPU2.AspectName };

            DB_MultiVPU2PageViewModel_ = ViewModel as DB_MultiVPU2PageViewModel;

            // The commands are wired once in the constructor, so every show of the page reuses the
            // same view model and handlers.
            DB_MultiVPU2PageViewModel_.MultiVPU2_EnableCF_Command = new RelayCommand(MultiVPU2_EnableCF_Command_Execute);
            DB_MultiVPU2PageViewModel_.MultiVPU2_DisableCF_Command = new RelayCommand(MultiVPU2_DisableCF_Command_Execute);
            DB_MultiVPU2PageViewModel_.MultiVPU2_EnableSelectVPUComboBoxSelectionChanged_Command = new RelayCommand(MultiVPU2_EnableSelectVPUComboBoxSelectionChanged_Command_Execute);
            DB_MultiVPU2PageViewModel_.MultiVPU2_EnableSelectVPUComboBoxCollection = new ObservableCollection<string>();
            // Populating_ guards against re-entry. While it is true, the command handlers and
            // UpdateMultiVPU2Controls return straight away, so setting view model properties
            // during Populate never triggers a driver write.
            Populating_ = false;
        }

        #endregion Public Constructors


        #region Protected Methods

        protected sealed override void DoDestroy()
        {
            DB_MultiVPU2PageViewModel_.Destroy();

            base.DoDestroy();
        }

        /// <summary>
        /// Clears the aspect references when the page is hidden. DoShow sets them again before the
        /// next use.
        /// </summary>
        void Reset()
        {
            IDBAspect_ = null;
            SGraphicsCaste_ = null;
            ICaste_ = null;
            Populating_ = false;
        }

        protected override void DoShow(IDBTreePage pageToShow)
        {
            if (pageToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            try
            {
                IDBAspect_ = pageToShow.IDBAspect;
                // If the adapter's caste is not an SGraphicsCaste, the next line throws a
                // NullReferenceException. The catch below only logs it, so base.DoShow is skipped.
                SGraphicsCaste_ = (IDBAspect_.Adapter.Caste.SCaste as SGraphicsCaste);
                ICaste_ = SGraphicsCaste_.ICaste;
                
                IMultiVPU2Aspect_ = IDBAspect_.SAspect.IAspect as IMultiVPU2Aspect;
                if (IMultiVPU2Aspect_ != null)
                {
                    // A refresh is requested before the state is read. The refreshed values are
                    // then expected to arrive through DoAspectValueChanges, which calls Populate
                    // while the page is showing.
                    IMultiVPU2Aspect_.requestRefreshNow();
                }

                // This null check comes after IDBAspect_ has already been dereferenced above, so
                // it only matters for the S_ lookup.
                if (IDBAspect_ != null)
                {
                    S_ = IDBAspect_.SAspect as SMultiVPU2;
                }

                if (S_ != null)
                {
                    DB_MultiVPU2PageViewModel_.MasterGPUFusionType = S_.MasterGPUFusionType;
                    DB_MultiVPU2PageViewModel_.SlaveGPUFusionType = S_.SlaveGPUFusionType;
                }

                base.DoShow(pageToShow);
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        protected override void DoShow(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            DoShow(pageToShow);
        }

        protected override void DoHide(IDBTreePage pageToHide)
        {
            if (pageToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            Reset();

            base.DoHide(pageToHide);
        }

        protected override void DoHide(IDBTreePage pageToHide, IDBTreePage pageToShow)
        {
            DoHide(pageToHide);
        }

        #endregion Protected Methods


        #region Public Methods

        public void SetDefaults()
        {
        }

        #endregion Public Methods

        #region Private Methods

        protected sealed override bool ShowDefault()
        {
            // This controller does not provide a default
            return false;
        }

        /// <summary>
        /// Updates the GUI with the new aspect values
        /// </summary>
        /// <param name="newSCCAA"></param>
        protected sealed override void DoAspectValueChanges(SCCAA newSCCAA)
        {
            try
            {
                SAspect sAspect = newSCCAA as SAspect;

                if (sAspect != null)
                {
                    // grab the S_ that was passed in
                    S_ = sAspect as SMultiVPU2;

                    // Populate only runs while the page is visible. While it is hidden, S_ is
                    // still refreshed, so the next show starts from the latest state.
                    if (Showing && S_ != null)
                    {
                        // populate the page ... this sets the GUI to the new values in S_
                        Populate();
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        private void UpdateUI()
        {
            if (DB_MultiVPU2PageViewModel_ == null)
            {
                return;
            }

            // Setting CF checkbox features
            bool cfEnabled = DB_MultiVPU2PageViewModel_.MultiVPU2_EnableCF_IsChecked;
            // The combo box is only needed when there are at least two entries. With 0 or 1 there
            // is nothing to choose.
            bool select_gpu_combintation = false;
            
                if (DB_MultiVPU2PageViewModel_.MultiVPU2_EnableSelectVPUComboBoxCollection != null && 
                   (1 < DB_MultiVPU2PageViewModel_.MultiVPU2_EnableSelectVPUComboBoxCollection.Count)) {
                    select_gpu_combintation = true;
                }

            // If the CF option is checked and more than one GPU combination is available,
            // the VPU selection combo box is shown.

            if (cfEnabled)
            {
                if (select_gpu_combintation && !DB_MultiVPU2.DualGraphics_)
                {
                        // set the UI to match the state data structure.
                        bool _resetVPUs = ((S_.MultiVPU2.Control.Requested.CurrentSlaveIndex == S_.MultiVPU2.Control.Current.CurrentSlaveIndex) &&
                                            (S_.MultiVPU2.Control.Requested.Status == S_.MultiVPU2.Control.Current.Status)) ? false : true;

                        DB_MultiVPU2PageViewModel_.MultiVPU2_SelectVPU_Visible = Visibility.Visible;
                        DB_MultiVPU2PageViewModel_.MultiVPU2_SelectVPU_Enabled = _resetVPUs;
                
                }
                else
                {
                    // if only single slave GPU, or DualGraphics, don't show combo box (no VPU selection needed)
                    DB_MultiVPU2PageViewModel_.MultiVPU2_SelectVPU_Enabled = false;
                    DB_MultiVPU2PageViewModel_.MultiVPU2_SelectVPU_Visible = Visibility.Collapsed;
                }
            }
            else
            {
                // if cfEnabled unchecked (CF disabled)
                // *** CF disable selected
                DB_MultiVPU2PageViewModel_.MultiVPU2_SelectVPU_Enabled = false;
                DB_MultiVPU2PageViewModel_.MultiVPU2_SelectVPU_Visible = Visibility.Collapsed;
            }
        }

        void Populate()
        {
            // Returns early if the page is hidden or already populating, which stops recursion
            // through UpdateMultiVPU2Controls, since that method calls Populate when SlavesList is
            // empty.
            if (Populating_ || !Showing)
            {
                return;
            }

            try
            {
                DB_MultiVPU2PageViewModel_.MasterGPUFusionType = S_.MasterGPUFusionType;
                DB_MultiVPU2PageViewModel_.SlaveGPUFusionType = S_.SlaveGPUFusionType;

                Populating_ = true;

                if (DB_MultiVPU2.DualGraphics_)
                {
                    DB_MultiVPU2PageViewModel_.MultiVPU2_Instruction_Text = Localization.MultiVPU2.MultiVPU2_Instruction_Text_DualGraphics;
                    DB_MultiVPU2PageViewModel_.MultiVPU2_EnableCF_Text = Localization.MultiVPU2.MultiVPU2_EnableCF_Text_DualGraphics;
                    DB_MultiVPU2PageViewModel_.MultiVPU2_DisableCF_Text = Localization.MultiVPU2.MultiVPU2_DisableCF_Text_DualGraphics;
                    DB_MultiVPU2PageViewModel_.MultiVPU2_EnableCF_Select_VPU_Message = null;
                }
                else
                {
                    DB_MultiVPU2PageViewModel_.MultiVPU2_Instruction_Text = Localization.MultiVPU2.MultiVPU2_Instruction_Text;
                    DB_MultiVPU2PageViewModel_.MultiVPU2_EnableCF_Text = Localization.MultiVPU2.MultiVPU2_EnableCF_Text;
                    DB_MultiVPU2PageViewModel_.MultiVPU2_DisableCF_Text = Localization.MultiVPU2.MultiVPU2_DisableCF_Text;
                    DB_MultiVPU2PageViewModel_.MultiVPU2_EnableCF_Select_VPU_Message = Localization.MultiVPU2.MultiVPU2_EnableCF_Select_VPU_Message;
                }

                DB_MultiVPU2PageViewModel_.MultiVPU2_EnableCF_IsVisible = S_.MultiVPU2.VisibleToPRIRETIA ? Visibility.Visible : Visibility.Collapsed;
                DB_MultiVPU2PageViewModel_.MultiVPU2_EnableCF_IsEnabled = S_.MultiVPU2.Active;
                // Only changed values are assigned, so a property-change notification is not
                // raised for the radio button without need.
                if (DB_MultiVPU2PageViewModel_.MultiVPU2_EnableCF_IsChecked != S_.MultiVPU2.Control.Requested.Status)
                {
                    DB_MultiVPU2PageViewModel_.MultiVPU2_EnableCF_IsChecked = S_.MultiVPU2.Control.Requested.Status;
                }

                DB_MultiVPU2PageViewModel_.MultiVPU2_DisableCF_IsVisible = S_.MultiVPU2.VisibleToPRIRETIA ? Visibility.Visible : Visibility.Collapsed;
                DB_MultiVPU2PageViewModel_.MultiVPU2_DisableCF_IsEnabled = S_.MultiVPU2.Active;
                // The Disable option is the inverse of Requested.Status. It is reassigned only
                // when it currently equals the status, which means it is out of sync.
                if (DB_MultiVPU2PageViewModel_.MultiVPU2_DisableCF_IsChecked == S_.MultiVPU2.Control.Requested.Status)
                {
                    DB_MultiVPU2PageViewModel_.MultiVPU2_DisableCF_IsChecked = !S_.MultiVPU2.Control.Requested.Status;
                }

                // The selection of the combobox is based on the slave index ... not the index in the combobox

                GetSlaveListIndexFromUserSelection();

                // update the UI Controls
                UpdateUI();

                // Show the warning info
                ShowWarningInfo();
                Populating_ = false;
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
            finally
            {
                Populating_ = false;
            }
      }

        private void ShowWarningInfo()
        {
            // Tests a single bit in the MVPUState bit mask. Other bits in the mask do not affect
            // the warning.
            if (SMultiVPU2.MVPUSTATE_PEERTOPEERFAILED == (SMultiVPU2.MVPUSTATE_PEERTOPEERFAILED & S_.MVPUState))
            {
                HideWarning_ = ReadMultiVPUDismissableWarning();
                if (!HideWarning_)
                {
                    String title = DB_MultiVPU2.DualGraphics_ ? Localization.MultiVPU2.Leaf_MultiVPU2_DualGraphics_Title :
                        Localization.Navigation.Leaf_MultiVPU2_Title;
                    String msg = DB_MultiVPU2.DualGraphics_ ? Localization.MultiVPU2.MultiVPU2_Warning_PEERTOPEERFAIL_Text_DualGraphics :
                        Localization.MultiVPU2.MultiVPU2_Warning_PEERTOPEERFAIL_Text;
                    var ccc_msg_box = new CCCMessageBox(msg, title, CCCMessageBox.IMAGEID.WARNING, new long[] { 1 });
                    // The dismiss checkbox starts unchecked. Its state after the dialog closes is
                    // stored only when the dialog returns button id 1.
                    ccc_msg_box.isDismissable = false;
                    ccc_msg_box.DismissableText = Localization.Common.Alt_Dismissable;
                    ccc_msg_box.MaxHeight = 400d;
                    long result = ccc_msg_box.ShowDialog(DBUI.WPFWindow);
                    if (result == 1)
                    {
                        WriteMultiVPUDismissableWarning(ccc_msg_box.isDismissable);
                    }
                }
            }
        }

        internal bool ReadMultiVPUDismissableWarning()
        {
            bool hideWarning = false;
            try
            {
                // If the read fails, false is returned, so the warning is shown rather than
                // hidden.
                hideWarning = Settings.ReadDismissable(DismissableRegistryLocation_, HideMultiVPUWarning);
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
            return hideWarning;
        }

        internal void WriteMultiVPUDismissableWarning(bool hideWarning)
        {
            try
            {
                Settings.WriteDismissable(DismissableRegistryLocation_, HideMultiVPUWarning, hideWarning);
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        public void MultiVPU2_EnableCF_Command_Execute(object param)
        {
            if (Populating_)
            {
                return;
            }

            try
            {
                // Series of ui updates are happening only by setting the check box
                // We are using viewmodel controller values to decide the UI, since thread based populate
                // was not having enough time between click event to get the values from adl 
                DB_MultiVPU2PageViewModel_.MultiVPU2_EnableCF_IsChecked = true;
                UpdateUI();
                UpdateMultiVPU2Controls(true);
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        public void MultiVPU2_DisableCF_Command_Execute(object param)
        {
            if (Populating_)
            {
                return;
            }

            try
            {
                // Series of ui updates are happening only by setting the check box
                // We are using viewmodel controller values to decide the UI, since thread based populate
                // was not having enough time between click event to get the values from adl 
                DB_MultiVPU2PageViewModel_.MultiVPU2_DisableCF_IsChecked = true;
                UpdateUI();
                UpdateMultiVPU2Controls(false);
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        public void MultiVPU2_EnableSelectVPUComboBoxSelectionChanged_Command_Execute(object param)
        {
            if (Populating_)
            {
                return;
            }

            try
            {
                // This is executed when the combo box selection is changed.
                // In all cases ... all they have to do is update the state controller.
                if (DB_MultiVPU2PageViewModel_.MultiVPU2_SelectVPU_Enabled &&
                    DB_MultiVPU2PageViewModel_ != null &&
                    DB_MultiVPU2PageViewModel_.MultiVPU2_EnableSelectVPUComboBoxSelectedItem != null)
                {
                    // *** Direct user interaction with UI to mod feature data model
                    // THIS function will actually issue the set CF command to the driver
                    UpdateMultiVPU2Controls(DB_MultiVPU2PageViewModel_.MultiVPU2_EnableCF_IsChecked);
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        private void UpdateMultiVPU2Controls(bool isEnabled)
        {
            // just return if the controller is populating
            if (!DB_MultiVPU2.IsOSTypeVistaOrAbove_ || Populating_)
            {
                return;
            }

            try
            {
                // Determine the slave GPU index from the combo box selection
                if (0 == S_.SlavesList.Length)
                {
                    // With no slaves to choose from, the page is refreshed instead of sending a
                    // request.
                    Populate();
                    return;
                }

                int whichControllerSelected = 0;
                int slaveIndex = 0;

                // With a single slave, or when disabling, the requested slave index is kept as it
                // is. The combo box is only read when enabling with two or more slaves.
                if ((2 > S_.SlavesList.Length) || !isEnabled)
                {
                    // if we just have one slave GPU ... there is only one option
                    slaveIndex = S_.MultiVPU2.Control.Requested.CurrentSlaveIndex;
                }
                else
                {
                    // suppress execute of multivpu feature select drop down changed event
                    if (DB_MultiVPU2PageViewModel_ != null && DB_MultiVPU2PageViewModel_.MultiVPU2_SelectVPU_Enabled)
                    {
                        whichControllerSelected = DB_MultiVPU2PageViewModel_.MultiVPU2_EnableSelectVPUComboBoxSelectedIndex;
                        if (whichControllerSelected < 0)
                        {
                            // SelectedIndex is -1 when nothing is selected, so the first slave is
                            // used.
                            whichControllerSelected = 0;
                        }
                    }

                    // The combo box entries are assumed to follow SlavesList order. Because
                    // GetSlaveListIndexFromUserSelection skips adapters it cannot resolve, the
                    // positions can shift if a lookup returns null.
                    slaveIndex = S_.SlavesList[whichControllerSelected];
                }

                // A negative adapter index falls back to the first entry in SlavesList.
                if (0 > slaveIndex)
                {
                    // if something went wrong, use the first controller in the inventory
                    slaveIndex = S_.SlavesList[0];
                }

                // The above logic is dependant on SlavesList ... a list of AdapterIndex's corresponding to the available slaves. 
                S_.MultiVPU2.Control.Requested = S_.MultiVPU2.Control.Current;
                MultiVPU2Info mvpu2Info = new MultiVPU2Info();

                mvpu2Info = S_.MultiVPU2.Control.Requested;
                mvpu2Info.Status = isEnabled;
                mvpu2Info.CurrentSlaveIndex = slaveIndex;
                S_.MultiVPU2.Control.Requested = mvpu2Info;
                // Put sends the request to the aspect. The page picks up the result later through
                // DoAspectValueChanges.
                S_.IAspect.Put(S_);
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        private int GetSlaveListIndexFromUserSelection()
        {
            int slaveListIndex = 0;
            try
            {
                // get the index corresponding to the userSelection value... this index relates to SlavesList
                // it gets set when the combo box selection is changed.
                // Search the SlavesList for what adapter index we need
                int i = 0;
                // Maps an adapter index back to its position in SlavesList. For example, if
                // SlavesList is {3, 5} and CurrentSlaveIndex is 5, the result is 1. When there is
                // no match, the result stays 0.
                for (i = 0; i < S_.SlavesList.Length; i++)
                {
                    if (S_.MultiVPU2.Control.Requested.CurrentSlaveIndex == S_.SlavesList[i])
                    {
                        slaveListIndex = i;
                        break;
                    }
                }

                // (1) Populate the combo box and show it if necessary ... we got more than one possible GPU controller.
                // Retrieve the Adapter names and populate combo box list for displaying
                if (1 >= S_.SlavesList.Length || DB_MultiVPU2.DualGraphics_)
                {
                    return slaveListIndex;
                }

                ObservableCollection<string> collection = new ObservableCollection<string>();
                for (i = 0; i < S_.SlavesList.Length; i++)
                {
                    var sAdapter = ICaste_.GetSAdapter(S_.SlavesList[i]);
                    if (sAdapter != null)
                    {
                        // The label numbers are 1-based adapter indices. For example, adapter
                        // Index 2 gives "3. " followed by the friendly name.
                        int index = sAdapter.Index + 1;
                        string enumeratedGPUAdapter = index.ToString() + ". " + sAdapter.FriendlyName;
                        collection.Add(enumeratedGPUAdapter);
                    }
                }

                // control property binding will update UI
                if (DB_MultiVPU2PageViewModel_ != null)
                {
                    DB_MultiVPU2PageViewModel_.MultiVPU2_EnableSelectVPUComboBoxCollection = collection;
                    // If any adapter lookup returned null, the collection can be shorter than
                    // SlavesList. The exception this indexer then throws is caught and logged
                    // below.
                    string sItem = DB_MultiVPU2PageViewModel_.MultiVPU2_EnableSelectVPUComboBoxCollection[slaveListIndex];
                    if (DB_MultiVPU2PageViewModel_.MultiVPU2_EnableSelectVPUComboBoxSelectedItem != sItem)
                    {
                        DB_MultiVPU2PageViewModel_.MultiVPU2_EnableSelectVPUComboBoxSelectedItem = sItem;
                        DB_MultiVPU2PageViewModel_.MultiVPU2_EnableSelectVPUComboBoxSelectedIndex = slaveListIndex;
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            return slaveListIndex;
        }

        private int GetStateWithSlaveIndex(int slaveIndex)
        {
            int stateVal = 0;

            if (IMultiVPU2Aspect_ != null)
            {
                stateVal = IMultiVPU2Aspect_.GetMVPUStateInfo(slaveIndex);
            }
            return stateVal;
        }

        private static readonly String Dashboard_Name = "Dashboard";
        private static readonly String HideMultiVPUWarning = "HideMultiVPUWarning";

        // view controller variables
        private IDBAspect IDBAspect_;
        private bool Populating_;

        // aspect object variables
        private SMultiVPU2 S_;
        private SGraphicsCaste SGraphicsCaste_;

        // Controller for the aspect that this particular dashboard controller serves
        private ICaste ICaste_;

        // This particular aspect's controller
        private IMultiVPU2Aspect IMultiVPU2Aspect_;

        private bool HideWarning_;

        private String[] DismissableRegistryLocation_;
        #endregion Private Methods

    }
}
