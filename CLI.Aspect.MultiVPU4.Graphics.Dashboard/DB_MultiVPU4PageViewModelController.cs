/*
 * Drives a dashboard page that sets MultiVPU4.MVPUState.Requested on or off and chooses which
 * slave adapters join the master adapter. DoShow captures the page's aspect and its graphics
 * caste, and DoHide clears them. Each aspect value change runs PopulateUI, which rebuilds the
 * combination list, the radio-button states and the diagnostics on the view model from the SQuad
 * snapshot kept in S_. The radio-button and combo-box commands write the user's choice back into
 * that same S_ and send it with S_.IAspect.Put. Populating_ and the three handler flags are shared
 * guards that keep a population and a user command from running inside one another.
 */
using System; 
using VELVIVEX.CLI.Foundation; 
using VELVIVEX.CLI.Component.Client.Shared.Private; 
using VELVIVEX.CLI.Component.Dashboard.Shared; 
using VELVIVEX.CLI.Component.Dashboard.Shared.Private; 
using VELVIVEX.CLI.Aspect.MultiVPU4.Graphics.Shared; 
using VELVIVEX.LOG.Foundation; 
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.Localization.Foundation.Private;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows;
using MultiVPU4Strings = VELVIVEX.Localization.Foundation.Private.MultiVPU4;

namespace VELVIVEX.CLI.Aspect.MultiVPU4.Graphics.Dashboard
{
    internal sealed class DB_MultiVPU4PageViewModelController : DBPageViewModelController
    {
        #region Internals
        /// <summary>
        /// Concrete view model created in the constructor; every population and every command
        /// writes its visible state here.
        /// </summary>
        internal readonly DB_MultiVPU4PageViewModel DB_MultiVPU4PageViewModel_;
        #endregion

        #region Privates
        private IDBAspect IDBAspect_ = null;
        private IDBTreeLocation IDBTreeLocation_ = null;
        /// <summary>
        /// True while PopulateUI runs. The user commands do nothing while it is set, so selection
        /// and check changes made by a population are not sent back through Put.
        /// </summary>
        private Boolean Populating_ = false;
        /// <summary>
        /// SQuad snapshot from the latest population. The commands modify this same object and Put
        /// it, and it stays null until the first population.
        /// </summary>
        private SQuad S_ = null;
        private ICaste ICaste_ = null;
        private SGraphicsCaste SGraphicsCaste_ = null;
        /// <summary>
        /// Adapter list read from ICaste_, refreshed on each population and indexed directly by the
        /// adapter indexes found in the slave lists.
        /// </summary>
        private SAdapter[] sAdapters;
        private DMInfo[] DMInfos;
        /// <summary>
        /// Set by the radio-button commands around their Put; PopulateUI skips its work while
        /// either of the two flags is set.
        /// </summary>
        private Boolean EnableCFRadioButtonHandlerOn_ = false;
        private Boolean DisableCFRadioButtonHandlerOn_ = false;
        /// <summary>
        /// Set by the combo-box command around its work; unlike the radio-button flags, PopulateUI
        /// does not check it.
        /// </summary>
        private Boolean ComboBoxHandlerOn_ = false;
        /// <summary>
        /// Slave adapter indexes of the shown combination. It is null after a population that found
        /// no nameable combination, which PopulateUI reads as anyNameable false.
        /// </summary>
        private List<int> SelectedAdapterIndexList = new List<int>();
        #endregion

        #region Constructors
        /// <summary>
        /// Builds the page view model, passes it to the base with DBAspect_Changes as the
        /// notification type, and binds the four view model commands to the handlers in this class.
        /// </summary>
        internal DB_MultiVPU4PageViewModelController( String name, IDBTreeLocation treeLocation, IDBAspect iDBAspect )
            : 
            base( new DB_MultiVPU4PageViewModel(("DBMultiVPU4PageViewModel")), 
                name, 
                null, 
                DBPageViewModelController_Notification_Type.DBAspect_Changes 
                ) 
        {
            IDBTreeLocation_ = treeLocation;
            IDBAspect_ = iDBAspect;
            // The as-cast yields null if ViewModel is not the concrete type; DoDestroy checks for
            // that null.
            DB_MultiVPU4PageViewModel_ = ViewModel as DB_MultiVPU4PageViewModel;

            DB_MultiVPU4PageViewModel_.RadioButtonEnableCFCommand = new RelayCommand(RadioButtonEnableCFCommand_Execute);
            DB_MultiVPU4PageViewModel_.RadioButtonDisableCFCommand = new RelayCommand(RadioButtonDisableCFCommand_Execute);
            DB_MultiVPU4PageViewModel_.IdentifyGPU_Command = new RelayCommand(IdentifyGPU_Command);
            DB_MultiVPU4PageViewModel_.GPUCombinationsComboBoxSelectionChangedCommand = new RelayCommand(GPUCombinationsComboBoxSelectionChangedCommand);
        }
      
        #endregion

        #region Destructor

        /// <summary>
        /// Destroys the page view model before the base teardown runs.
        /// </summary>
        protected sealed override void DoDestroy()
        {
            if (DB_MultiVPU4PageViewModel_ != null)
            {
                DB_MultiVPU4PageViewModel_.Destroy();
            }
            base.DoDestroy();
        }
        #endregion


        #region Functions that do not need to be modified per Aspect
        /// <summary>
        /// Clears the aspect references and every guard flag, so a page shown again starts with no
        /// handler marked as running. S_, sAdapters, SelectedAdapterIndexList and DMInfos keep
        /// their values until a later population or command replaces them.
        /// </summary>
        private void Reset()
        {
            IDBAspect_ = null;
            SGraphicsCaste_ = null;
            ICaste_ = null;
            IDBTreeLocation_ = null;
            Populating_ = false;
            EnableCFRadioButtonHandlerOn_ = false;
            DisableCFRadioButtonHandlerOn_ = false;
            ComboBoxHandlerOn_ = false;
        }
        /// <summary>
        /// Captures the shown page's aspect and its caste as SGraphicsCaste, then hands the page to
        /// the base. If the caste is not an SGraphicsCaste, the as-cast gives null and reading
        /// ICaste throws; the exception is only logged, and base.DoShow is skipped.
        /// </summary>
        protected override void DoShow( IDBTreePage pageToShow )
        {
            if (pageToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            try
            {
                IDBAspect_ = pageToShow.IDBAspect;
                SGraphicsCaste_ = IDBAspect_.Adapter.Caste.SCaste as SGraphicsCaste;
                ICaste_ = SGraphicsCaste_.ICaste;

                base.DoShow(pageToShow);
            }
            catch (Exception E)
            {
                LogMessages.Exception(E);
            }
        }
        /// <summary>
        /// The page being hidden is ignored; only the page to show is used.
        /// </summary>
        protected override void DoShow( 
            IDBTreePage pageToShow, 
            IDBTreePage pageToHide ) 
        { 
            DoShow( pageToShow ); 
        } 
        /// <summary>
        /// Local state is reset before the base hides the page.
        /// </summary>
        protected override void DoHide( IDBTreePage pageToHide )
        {
            if (pageToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            Reset();
            base.DoHide(pageToHide);
        }
        /// <summary>
        /// Forwards with only the page being hidden.
        /// </summary>
        protected override void DoHide( 
            IDBTreePage pageToHide, 
            IDBTreePage pageToShow ) 
        { 
            DoHide( pageToHide ); 
        } 

        /// <summary>
        /// Always reports the page as being at its default.
        /// </summary>
        protected sealed override Boolean AtDefault()
        {
            Boolean result = true;
            return result;
        }

        protected sealed override Boolean ShowDefault()
        {
            return false;

        }

        public void Default_Command_Execute( Object param )
        {
        }

        #endregion Functions that do not need to be modified per Aspect

        #region Functions that need to be modified per Aspect
      
        /// <summary>
        /// Only SAspect values reach PopulateUI; any other value is ignored. Exceptions from
        /// population are logged instead of being passed on.
        /// </summary>
        protected sealed override void DoAspectValueChanges( SCCAA newSCCAA )
        {
           
            SAspect newSAspect = newSCCAA as SAspect;

            if( newSAspect != null )
            {
                try
                {
                    PopulateUI( newSAspect );
                }
                catch( Exception E )
                {
                    LogMessages.Exception( E );
                }
            }
        }

        #endregion Functions that need to be modified per Aspect

        #region Functions that just need to be considered
          /// <summary>
          /// Rebuilds the whole page from a new SQuad value, but only when no population and no
          /// radio-button command is in progress. The combo list is built first because anyNameable
          /// and the combo-box visibility depend on it. An inactive MultiVPU4 then overrides the
          /// combo controls, and the radio buttons and diagnostics are set last.
          /// </summary>
          private void PopulateUI( SAspect newSAspect )
        {
            if (newSAspect == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("newSAspect"); 
            }
            SQuad s = newSAspect as SQuad;

            // A non-SQuad aspect is only logged, and the page keeps its previous state.
            if (  s == null ) 
            { 
                LogMessages.LogError("Invalid SQuad Aspect");
            } 
            else if ( !Populating_ && !EnableCFRadioButtonHandlerOn_ && !DisableCFRadioButtonHandlerOn_ ) 
            { 
                Populating_ = true;
                S_ = s;
                // Stays true when there are no slave combinations at all, so the radio buttons
                // then depend only on Active.
                Boolean anyNameable = true;
                try
                {
                    ICaste_ = SGraphicsCaste_.ICaste;
                    // Adapters are re-read on each population because CreateGPUCombinationName
                    // indexes into this array.
                    sAdapters = ICaste_.GetSAdapters();
                    Populating_ = true;

                    // With no possible slave combinations, the combo box stays visible but
                    // disabled, and the instruction text and the label are hidden.
                    if (S_.MultiVPU4.PossibleSlaveListList.Current.SlaveAdapterCombo.Count <= 0)
                    {
                        DB_MultiVPU4PageViewModel_.InstructionTextLabelVisibility = Visibility.Hidden;
                        DB_MultiVPU4PageViewModel_.GPUCombinationsComboBoxVisibility = Visibility.Visible;
                        DB_MultiVPU4PageViewModel_.GPUCombinationsComboBoxIsEnabled = false;
                        DB_MultiVPU4PageViewModel_.LabelGPUCombinationsVisibility = Visibility.Hidden;
                    }
                    else
                    {
                        CreateGPUSelectionList();
                        // CreateGPUSelectionList leaves the list null only when no combination got
                        // a name, for example when every slave in every combination is headless.
                        anyNameable = (SelectedAdapterIndexList != null);
                        DB_MultiVPU4PageViewModel_.InstructionTextLabelVisibility = Visibility.Visible;
                        // More than one named combination lets the user choose. With exactly one,
                        // the choice is fixed, so the combo box and its label are collapsed.
                        if (1 < DB_MultiVPU4PageViewModel_.GPUCombinations.Count)
                        {
                            DB_MultiVPU4PageViewModel_.GPUCombinationsComboBoxVisibility = Visibility.Visible;
                            DB_MultiVPU4PageViewModel_.GPUCombinationsComboBoxIsEnabled = true;
                            DB_MultiVPU4PageViewModel_.LabelGPUCombinationsVisibility = Visibility.Visible;
                        }
                        else if (1 == DB_MultiVPU4PageViewModel_.GPUCombinations.Count)
                        {
                            DB_MultiVPU4PageViewModel_.GPUCombinationsComboBoxVisibility = Visibility.Collapsed;
                            DB_MultiVPU4PageViewModel_.GPUCombinationsComboBoxIsEnabled = false;
                            DB_MultiVPU4PageViewModel_.LabelGPUCombinationsVisibility = Visibility.Collapsed;
                        }

                    }

                    // An inactive MultiVPU4 overrides the branch above: the combo box is visible
                    // but disabled, and the instruction text and the label are hidden.
                    if (!S_.MultiVPU4.Active)
                    {
                        DB_MultiVPU4PageViewModel_.InstructionTextLabelVisibility = Visibility.Hidden;
                        DB_MultiVPU4PageViewModel_.GPUCombinationsComboBoxIsEnabled = false;
                        DB_MultiVPU4PageViewModel_.GPUCombinationsComboBoxVisibility = Visibility.Visible;
                        DB_MultiVPU4PageViewModel_.LabelGPUCombinationsVisibility = Visibility.Hidden;
                    }

                    // The two radio buttons are complements. With anyNameable and Requested both
                    // true, Enable is checked and Disable is unchecked. With anyNameable false,
                    // Disable is forced checked and both buttons are disabled.
                    DB_MultiVPU4PageViewModel_.RadioButtonEnableCFIsEnabled = anyNameable && S_.MultiVPU4.Active;
                    DB_MultiVPU4PageViewModel_.RadioButtonEnableCFIsChecked = anyNameable && S_.MultiVPU4.MVPUState.Requested;
                    DB_MultiVPU4PageViewModel_.RadioButtonEnableCFVisibility = Visibility.Visible;

                    DB_MultiVPU4PageViewModel_.RadioButtonDisableCFIsEnabled = anyNameable && S_.MultiVPU4.Active;
                    DB_MultiVPU4PageViewModel_.RadioButtonDisableCFIsChecked = !anyNameable || !S_.MultiVPU4.MVPUState.Requested;
                    DB_MultiVPU4PageViewModel_.RadioButtonDisableCFVisibility = Visibility.Visible;
                   
                    // The interconnection warning taken from the overall status code is shown only
                    // when there are no combinations; the per-combination check below covers the
                    // other case.
                    if (S_.MultiVPU4.PossibleSlaveListList.Current.SlaveAdapterCombo.Count <= 0 && (SQuad.MVPUSTATE_INVALIDINTERCONNECTION == (SQuad.MVPUSTATE_INVALIDINTERCONNECTION & S_.MultiVPU4.StatusCode.Current)))
                    {
                        ObservableCollection<string> DiagnosticMsgs = new ObservableCollection<string>();
                        DiagnosticMsgs.Add(MultiVPU4Strings.Warning_INVALIDINTERCONNECTION);
                        DB_MultiVPU4PageViewModel_.Diagnostics = DiagnosticMsgs;
                       
                        DB_MultiVPU4PageViewModel_.DiagnosticsListBoxIsEnabled = true;
                        DB_MultiVPU4PageViewModel_.DiagnosticsListBoxVisibility = Visibility.Visible;
                    }
                    // With at least one combination, the diagnostics for the selected combination
                    // replace the list on the view model.
                    if (1 <= DB_MultiVPU4PageViewModel_.GPUCombinations.Count)
                    {
                        ShowErrorMessagesIfAny();
                    }


                }
                catch (Exception E)
                {
                    LogMessages.Exception(E);
                }
            }
            // Cleared on every path that returns normally, including when population was skipped
            // or the aspect was not an SQuad.
            Populating_ = false;
        }

        /// <summary>
        /// Turns each possible slave list into a named SlaveCombination and publishes the named
        /// ones to the combo box. It selects the one matching the requested slave list, or the
        /// first, and sets SelectedAdapterIndexList from it. It returns true only if the matching
        /// combination's error code had none of the listed flags fully set. On an exception it logs
        /// and returns false, and fields already assigned keep their new values.
        /// </summary>
        private Boolean CreateGPUSelectionList()
        {
            List<SlaveCombination> comboList= new List<SlaveCombination>();
            int index = -1;
            Boolean FlashPassed = false;
            try
            {
                SlaveAdapterComboListStruct slaveAdapterComboListStruct = S_.MultiVPU4.PossibleSlaveListList.Current;
                foreach( SlaveAdapterComboStruct slaveAdapterComboStruct in slaveAdapterComboListStruct.SlaveAdapterCombo)
                {
                    SlaveCombination slaveCombination = new SlaveCombination();
                    slaveCombination.PossibleSlaveCombination = new List<int>(slaveAdapterComboStruct.SlaveAdpaterList);
                    slaveCombination.PossibleSlaveCombinationName = CreateGPUCombinationName(slaveCombination.PossibleSlaveCombination);
                    // Combinations with an empty name are left out of the list: all their slaves
                    // are headless, or naming failed.
                    if(!(slaveCombination.PossibleSlaveCombinationName.Equals(string.Empty)))
                        comboList.Add(slaveCombination);
                    // The comparison is ordered, so the requested list must match element by
                    // element.
                    if (IntListEqual(S_.MultiVPU4.SelectedSlaveList.Requested.AdapterIndexList, slaveAdapterComboStruct.SlaveAdpaterList) )
                    {
                        // Index of the last added entry, taken as the position of the requested
                        // combination.
                        index = comboList.Count-1;
                        // Each term is true only when that flag's bits are not all set in
                        // ErrorCode, so any one fully set flag makes FlashPassed false.
                        FlashPassed = ((SQuad.MVPUSTATE_3DACTIVE != (SQuad.MVPUSTATE_3DACTIVE & slaveAdapterComboStruct.ErrorCode)) &&
                                    (SQuad.MVPUSTATE_DOWNGRADEPIPES != (SQuad.MVPUSTATE_DOWNGRADEPIPES & slaveAdapterComboStruct.ErrorCode)) &&
                                    (SQuad.MVPUSTATE_DOWNGRADEMEM != (SQuad.MVPUSTATE_DOWNGRADEMEM & slaveAdapterComboStruct.ErrorCode)) &&
                                    (SQuad.MVPUSTATE_NODISPLAYCONNECT != (SQuad.MVPUSTATE_NODISPLAYCONNECT & slaveAdapterComboStruct.ErrorCode)) &&
                                    (SQuad.MVPUSTATE_NOPRIMARYVIEW != (SQuad.MVPUSTATE_NOPRIMARYVIEW & slaveAdapterComboStruct.ErrorCode)) &&
                                    (SQuad.MVPUSTATE_MEMISDOWNGRADED != (SQuad.MVPUSTATE_MEMISDOWNGRADED & slaveAdapterComboStruct.ErrorCode)) &&
                                    (SQuad.MVPUSTATE_PIPESDOWNGRADED != (SQuad.MVPUSTATE_PIPESDOWNGRADED & slaveAdapterComboStruct.ErrorCode)) &&
                                    (SQuad.MVPUSTATE_ERRORGETTINGSTATUS != (SQuad.MVPUSTATE_ERRORGETTINGSTATUS & slaveAdapterComboStruct.ErrorCode)) &&
                                    (SQuad.MVPUSTATE_DOWNGRADEVISMEM != (SQuad.MVPUSTATE_DOWNGRADEVISMEM & slaveAdapterComboStruct.ErrorCode)) &&
                                    (SQuad.MVPUSTATE_LESSTHAN8LANE_MASTER != (SQuad.MVPUSTATE_LESSTHAN8LANE_MASTER & slaveAdapterComboStruct.ErrorCode)) &&    
                                    (SQuad.MVPUSTATE_LESSTHAN8LANE_SLAVE != (SQuad.MVPUSTATE_LESSTHAN8LANE_SLAVE & slaveAdapterComboStruct.ErrorCode)) &&                                    
                                    (SQuad.MVPUSTATE_PEERTOPEERFAILED != (SQuad.MVPUSTATE_PEERTOPEERFAILED & slaveAdapterComboStruct.ErrorCode)) &&
									(SQuad.MVPUSTATE_VISMEMISDOWNGRADED != (SQuad.MVPUSTATE_VISMEMISDOWNGRADED & slaveAdapterComboStruct.ErrorCode)) &&
									(SQuad.MVPUSTATE_INVALIDINTERCONNECTION != (SQuad.MVPUSTATE_INVALIDINTERCONNECTION & slaveAdapterComboStruct.ErrorCode)) &&
									(SQuad.CIMVPUSTATE_DOWNGRADEMEMBANKS != (SQuad.CIMVPUSTATE_DOWNGRADEMEMBANKS & slaveAdapterComboStruct.ErrorCode)) &&
                                    (SQuad.CIMVPUSTATE_MEMBANKSDOWNGRADED != (SQuad.CIMVPUSTATE_MEMBANKSDOWNGRADED & slaveAdapterComboStruct.ErrorCode)));
                    }
                }
                if (comboList.Count > 0)
                {
                    if (comboList != null)
                    {
                        ObservableCollection<SlaveCombination> slaveCombinationsObservableCollection = new ObservableCollection<SlaveCombination>();
                        comboList.ForEach(delegate(SlaveCombination x)
                                           {
                                               slaveCombinationsObservableCollection.Add(x);
                                           });
                        DB_MultiVPU4PageViewModel_.GPUCombinations = slaveCombinationsObservableCollection;
                        // When no combination matched the requested list, the first entry is
                        // selected.
                        if (-1 == index)
                        {
                            index = 0;
                        }
                        // If this selection raises the combo-box command, that command does
                        // nothing because Populating_ is still set.
                        DB_MultiVPU4PageViewModel_.GPUCombinationsComboBoxSelectedItem = slaveCombinationsObservableCollection[index];
                    }
                    // This takes the list of the selected entry, so it matches the shown
                    // combination.
                    SelectedAdapterIndexList = comboList[index].PossibleSlaveCombination;
                }
                else
                {
                    // With nothing nameable, the combo box is hidden, Disable is checked and both
                    // radio buttons are disabled. The null list is what PopulateUI turns into
                    // anyNameable false.
                    DB_MultiVPU4PageViewModel_.GPUCombinationsComboBoxVisibility = Visibility.Collapsed;
                    SelectedAdapterIndexList = null;
                    DB_MultiVPU4PageViewModel_.RadioButtonEnableCFIsEnabled = false;
                    DB_MultiVPU4PageViewModel_.RadioButtonEnableCFIsChecked = false;
                    DB_MultiVPU4PageViewModel_.RadioButtonDisableCFIsEnabled = false;
                    DB_MultiVPU4PageViewModel_.RadioButtonDisableCFIsChecked = true;
                }
                return (FlashPassed);
            }
            catch (Exception e)
            {
                string excepMsg = "";
                excepMsg = "ComboBox failed to well .. populate";
                LogMessages.Exception(e, excepMsg);
                return (false);
            }
        }

        /// <summary>
        /// Builds the display name for one combination from the master adapter index and the
        /// non-headless slave indexes; headless slaves are left out of both the name and the GPU
        /// count. Example: master 0 with slaves [1, 2], where 2 is headless, gives "2 strGPUs ( 0 1
        /// )". An empty result means there is no visible slave or naming failed, and the caller
        /// drops the combination.
        /// </summary>
        private string CreateGPUCombinationName(List<int> PossibleSlaveCombination)
        {
            string PossibleSlaveCombinationName = string.Empty;
            try
            {
                IDBForm mainForm = DBUI.IDBForm;
                 PossibleSlaveCombinationName = string.Empty;
                int NoOfGPUsInCF = PossibleSlaveCombination.Count;
                if (DB_MultiVPU4PageViewModel_ != null)
                {
                    string strGPUs = MultiVPU4Strings.strGPUs;                    
                    foreach (int slaveAdapterIndex in PossibleSlaveCombination)
                    {
                        // Slave indexes are used directly as positions in sAdapters, so they must
                        // lie within the array read from ICaste_.
                        SGraphicsAdapter tSAdapter = sAdapters[slaveAdapterIndex] as SGraphicsAdapter;
                        if (!tSAdapter.IsHeadless)
                        {
                            PossibleSlaveCombinationName = string.Format("{0}{1}", PossibleSlaveCombinationName + slaveAdapterIndex.ToString(), " ");
                        }
                        else
                        {
                            NoOfGPUsInCF--;
                        }
                    }
                    // Only combinations with at least one non-headless slave get the master prefix
                    // and the count; otherwise the empty name is returned.
                    if (!PossibleSlaveCombinationName.Equals(string.Empty))
                    {
                        int MasterGPUIndex = IDBAspect_.Adapter.SAdapter.Index;
                        PossibleSlaveCombinationName = string.Format("{0}{1}{2}", MasterGPUIndex.ToString(), " " , PossibleSlaveCombinationName);
                        // NoOfGPUsInCF counts the non-headless slaves, and adding 1 counts the
                        // master.
                        PossibleSlaveCombinationName = string.Format("{0}{1}{2}{1}({1}{3})", NoOfGPUsInCF +1, " ", strGPUs, PossibleSlaveCombinationName);
                    }
                }
                return PossibleSlaveCombinationName;
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
                return(string.Empty);
            }
        }
        /// <summary>
        /// The comparison is ordered: the lists are equal only if they have the same count and the
        /// same value at each position, so [1, 2] and [2, 1] differ. Both lists must be non-null.
        /// </summary>
        private bool IntListEqual(List<int> A, List<int> B)
        {
            bool result = false;

            result = ( A.Count == B.Count );

            if ( result )
            {
                for( int i = 0; i < A.Count; i++ )
                {
                    result = ( A[i] == B[i] );
                    if( !result )
                        break;
                }
            }

            return result;
        }
        /// <summary>
        /// Rebuilds the diagnostics from the error code of the first possible combination whose
        /// slave list equals SelectedAdapterIndexList. The list box is shown only if the list has
        /// entries. With no matching combination, the list is empty and the box is collapsed.
        /// </summary>
        private void ShowErrorMessagesIfAny()
        {
            
            try
            {
                ObservableCollection<string> DiagnosticMsgs = new ObservableCollection<string>();
                
                SlaveAdapterComboListStruct slaveAdapterComboListStruct = S_.MultiVPU4.PossibleSlaveListList.Current;
                foreach (SlaveAdapterComboStruct slaveAdapterComboStruct in slaveAdapterComboListStruct.SlaveAdapterCombo)
                {
                    if (IntListEqual(slaveAdapterComboStruct.SlaveAdpaterList, SelectedAdapterIndexList))
                    {
                            int ErrorCode = slaveAdapterComboStruct.ErrorCode;

                            // Each check needs all bits of the flag set, not just some of them.
                            if((SQuad.MVPUSTATE_INVALIDINTERCONNECTION == (SQuad.MVPUSTATE_INVALIDINTERCONNECTION & ErrorCode)))
                            {
                                DiagnosticMsgs.Add(MultiVPU4Strings.Warning_INVALIDINTERCONNECTION);
                            }
                            if ((SQuad.MVPUSTATE_NODISPLAYCONNECT == (SQuad.MVPUSTATE_NODISPLAYCONNECT & ErrorCode)))
                            {
                                DiagnosticMsgs.Add(MultiVPU4Strings.Warning_NODISPLAYCONNECTED);
                            }
                            if (SQuad.MVPUSTATE_3DACTIVE == (SQuad.MVPUSTATE_3DACTIVE & ErrorCode))
                            {
                                DiagnosticMsgs.Add(MultiVPU4Strings.Warning_3DACTIVE);
                            }
                            // The four downgrade request flags share one message, which is added
                            // once even if several of them are set.
                            if (SQuad.MVPUSTATE_DOWNGRADEMEM == (SQuad.MVPUSTATE_DOWNGRADEMEM & ErrorCode) ||
                                 SQuad.MVPUSTATE_DOWNGRADEVISMEM == (SQuad.MVPUSTATE_DOWNGRADEVISMEM & ErrorCode) ||
                                 SQuad.CIMVPUSTATE_DOWNGRADEMEMBANKS == (SQuad.CIMVPUSTATE_DOWNGRADEMEMBANKS & ErrorCode) ||
                                 SQuad.MVPUSTATE_DOWNGRADEPIPES == (SQuad.MVPUSTATE_DOWNGRADEPIPES & ErrorCode))
                            {
                                DiagnosticMsgs.Add(MultiVPU4Strings.Warning_DOWNGRADEPIPES);
                            }
                            if (SQuad.MVPUSTATE_LESSTHAN8LANE_MASTER == (SQuad.MVPUSTATE_LESSTHAN8LANE_MASTER & ErrorCode))
                            {
                                DiagnosticMsgs.Add(MultiVPU4Strings.Warning_LESSTHAN8LANE_MASTER);
                            }
                            if (SQuad.MVPUSTATE_LESSTHAN8LANE_SLAVE == (SQuad.MVPUSTATE_LESSTHAN8LANE_SLAVE & ErrorCode))
                            {
                                DiagnosticMsgs.Add(MultiVPU4Strings.Warning_LESSTHAN8LANE_SLAVE);
                            }
                            // Messages already added above are kept; only the already-downgraded
                            // message is skipped. Example: NODISPLAYCONNECT plus MEMISDOWNGRADED
                            // gives the no-display message followed by the downgraded message.
                            if ((SQuad.MVPUSTATE_MEMISDOWNGRADED != (SQuad.MVPUSTATE_MEMISDOWNGRADED & ErrorCode)) &&
                              (SQuad.MVPUSTATE_VISMEMISDOWNGRADED != (SQuad.MVPUSTATE_VISMEMISDOWNGRADED & ErrorCode)) &&
                              (SQuad.CIMVPUSTATE_MEMBANKSDOWNGRADED != (SQuad.CIMVPUSTATE_MEMBANKSDOWNGRADED & ErrorCode)) &&
                              (SQuad.MVPUSTATE_PIPESDOWNGRADED != (SQuad.MVPUSTATE_PIPESDOWNGRADED & ErrorCode)))
                            {
                                //if no error flags, return without adding any error message
                                break;
                            }
                            DiagnosticMsgs.Add(MultiVPU4Strings.Warning_PIPESDOWNGRADED);

                            // Stops at the first matching combination either way.
                            break;
                    }
                }


                DB_MultiVPU4PageViewModel_.Diagnostics = DiagnosticMsgs;

                DB_MultiVPU4PageViewModel_.DiagnosticsListBoxIsEnabled = ((DiagnosticMsgs.Count > 0) ? true : false);
                DB_MultiVPU4PageViewModel_.DiagnosticsListBoxVisibility = (DiagnosticMsgs.Count > 0) ? Visibility.Visible : Visibility.Collapsed;
            }

            catch (Exception E)
            {
                LogMessages.Exception(E);
            }
        
        }
        /// <summary>
        /// Adds the text as one entry without splitting it.
        /// </summary>
        private void DisplayInSubStrings(ref ObservableCollection<string> DiagnosticsMsgs, string ToBeDisplayed)
        {
            DiagnosticsMsgs.Add(ToBeDisplayed);
        }

        /// <summary>
        /// Writes Requested = true into S_, mirrors it on the radio buttons and sends S_ with Put;
        /// the slave list stored in S_ by the combo-box command goes with it. It does nothing
        /// during a population or while it is already running. Before the first population S_ is
        /// null, and the resulting exception is logged.
        /// </summary>
        private void RadioButtonEnableCFCommand_Execute(Object param)
        {
            if (DB_MultiVPU4PageViewModel_ != null)
            {
                try
                {
                    if (!Populating_  &&  !EnableCFRadioButtonHandlerOn_)
                    {
                        // Set before Put so that a population triggered during Put is skipped. It
                        // is cleared in the finally, so a Put that throws does not leave it set.
                        EnableCFRadioButtonHandlerOn_ = true;
                        try
                        {
                            // update the state of the data to what is in the GUI
                            S_.MultiVPU4.MVPUState.Requested = true;
                            DB_MultiVPU4PageViewModel_.RadioButtonEnableCFIsChecked = true;
                            DB_MultiVPU4PageViewModel_.RadioButtonDisableCFIsChecked = false;

                            S_.IAspect.Put(S_);
                        }
                        finally
                        {
                            EnableCFRadioButtonHandlerOn_ = false;
                        }
                    }
                }
                catch (Exception E)
                {
                    LogMessages.Exception(E);
                }
            }
        }

        /// <summary>
        /// Mirror of the enable handler with the requested state set to false. The same rule
        /// applies: the flag is cleared even if Put throws.
        /// </summary>
        private void RadioButtonDisableCFCommand_Execute(Object param)
        {

            if (DB_MultiVPU4PageViewModel_ != null)
            {
                try
                {
                    // Only this handler's own flag is checked, so each radio-button handler blocks
                    // re-entry into itself alone.
                    if (!Populating_ && !DisableCFRadioButtonHandlerOn_)
                    {
                        // update the state of the data to what is in the GUI
                        DisableCFRadioButtonHandlerOn_ = true;
                        try
                        {
                            S_.MultiVPU4.MVPUState.Requested = false;
                            DB_MultiVPU4PageViewModel_.RadioButtonDisableCFIsChecked = true;
                            DB_MultiVPU4PageViewModel_.RadioButtonEnableCFIsChecked = false;

                            S_.IAspect.Put(S_);
                        }
                        finally
                        {
                            DisableCFRadioButtonHandlerOn_ = false;
                        }
                    }
                }
                catch (Exception E)
                {
                    LogMessages.Exception(E);
                }           }
        }

        /// <summary>
        /// Builds a DMInfo from each adapter's requested display-manager controls and constructs an
        /// IdentifyWPFWindow for each active adapter; the windows are not kept in fields. DMInfos
        /// is replaced on every call. It uses sAdapters from the last population, so before any
        /// population the exception is logged and no window is created.
        /// </summary>
        private void IdentifyGPU_Command(Object param)
        {
            try
            {
                DMInfos = new DMInfo[sAdapters.Length];
                for (int i = 0; i < sAdapters.Length; i++)
                {
                    SGraphicsAdapter sAdapter = sAdapters[i] as SGraphicsAdapter;
                    DMInfos[i] = new DMInfo(sAdapter.Index, sAdapter.SurfaceIndex, sAdapter.Present, sAdapter.DisplaysManagerInfo.Active.Control.Requested, sAdapter.DisplaysManagerInfo.Primary.Control.Requested, sAdapter.DisplaysManagerInfo.Mode.Control.Requested, sAdapter.DisplaysManagerInfo.Mapping.Control.Requested, sAdapter.DisplaysManagerInfo.Primary.Control.Requested);
                    if (DMInfos[i].IsActive)
                    {
                        IdentifyWPFWindow identifyWindow = new IdentifyWPFWindow(sAdapter);
                    }
                }
                
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }
        /// <summary>
        /// Stores the chosen combination's slave list as the requested selection in S_ and
        /// refreshes the diagnostics for it. It sends S_ with Put only when Enable is checked. With
        /// Disable checked, the choice stays in S_ until a later Put, such as the one from the
        /// Enable command.
        /// </summary>
        private void GPUCombinationsComboBoxSelectionChangedCommand(Object param)
        {
            try
            {
                
                if (!Populating_ && !ComboBoxHandlerOn_)
                {
                    ComboBoxHandlerOn_ = true;
                    try
                    {
                        SlaveCombination selectedComboItem = DB_MultiVPU4PageViewModel_.GPUCombinationsComboBoxSelectedItem;
                        // A null selected item changes nothing.
                        if (null != selectedComboItem)
                        {
                            SelectedAdapterIndexList = selectedComboItem.PossibleSlaveCombination;
                            MVPUAdapterListStruct mVPUAdapterListStruct = S_.MultiVPU4.SelectedSlaveList.Requested;
                            mVPUAdapterListStruct.AdapterIndexList = SelectedAdapterIndexList;
                            // Runs after SelectedAdapterIndexList is updated, because the
                            // diagnostics are looked up by that list.
                            ShowErrorMessagesIfAny();

                            // The modified value is written back through Requested, so S_ holds
                            // the new list before any Put.
                            S_.MultiVPU4.SelectedSlaveList.Requested = mVPUAdapterListStruct;
                            if (DB_MultiVPU4PageViewModel_.RadioButtonEnableCFIsChecked)
                            {
                                S_.IAspect.Put(S_);
                            }
                        }
                    }
                    finally
                    {
                        ComboBoxHandlerOn_ = false;
                    }
                }
                
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        #endregion Functions that just need to be considered
    }
}
