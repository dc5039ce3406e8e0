/*
 * Provides the page control for a multi-adapter setting of one graphics adapter. Show connects to
 * the page's IDBAspect ValueChanges event, and each notification stores the incoming SQuad in S_
 * and calls Populate. Populate refreshes the adapter snapshot, fills the combo box with the
 * possible adapter combinations and sets the check box, the warning icon and the message. The
 * check box and combo handlers write the user's request into S_ and send it back with Put.
 * Populating_, CheckBoxHandlerOn_ and ListBoxHandlerOn_ keep Populate and the handlers from
 * running inside each other. Hide and Dispose go through Reset, which unsubscribes from the
 * aspect.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;

using VELVIVEX.Common;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Aspect.MultiVPU4.Graphics.Shared;
using CASTE_ModeInfo = VELVIVEX.CLI.Caste.Graphics.Shared.ModeInfo;
using CASTE_SGraphicsAdapter = VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter;
using CASTE_SGraphicsCaste = VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste;
using CASTE_DMInfo = VELVIVEX.CLI.Caste.Graphics.Shared.DMInfo;



namespace VELVIVEX.CLI.Aspect.MultiVPU4.Graphics.Dashboard
{
    /// <summary>
    /// The host drives this page through IDBPageForm by calling Show and Hide with tree pages.
    /// Between those calls, the control only changes in response to aspect notifications and user
    /// input.
    /// </summary>
    internal sealed class GUIConfigure_MultiVPU : UserControl, IDBPageForm
    {
        /// <summary>
        /// Used as the object name in every ObjectDisposedException this control throws.
        /// </summary>
        private static readonly String FORM_NAME = "GUIConfigure_MultiVPU";
        /// <summary>
        /// Number of milliseconds that btnIdentify_Click blocks in Thread.Sleep while the identify
        /// forms are on screen. 2000 is two seconds.
        /// </summary>
        private static readonly int IDENTIFY_TIME = 2000;

        /// <summary>
        /// Key passed to iRunTime.GetSCaste in UpdateToolTip to find the caste whose ICaste maps
        /// adapter indexes to friendly names.
        /// </summary>
        private static readonly String GRAPHICS_NAME = "Graphics";
        private IDBAspect IDBAspect_;                                                   // Reference the IDBAspect object. Used for updating
        /// <summary>
        /// Rebuilt on every Identify click, with one entry for each element of sAdapters at the
        /// same index.
        /// </summary>
        private VELVIVEX.CLI.Caste.Graphics.Shared.DMInfo[] DMInfos;
        /// <summary>
        /// Created once in the constructor. DBAspectConnect adds this same instance to ValueChanges
        /// and DBAspectDisconnect removes it.
        /// </summary>
        private NotifyCCAA MyNotifyAspectValueChanges_;
        /// <summary>
        /// Read from DBUI.Runtime once, when the control is constructed.
        /// </summary>
        private VELVIVEX.CLI.Foundation.IComponent iRunTime = DBUI.Runtime;

        private IDBForm IDBForm_;                                                        // DBForm reference used for updating UI and ToolTip. 
        /// <summary>
        /// True only between DBAspectConnect and DBAspectDisconnect. AspectValueChanges ignores
        /// notifications while it is false, and Reset checks it to decide whether to unsubscribe.
        /// </summary>
        private bool Showing_;                                                          // Flag showing associate component is connecting
        /// <summary>
        /// Set while Populate runs. The handlers check it, so the SelectedIndexChanged raised when
        /// Populate fills the combo box is not written back as a user request.
        /// </summary>
        private bool Populating_;
        /// <summary>
        /// Set while the check box handler writes to S_. Populate does nothing while this flag or
        /// ListBoxHandlerOn_ is set, so a notification that arrives during the handler's Put does
        /// not rebuild the controls underneath it.
        /// </summary>
        private bool CheckBoxHandlerOn_;
        private bool ListBoxHandlerOn_;
        /// <summary>
        /// Holds the latest SQuad from AspectValueChanges. It stays null until the first
        /// notification, so Populate and both handlers depend on one having arrived.
        /// </summary>
        private SQuad S_ = null;                                                        // Reference Aspect SQuad object
        /// <summary>
        /// Set from the page's adapter in Show and cleared in Reset.
        /// </summary>
        private CASTE_SGraphicsCaste SGraphicsCaste_;                                   // adapter information
        /// <summary>
        /// Taken from SGraphicsCaste_ in Show. Populate uses it to refresh sAdapters.
        /// </summary>
        private ICaste ICaste_;
        /// <summary>
        /// Snapshot refreshed at the start of every Populate. Combination lists,
        /// SelectedAdapterIndexList and IsDisplayNameEqual all use adapter indexes into this array.
        /// </summary>
        SAdapter[] sAdapters = null;
        /// <summary>
        /// Holds the adapter indexes of the current combination. It comes from the requested list
        /// in CreateGPUSelectionList or from the combo item in the selection handler, and is null
        /// when no combination could be named; UpdateToolTip checks for that.
        /// </summary>
        private System.Collections.Generic.List<int> SelectedAdapterIndexList = new System.Collections.Generic.List<int>();

        /// <summary>
        /// Set by the first Dispose. Public entry points and handlers check it and throw
        /// ObjectDisposedException.
        /// </summary>
        private Boolean Disposed_ = false;

        /// <summary>
        /// Clears all flags and creates the notification delegate before the designer controls are
        /// built. The control starts hidden until Show.
        /// </summary>
        internal GUIConfigure_MultiVPU()
        {
            IDBForm_ = DBUI.IDBForm;
            Showing_ = false;
            Populating_ = false;
            CheckBoxHandlerOn_ = false;
            ListBoxHandlerOn_ = false;
            MyNotifyAspectValueChanges_ = new NotifyCCAA(AspectValueChanges);

            InitializeComponent();
            // Runs after InitializeComponent so that the controls it localizes already exist.
            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);
            Hide();
        }

        /// <summary>
        /// Hides the control, drops the page references, and unsubscribes using the aspect saved
        /// before the field was cleared.
        /// </summary>
        private void Reset()
        {
            base.Hide();
            // Kept in a local because IDBAspect_ is set to null before DBAspectDisconnect needs
            // it.
            IDBAspect tempIDBAspect = IDBAspect_;
            IDBAspect_ = null;
            SGraphicsCaste_ = null;
            ICaste_ = null;
            // Only unsubscribes if connected. DBAspectDisconnect reports an error when Showing_ is
            // false, so this check lets Reset run again, for example Hide followed by Dispose.
            if (Showing_)
            {
                DBAspectDisconnect(tempIDBAspect);
            }
        }


        #region IDisposable Members

        internal void Cleanup()
        {
            //A place to do things right before Dispose()
        }

        /// <summary>
        /// Dispose of the control.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(Boolean disposing)
        {
            // Disposed_ is set before any work, so a second Dispose call does nothing.
            if (!Disposed_)
            {
                Disposed_ = true;

                try
                {
                    if (disposing)
                    {
                        // Reset removes the ValueChanges handler, so the aspect no longer calls
                        // into a disposed control.
                        Reset();

                        if (components != null)
                        {
                            components.Dispose();
                            components = null;
                        }
                    }
                }
                finally
                {
                    // In a finally block so the base class is still disposed if Reset or
                    // components.Dispose throws.
                    base.Dispose(disposing);
                }
            }
        }
        #endregion

        #region Form Methods

        /// <summary>
        /// This is the Show associated with showing an IDBPage
        /// </summary>
        /// <param name="pageToShow">IDBPage</param>
        public void Show(IDBTreePage pageToShow)
        {
            // Fails fast on a disposed control, before any state is touched.
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (pageToShow == null)
            {
                LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            // Initial resource setup for this page
            CreateStringHolder();

            // The references are set before base.Show and DBAspectConnect, so a notification
            // arriving after the subscription finds IDBAspect_ and ICaste_ ready.
            IDBAspect_ = pageToShow.IDBAspect;
            // Requires the page's adapter to belong to a CASTE_SGraphicsCaste. Otherwise the
            // as-cast yields null and the next line throws.
            SGraphicsCaste_ = IDBAspect_.Adapter.Caste.SCaste as CASTE_SGraphicsCaste;
            ICaste_ = SGraphicsCaste_.ICaste;
            base.Show();
            // DBAspectConnect reports an error if already connected, so calling Show twice without
            // an intervening Hide fails here.
            DBAspectConnect(IDBAspect_);
        }

        /// <summary>
        /// Checks that both pages are non-null, then shows only pageToShow.
        /// </summary>
        public void Show(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            if (pageToShow == null)
            {
                LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }
            if (pageToHide == null)
            {
                LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            Show(pageToShow); 
        }

        /// <summary>
        /// Associating tooltips with the controls
        /// </summary>
        private void CreateStringHolder()
        {
            // InitializeUI runs first, so the warning bitmap is prepared before Populate can use
            // it. The tooltips are added only when the string holder and the form are both
            // available.
            InitializeUI();

            StringHolder stringholder = DB_MultiVPU4.StringHolder_;
            IDBForm tmpIDBForm = DBUI.IDBForm;
            if (stringholder != null && tmpIDBForm != null)
            {
                IDBForm_.AddToolTip(checkBoxMultiVPUFeature, stringholder.lblstrTTMultiVPUFeature.Text);
                IDBForm_.AddToolTip(comboBoxGPUSelection, stringholder.lblstrTTComboBoxGPUSelectionConfig.Text);
                IDBForm_.AddToolTip(btnIdentify, stringholder.lblstrTTButtonIdentify.Text);
            }
        }

        /// <summary>
        /// Takes the warning image from the string holder and makes its yellow pixels transparent.
        /// It then hides the icon and message until Populate decides what to show.
        /// </summary>
        private void InitializeUI()
        {
            StringHolder stringholder = DB_MultiVPU4.StringHolder_;
            IDBForm tmpIDBForm = DBUI.IDBForm;
            if (stringholder != null && tmpIDBForm != null)
            {
                // The as-cast refers to the string holder's own Bitmap object, so MakeTransparent
                // changes that image in place.
                bmpWarningTransparent = stringholder.pbWarning.BackgroundImage as Bitmap;
                if (bmpWarningTransparent != null)
                {
                    bmpWarningTransparent.MakeTransparent(Color.Yellow);
                }

                pbWarningError.Visible = false;
                labelErrorMsg.Visible = false;
            }
        }

        /// <summary>
        /// This is the Hide associated with Hiding an IDBPage
        /// </summary>
        /// <param name="pageToHide">IDBPage</param>
        public void Hide(IDBTreePage pageToHide)
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (pageToHide == null)
            {
                LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            Reset();
        }

        /// <summary>
        /// Checks pageToHide and delegates to the one-argument Hide; pageToShow is not used.
        /// </summary>
        public void Hide(IDBTreePage pageToHide, IDBTreePage pageToShow)
        {
            if (pageToHide == null)
            {
                LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }
            Hide(pageToHide); 
        }

        /// <summary>
        /// Nothing on this page has a default to restore, so this only performs the disposed check.
        /// </summary>
        public void SetDefaults()
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
        }

        /// <summary>
        /// Always returns false.
        /// </summary>
        public Boolean ShowDefault()
        {
            return false;
        }

        /// <summary>
        /// Populate 
        /// </summary>
        private void Populate()
        {
            try
            {
                if (Disposed_)
                {
                    throw new ObjectDisposedException(FORM_NAME);
                }

                IDBForm tmpIDBForm = DBUI.IDBForm;
                StringHolder stringholder = DB_MultiVPU4.StringHolder_;
                // Skips the rebuild if the strings are not loaded or if Populate or a handler is
                // already running.
                if (tmpIDBForm != null && stringholder != null && !Populating_ && !CheckBoxHandlerOn_ && !ListBoxHandlerOn_)
                {
                    // Refreshed before CreateGPUSelectionList and UpdateToolTip, because both
                    // index into sAdapters.
                    sAdapters = ICaste_.GetSAdapters();
                    Populating_ = true;

                    // Baseline state. The branches below override parts of it.
                    groupBoxCrossFire.Visible = true;
                    labelErrorMsg.Visible = true;
                    pbWarningError.Visible = false;
                    groupBoxCrossFire.Enabled = true;
                    labelGPUSelection.Enabled = true;
                    labelErrorMsg.Enabled = true;
                    pbWarningError.Enabled = false;
                    // No possible combinations: the selection controls are hidden and the
                    // configure warning is shown instead.
                    if (0 == S_.MultiVPU4.PossibleSlaveListList.Current.SlaveAdapterCombo.Count)
                    {
                        checkBoxMultiVPUFeature.Enabled = false;
                        checkBoxMultiVPUFeature.Visible = false;
                        labelGPUSelection.Enabled = false;
                        labelGPUSelection.Visible = false;
                        comboBoxGPUSelection.Enabled = false;
                        comboBoxGPUSelection.Visible = false;                    
                        btnIdentify.Enabled = false;

                        labelErrorMsg.Text = stringholder.lblStrConfigureWarning.Text;
                        labelErrorMsg.Visible = true;
                        pbWarningError.Image = bmpWarningTransparent;
                        pbWarningError.Visible = true;
                    }
                    else
                    {
                        // True when the requested combination carries any of the error flags that
                        // CreateGPUSelectionList tests. The call also fills the combo box and
                        // SelectedAdapterIndexList.
                        Boolean PopulateSucceeded = CreateGPUSelectionList();

                        // More than one combination: the combo box is shown so the user can
                        // choose, and the check box mirrors the requested state. With zero items
                        // neither branch runs, because CreateGPUSelectionList has already hidden
                        // the combo box and disabled the check box.
                        if (1 < comboBoxGPUSelection.Items.Count)
                        {
                            comboBoxGPUSelection.Enabled = true;
                            comboBoxGPUSelection.Visible = true;
                            labelGPUSelection.Enabled = true;
                            labelGPUSelection.Visible = true;
                            checkBoxMultiVPUFeature.Visible = true;
                            checkBoxMultiVPUFeature.Enabled = true;
                            checkBoxMultiVPUFeature.Checked = S_.MultiVPU4.MVPUState.Requested;
                        }
                        else if (1 == comboBoxGPUSelection.Items.Count)
                        {
                            comboBoxGPUSelection.Visible = false;
                            comboBoxGPUSelection.Enabled = false;
                            labelGPUSelection.Visible = false;
                            labelGPUSelection.Enabled = false;
                            checkBoxMultiVPUFeature.Visible = true;

                            // If the selected list holds a single adapter index and that adapter
                            // is headless, the feature cannot be turned on. For example, a list of
                            // {2} with sAdapters[2].IsHeadless true disables and unchecks the box.
                            if (1 == SelectedAdapterIndexList.Count)
                            {
                                CASTE_SGraphicsAdapter Tmp = sAdapters[SelectedAdapterIndexList[0]] as CASTE_SGraphicsAdapter;                                

                                if (Tmp.IsHeadless)
                                {
                                    checkBoxMultiVPUFeature.Enabled = false;
                                    checkBoxMultiVPUFeature.Checked = false;
                                }
                                else
                                {
                                    checkBoxMultiVPUFeature.Enabled = true;
                                    checkBoxMultiVPUFeature.Checked = S_.MultiVPU4.MVPUState.Requested;
                                }
                            }
                            else
                            {
                                checkBoxMultiVPUFeature.Enabled = true;
                                checkBoxMultiVPUFeature.Checked = S_.MultiVPU4.MVPUState.Requested;
                            }                            
                        }

                        // The unapplied message takes precedence over the configure warning. Both
                        // use the same icon.
                        if (S_.UnApplied())
                        {
                            pbWarningError.Image = bmpWarningTransparent;
                            pbWarningError.Visible = true;
                            labelErrorMsg.Text = stringholder.lblStrUnApplied.Text;
                            labelErrorMsg.Visible = true;
                        }
                        else if (PopulateSucceeded)
                        {
                            pbWarningError.Image = bmpWarningTransparent;
                            pbWarningError.Visible = true;
                            labelErrorMsg.Text = stringholder.lblStrConfigureWarning.Text;
                            labelErrorMsg.Visible = true;
                        }
                        else
                        {
                            pbWarningError.Visible = false;
                            labelErrorMsg.Visible = false;
                        }

                        // Refreshes the combo tooltip from the SelectedAdapterIndexList just set
                        // by CreateGPUSelectionList.
                        UpdateToolTip();
                    }

                    // An inactive feature disables the group box and blanks the message. This
                    // overrides whatever the branches above chose.
                    if (!S_.MultiVPU4.Active)
                    {
                        groupBoxCrossFire.Enabled = false;
                        labelGPUSelection.Enabled = false;
                        labelErrorMsg.Enabled = false;
                        labelErrorMsg.Text = " ";                       
                        pbWarningError.Visible = false;
                    }                    
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged and not rethrown, so the controls may remain partly
                // updated.
                LOG.Foundation.LogMessages.Exception(e);
            }
            finally
            {
                // Always cleared, including after an exception, so later notifications and
                // handlers are not blocked.
                Populating_ = false;
            }
        }

        /// <summary>
        /// Subscribes to ValueChanges. Showing_ ensures the handler is added only once.
        /// </summary>
        private void DBAspectConnect(IDBAspect myIDBAspect)
        {
            if (!Showing_)
            {
                Showing_ = true;
                myIDBAspect.ValueChanges += MyNotifyAspectValueChanges_;
            }
            else
            {
                LOG.Foundation.LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
            }
        }

        /// <summary>
        /// Reverse of DBAspectConnect. It removes the same delegate instance and clears Showing_.
        /// </summary>
        private void DBAspectDisconnect(IDBAspect myIDBAspect)
        {
            if (Showing_)
            {
                Showing_ = false;
                myIDBAspect.ValueChanges -= MyNotifyAspectValueChanges_;
            }
            else
            {
                LOG.Foundation.LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
            }
        }

        /// <summary>
        /// This is the ONLY method to update the UI, whenever Graphics is updated.
        /// </summary>
        /// <param name="newSCCAA"></param>
        private void AspectValueChanges(INamed sender, SCCAA newSCCAA)
        {
            var NEWSASPECT = newSCCAA as SAspect;

            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            if (NEWSASPECT == null)
            {
                LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }
            // Notifications that arrive while the page is not connected are ignored.
            if (Showing_)
            {
                try
                {
                    // Only an SQuad is accepted. Any other SAspect is logged and dropped, and S_
                    // keeps its previous value.
                    SQuad locSQuad = NEWSASPECT as SQuad;
                    if (locSQuad == null)
                    {
                        LOG.Foundation.LogMessages.LogError("Invalid SQuad");
                        return;
                    }
                    S_ = locSQuad;
                    // Stores the received object as the page aspect's value, so it is the one the
                    // handlers later modify and send with Put.
                    IDBAspect_.SAspect = S_;
                    Populate();
                }
                catch (Exception e)
                {
                    LOG.Foundation.LogMessages.Exception(e);
                }

            }
        }

        /// <summary>
        /// Builds a tooltip such as "1. NameA  3. NameB  " from the selected adapter indexes,
        /// skipping headless adapters. Names come from the graphics caste looked up by
        /// GRAPHICS_NAME, not from sAdapters.
        /// </summary>
        private void UpdateToolTip()
        {
            String AdaptersDescription = String.Empty;
            String ActualLocalString = String.Empty;
            ICaste GraphicsCasteIFace = iRunTime.GetSCaste(GRAPHICS_NAME).ICaste;

            int NullCharIndex = -1;
            // When the list is null or empty nothing is set, and the previous tooltip stays.
            if (null != SelectedAdapterIndexList && 0 != SelectedAdapterIndexList.Count)
            {                

                for (int i = 0; i < SelectedAdapterIndexList.Count; ++i)
                {
                    // skip headless
                    CASTE_SGraphicsAdapter Tmp = sAdapters[SelectedAdapterIndexList[i]] as CASTE_SGraphicsAdapter;
                    if (Tmp.IsHeadless)
                    {
                        continue;
                    }

                    SAdapter SAdapterOption = GraphicsCasteIFace.GetSAdapter(SelectedAdapterIndexList[i]);

                    // The text before the first NUL character is kept, so a name "Name\0rest"
                    // becomes "Name". A name with no NUL is used whole.
                    NullCharIndex = (SAdapterOption.FriendlyName).IndexOf("\0");

                    if (-1 != NullCharIndex)
                    {
                        ActualLocalString = (SAdapterOption.FriendlyName).Substring(0, NullCharIndex);
                    }
                    else
                    {
                        ActualLocalString = SAdapterOption.FriendlyName;
                    }

                    // Each entry is the index, ". ", the name and two spaces. If every adapter is
                    // headless, the tooltip becomes an empty string.
                    AdaptersDescription = AdaptersDescription + SelectedAdapterIndexList[i].ToString() + ". " + ActualLocalString + "  ";

                }

                IDBForm_.AddToolTip(comboBoxGPUSelection, AdaptersDescription);
            }
        }      

        /// <summary>
        /// Prepared in InitializeUI. It stays null when the string holder was not loaded.
        /// </summary>
        private Bitmap bmpWarningTransparent;

        /// <summary>
        /// Lists every combination with a non-empty name and selects the one equal to the requested
        /// adapter list. It returns whether that combination's ErrorCode contains any of the tested
        /// flags. Any exception yields false.
        /// </summary>
        private Boolean CreateGPUSelectionList()
        {
            System.Collections.Generic.List<SlaveCombination> CBlist = new List<SlaveCombination>();

            Int32 Selectedi = -1;
            Boolean AppliedMiniSet = false;

            try
            {
                SlaveAdapterComboListStruct PossibleSlaveCombination_List = S_.MultiVPU4.PossibleSlaveListList.Current;

                foreach (SlaveAdapterComboStruct Combination in PossibleSlaveCombination_List.SlaveAdapterCombo)
                {
                    SlaveCombination PossibleSlave = new SlaveCombination();
                    // A new list is built from the combination's adapter indexes, and the combo
                    // item keeps that list.
                    PossibleSlave.PossibleSlaveCombination = new System.Collections.Generic.List<int>(Combination.SlaveAdpaterList);
                    PossibleSlave.PossibleSlaveCombinationName = CreateGPUCombinationName(PossibleSlave.PossibleSlaveCombination);

                    // skip empty slot
                    if (!PossibleSlave.PossibleSlaveCombinationName.Equals(String.Empty))
                    {
                        // Combinations whose name comes back empty are not offered, for example
                        // when all their adapters are headless or the strings are not loaded.
                        CBlist.Add(PossibleSlave);
                    }

                    //try to find the selected combination
                    if (IntListEqual(S_.MultiVPU4.SelectedSlaveList.Requested.AdapterIndexList, Combination.SlaveAdpaterList))
                    {
                        // Index of the last item added, which is this combination when its name
                        // was non-empty. If several combinations match, the last one wins.
                        Selectedi = CBlist.Count - 1;

                        // Each test `F != (F & ErrorCode)` holds while not all bits of F are set.
                        // When every test holds, no listed flag is present and the result is
                        // false. For example, an ErrorCode containing MVPUSTATE_3DACTIVE fails the
                        // first test and makes the result true.
                        if (SQuad.MVPUSTATE_3DACTIVE != (SQuad.MVPUSTATE_3DACTIVE & Combination.ErrorCode) &&
                             SQuad.MVPUSTATE_DOWNGRADEPIPES != (SQuad.MVPUSTATE_DOWNGRADEPIPES & Combination.ErrorCode) &&
                             SQuad.MVPUSTATE_DOWNGRADEMEM != (SQuad.MVPUSTATE_DOWNGRADEMEM & Combination.ErrorCode) &&
                             SQuad.MVPUSTATE_NODISPLAYCONNECT != (SQuad.MVPUSTATE_NODISPLAYCONNECT & Combination.ErrorCode) &&
                             SQuad.MVPUSTATE_NOPRIMARYVIEW != (SQuad.MVPUSTATE_NOPRIMARYVIEW & Combination.ErrorCode) &&
                             SQuad.MVPUSTATE_MEMISDOWNGRADED != (SQuad.MVPUSTATE_MEMISDOWNGRADED & Combination.ErrorCode) &&
                             SQuad.MVPUSTATE_PIPESDOWNGRADED != (SQuad.MVPUSTATE_PIPESDOWNGRADED & Combination.ErrorCode) &&
                             SQuad.MVPUSTATE_ERRORGETTINGSTATUS != (SQuad.MVPUSTATE_ERRORGETTINGSTATUS & Combination.ErrorCode) &&
                             SQuad.MVPUSTATE_DOWNGRADEVISMEM != (SQuad.MVPUSTATE_DOWNGRADEVISMEM & Combination.ErrorCode) &&
                             SQuad.MVPUSTATE_LESSTHAN8LANE_MASTER != (SQuad.MVPUSTATE_LESSTHAN8LANE_MASTER & Combination.ErrorCode) &&
                             SQuad.MVPUSTATE_LESSTHAN8LANE_SLAVE != (SQuad.MVPUSTATE_LESSTHAN8LANE_SLAVE & Combination.ErrorCode) &&
                            SQuad.MVPUSTATE_PEERTOPEERFAILED != (SQuad.MVPUSTATE_PEERTOPEERFAILED & Combination.ErrorCode) &&
                            SQuad.MVPUSTATE_VISMEMISDOWNGRADED != (SQuad.MVPUSTATE_VISMEMISDOWNGRADED & Combination.ErrorCode) &&
                            SQuad.MVPUSTATE_INVALIDINTERCONNECTION != (SQuad.MVPUSTATE_INVALIDINTERCONNECTION & Combination.ErrorCode) &&
                            SQuad.CIMVPUSTATE_DOWNGRADEMEMBANKS != (SQuad.CIMVPUSTATE_DOWNGRADEMEMBANKS & Combination.ErrorCode) &&
                            SQuad.CIMVPUSTATE_MEMBANKSDOWNGRADED != (SQuad.CIMVPUSTATE_MEMBANKSDOWNGRADED & Combination.ErrorCode))
                        {
                            AppliedMiniSet = false;
                        }
                        else
                        {
                            AppliedMiniSet = true;

                        }
                    }
                }

                // Any listed combination binds the whole list at once; otherwise the selection
                // controls are turned off.
                if (0 != CBlist.Count)
                {
                    // BeginUpdate and EndUpdate suspend redrawing while the data source and
                    // selection change.
                    comboBoxGPUSelection.BeginUpdate();
                    // Assigning DataSource and SelectedIndex can raise SelectedIndexChanged. Under
                    // Populate, the handler ignores it because Populating_ is set.
                    comboBoxGPUSelection.DataSource = CBlist;
                    comboBoxGPUSelection.DisplayMember = "PossibleSlaveCombinationName";
                    // When no combination matches the requested list, the first item is selected.
                    if (-1 == Selectedi)
                    {
                        Selectedi = 0;
                    }
                    comboBoxGPUSelection.SelectedIndex = Selectedi;
                    comboBoxGPUSelection.EndUpdate();
                    // Taken from the requested list in S_, not from the selected combo item.
                    SelectedAdapterIndexList = S_.MultiVPU4.SelectedSlaveList.Requested.AdapterIndexList;
                }
                else
                {
                    // With no listed combinations the feature cannot be used. The null list makes
                    // UpdateToolTip do nothing.
                    comboBoxGPUSelection.Visible = false;
                    labelGPUSelection.Visible = false;

                    checkBoxMultiVPUFeature.Enabled = false;
                    checkBoxMultiVPUFeature.Checked = false;
                    SelectedAdapterIndexList = null;
                }
                return AppliedMiniSet;
            }
            catch (Exception ex)
            {
                // Drawing is resumed even after a failure. The false result stops Populate from
                // showing the configure warning.
                comboBoxGPUSelection.EndUpdate();
                String message = "ComboBox failed to well .. populate";

                LOG.Foundation.LogMessages.Exception(ex, message);
                return false;
            }


        }

        /// <summary>
        /// Builds a name such as "3 &lt;lblGPUs&gt; ( 0 1 3 )". For this page's adapter 0 and a
        /// combination {1, 3} with neither headless, the index list is "1 3 ". It is prefixed with
        /// "0 ", and the count is 2 + 1 = 3.
        /// </summary>
        private String CreateGPUCombinationName(System.Collections.Generic.List<int> PossibleSlaveCombination)
        {
            try
            {

                String PossibleSlaveCombinationName = String.Empty;
                int avaiableCardsNum = (int)PossibleSlaveCombination.Count;

                StringHolder stringholder = DB_MultiVPU4.StringHolder_;
                IDBForm tmpIDBForm = DBUI.IDBForm;
                // When the strings or the form are unavailable the name stays empty, so every
                // combination is skipped.
                if (tmpIDBForm != null && stringholder != null)
                {
                    String strMaster = stringholder.lblGPUs.Text;
                    foreach (int AdapterIndex in PossibleSlaveCombination)
                    {
                        // Each index must be valid in sAdapters. An out-of-range index throws, and
                        // the catch below returns an empty name.
                        CASTE_SGraphicsAdapter Tmp = sAdapters[AdapterIndex] as CASTE_SGraphicsAdapter;
                        // skip headless adapter
                        if (Tmp.IsHeadless)
                        {
                            // Headless adapters are neither named nor counted. For {1, 2} with
                            // adapter 2 headless, the count becomes 1 and the prefix is "2".
                            avaiableCardsNum--;
                        }
                        else
                        {
                            PossibleSlaveCombinationName = String.Format("{0}{1}", PossibleSlaveCombinationName + AdapterIndex.ToString(), " ");
                        }

                    }
                    if (!PossibleSlaveCombinationName.Equals(String.Empty))
                    {
                        // This page's own adapter index is put in front of the listed indexes, and
                        // it accounts for the + 1 in the count below.
                        PossibleSlaveCombinationName = String.Format("{0}{1}{2}", IDBAspect_.Adapter.SAdapter.Index.ToString(), " ", PossibleSlaveCombinationName);
                        PossibleSlaveCombinationName = String.Format("{0}{1}{2}{1}({1}{3})", avaiableCardsNum + 1, " ", strMaster, PossibleSlaveCombinationName);
                    }
                }

                return PossibleSlaveCombinationName;
            }
            catch (Exception ex)
            {
                // The error is logged and an empty name is returned, so the caller skips this
                // combination.
                LOG.Foundation.LogMessages.Exception(ex);
                return String.Empty;
            }
        }

        /// <summary>
        /// Compares element by element in order, so {1, 2} and {2, 1} are not equal. Lists of
        /// different length are unequal without comparing elements.
        /// </summary>
        private Boolean IntListEqual(System.Collections.Generic.List<int> A, System.Collections.Generic.List<int> B)
        {
            Boolean result = false;

            result = (A.Count == B.Count);
            if (result)
            {
                for (int i = 0; i < A.Count; i++)
                {
                    result = A[i] == B[i];
                    if (!result)
                    {
                        break;
                    }
                }
            }
            return result;
        }       

        #endregion

        #region Control action handlers

        /// <summary>
        /// Handles a change of the multi-GPU feature check box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>       
        private void checkBoxMultiVPUFeature_Click(object sender, EventArgs e)
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            try
            {
                if (!Populating_ && !CheckBoxHandlerOn_)
                {
                    CheckBoxHandlerOn_ = true;
                    try
                    {
                        Boolean NewStateRequest = S_.MultiVPU4.MVPUState.Requested;
                        NewStateRequest = checkBoxMultiVPUFeature.Checked;
                        S_.MultiVPU4.MVPUState.Requested = NewStateRequest;                                              
                        // Sends the modified S_ back through its aspect, which carries both the
                        // feature state and the selected list.
                        S_.IAspect.Put(S_);    
                    }
                    finally
                    {
                        // Cleared in finally, so a failed Put does not leave Populate blocked.
                        CheckBoxHandlerOn_ = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                LOG.Foundation.LogMessages.Exception(Ex);
            }
        }

       

        /// <summary>
        /// Records the chosen combination as the requested adapter list. It is sent at once only
        /// when the feature is checked; otherwise it stays in S_ and goes out with the next check
        /// box Put.
        /// </summary>
        private void comboBoxGPUSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            try
            {
                if (!Populating_ && !ListBoxHandlerOn_)
                {
                    ListBoxHandlerOn_ = true;
                    try
                    {
                        // With a DataSource and no ValueMember set, SelectedValue is the bound
                        // SlaveCombination item itself.
                        SlaveCombination GPUSlave = (SlaveCombination)comboBoxGPUSelection.SelectedValue;
                        SelectedAdapterIndexList = GPUSlave.PossibleSlaveCombination;
                        // The request is read, its adapter list is replaced, and it is then
                        // assigned back to Requested below.
                        MVPUAdapterListStruct AdapterListRequest = S_.MultiVPU4.SelectedSlaveList.Requested;
                        AdapterListRequest.AdapterIndexList = SelectedAdapterIndexList;
                        UpdateToolTip();
                        S_.MultiVPU4.SelectedSlaveList.Requested = AdapterListRequest;
                        if (checkBoxMultiVPUFeature.Checked)
                        {
                            S_.IAspect.Put(S_);
                        }                    
                    }
                    finally
                    {
                        ListBoxHandlerOn_ = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                LOG.Foundation.LogMessages.Exception(Ex);
            }
        }        

        /// <summary>
        /// Shows a form on each active adapter's display area containing its OS adapter index,
        /// waits IDENTIFY_TIME, then closes them all. If sAdapters is still null before the first
        /// Populate, the resulting exception is logged.
        /// </summary>
        private void btnIdentify_Click(object sender, EventArgs e)
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            try
            {
                List<IdentifyForm> LIdentifyLabel = new List<IdentifyForm>();
                IdentifyForm ILabel = null;
                DMInfos = new CASTE_DMInfo[this.sAdapters.Length];

                for (int i = 0; i < sAdapters.Length; i++)
                {
                    CASTE_SGraphicsAdapter Tmp = sAdapters[i] as CASTE_SGraphicsAdapter;
                    // Built from the requested display-manager values of each adapter. IsActive
                    // and OSAdapterIndex on this object decide which forms appear and what they
                    // show.
                    DMInfos[i] = new CASTE_DMInfo(Tmp.Index, Tmp.SurfaceIndex, Tmp.Present, Tmp.DisplaysManagerInfo.Active.Control.Requested, Tmp.DisplaysManagerInfo.Primary.Control.Requested, Tmp.DisplaysManagerInfo.Mode.Control.Requested, Tmp.DisplaysManagerInfo.Mapping.Control.Requested, Tmp.DisplaysManagerInfo.Primary.Control.Requested);


                    if (DMInfos[i].IsActive)
                    {
                        int OSIndex = DMInfos[i].OSAdapterIndex;
                        int TmpHeight;
                        int TmpWidth;

                        // The two locals are passed to Rectangle as width and height. For 90 and
                        // 270 degrees the width is YRes and the height is XRes, so a 1920x1080
                        // mode rotated 90 gives a form 1080 wide and 1920 tall.
                        switch (Tmp.DisplaysManagerInfo.Mode.Control.Current.Orientation)
                        {
                            case VELVIVEX.CLI.Caste.Graphics.Shared.Angle.Rotated90:
                            case VELVIVEX.CLI.Caste.Graphics.Shared.Angle.Rotated270:
                                TmpHeight = Tmp.DisplaysManagerInfo.Mode.Control.Current.YRes;
                                TmpWidth = Tmp.DisplaysManagerInfo.Mode.Control.Current.XRes;
                                break;
                            case VELVIVEX.CLI.Caste.Graphics.Shared.Angle.NotRotated:
                            case VELVIVEX.CLI.Caste.Graphics.Shared.Angle.Rotated180:
                            default:
                                TmpHeight = Tmp.DisplaysManagerInfo.Mode.Control.Current.XRes;
                                TmpWidth = Tmp.DisplaysManagerInfo.Mode.Control.Current.YRes;
                                break;
                        }
                        int TmpX = Tmp.DisplaysManagerInfo.Mode.Control.Current.XPos;
                        int TmpY = Tmp.DisplaysManagerInfo.Mode.Control.Current.YPos;
                        ILabel = new IdentifyForm();
                        // The form covers the display's mode area, starting at its desktop
                        // position XPos and YPos.
                        ILabel.Bounds = new Rectangle(TmpX, TmpY, TmpHeight, TmpWidth);
                        ILabel.ShownText = OSIndex.ToString();
                        LIdentifyLabel.Add(ILabel);
                    }
                }

                foreach (IdentifyForm label in LIdentifyLabel)
                {
                    // Each form is shown and pending messages are processed before the sleep, so
                    // the forms are painted before the thread blocks.
                    label.Show();
                    //this is needed since the OS ddoesn't respect the Hint->No Paint flag
                    Application.DoEvents();

                }
                //sleep for a while
                Thread.Sleep(IDENTIFY_TIME);

                // Runs after the blocking sleep, during which the UI does not respond.
                foreach (IdentifyForm label in LIdentifyLabel)
                {
                    label.Close();
                }
                LIdentifyLabel.Clear();
                LIdentifyLabel = null;

                
            }
            catch (Exception Ex)
            {
                LOG.Foundation.LogMessages.Exception(Ex);
            }
        }

        /// <summary>
        /// True when the screen's DeviceName equals the adapter's DispDeviceName, or starts with it
        /// and the next character is not a digit. With an adapter name ending in DISPLAY1, a screen
        /// name ending in DISPLAY10 is false, while DISPLAY1 followed by a backslash suffix is
        /// true.
        /// </summary>
        private Boolean IsDisplayNameEqual(Screen screen, int adapterIndex)
        {
            Boolean isSame = false;

            String screenName = screen.DeviceName;
            CASTE_SGraphicsAdapter tmpAdapter = this.sAdapters[adapterIndex] as CASTE_SGraphicsAdapter;
            String adapterName = tmpAdapter.DispDeviceName;

            if (screenName.Length == adapterName.Length)
            {
                isSame = screenName.Equals(adapterName);
            }
            else if (screenName.Length > adapterName.Length)
            {
                if (screenName.StartsWith(adapterName))
                {
                    if (Char.IsNumber(screenName[adapterName.Length]))
                    {
                        isSame = false;
                    }
                    else
                    {
                        isSame = true;
                    }
                }
                else
                {
                    isSame = false;
                }
            }
            else
            {
                isSame = false;
            }

            return isSame;
        }


        #endregion       

        #region Component Designer generated code

        /// <summary>
        /// Disposed and cleared in Dispose when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelMultiVPUMain1;
        private System.Windows.Forms.GroupBox groupBoxCrossFire;
        private System.Windows.Forms.CheckBox checkBoxMultiVPUFeature;
        private System.Windows.Forms.Button btnIdentify;
        private System.Windows.Forms.ComboBox comboBoxGPUSelection;
        private System.Windows.Forms.Label labelGPUSelection;
        private System.Windows.Forms.Label labelErrorMsg;
        private System.Windows.Forms.PictureBox pbWarningError;

        /// <summary>
        /// Designer layout: each control takes its text and geometry from the resources. This is
        /// also where the three event handlers are attached: Click for the check box and the
        /// Identify button, and SelectedIndexChanged for the combo box.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GUIConfigure_MultiVPU));
            this.labelMultiVPUMain1 = new System.Windows.Forms.Label();
            this.groupBoxCrossFire = new System.Windows.Forms.GroupBox();
            this.btnIdentify = new System.Windows.Forms.Button();
            this.comboBoxGPUSelection = new System.Windows.Forms.ComboBox();
            this.labelGPUSelection = new System.Windows.Forms.Label();
            this.checkBoxMultiVPUFeature = new System.Windows.Forms.CheckBox();
            this.labelErrorMsg = new System.Windows.Forms.Label();
            this.pbWarningError = new System.Windows.Forms.PictureBox();
            this.groupBoxCrossFire.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbWarningError)).BeginInit();
            this.SuspendLayout();
            // 
            // labelMultiVPUMain1
            // 
            this.labelMultiVPUMain1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelMultiVPUMain1, "labelMultiVPUMain1");
            this.labelMultiVPUMain1.Name = "labelMultiVPUMain1";
            // 
            // groupBoxCrossFire
            // 
            this.groupBoxCrossFire.Controls.Add(this.btnIdentify);
            this.groupBoxCrossFire.Controls.Add(this.comboBoxGPUSelection);
            this.groupBoxCrossFire.Controls.Add(this.labelGPUSelection);
            this.groupBoxCrossFire.Controls.Add(this.checkBoxMultiVPUFeature);
            this.groupBoxCrossFire.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBoxCrossFire, "groupBoxCrossFire");
            this.groupBoxCrossFire.Name = "groupBoxCrossFire";
            this.groupBoxCrossFire.TabStop = false;
            // 
            // btnIdentify
            // 
            resources.ApplyResources(this.btnIdentify, "btnIdentify");
            this.btnIdentify.Name = "btnIdentify";
            this.btnIdentify.UseVisualStyleBackColor = true;
            this.btnIdentify.Click += new System.EventHandler(this.btnIdentify_Click);
            // 
            // comboBoxGPUSelection
            // 
            this.comboBoxGPUSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxGPUSelection, "comboBoxGPUSelection");
            this.comboBoxGPUSelection.FormattingEnabled = true;
            this.comboBoxGPUSelection.Name = "comboBoxGPUSelection";
            this.comboBoxGPUSelection.SelectedIndexChanged += new System.EventHandler(this.comboBoxGPUSelection_SelectedIndexChanged);
            // 
            // labelGPUSelection
            // 
            this.labelGPUSelection.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelGPUSelection, "labelGPUSelection");
            this.labelGPUSelection.Name = "labelGPUSelection";
            // 
            // checkBoxMultiVPUFeature
            // 
            resources.ApplyResources(this.checkBoxMultiVPUFeature, "checkBoxMultiVPUFeature");
            this.checkBoxMultiVPUFeature.Name = "checkBoxMultiVPUFeature";
            this.checkBoxMultiVPUFeature.Click += new System.EventHandler(this.checkBoxMultiVPUFeature_Click);
            // 
            // labelErrorMsg
            // 
            this.labelErrorMsg.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelErrorMsg, "labelErrorMsg");
            this.labelErrorMsg.Name = "labelErrorMsg";
            // 
            // pbWarningError
            // 
            resources.ApplyResources(this.pbWarningError, "pbWarningError");
            this.pbWarningError.Name = "pbWarningError";
            this.pbWarningError.TabStop = false;
            // 
            // GUIConfigure_MultiVPU
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pbWarningError);
            this.Controls.Add(this.labelErrorMsg);
            this.Controls.Add(this.groupBoxCrossFire);
            this.Controls.Add(this.labelMultiVPUMain1);
            this.Name = "GUIConfigure_MultiVPU";
            this.groupBoxCrossFire.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbWarningError)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
