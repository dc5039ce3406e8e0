/*
 * Builds a WinForms dashboard panel with one checkbox that turns the multi-adapter feature on or
 * off, plus a note area that explains its current state. Show binds the panel to a tree leaf,
 * resolves the aspect and caste objects from it, and subscribes to the aspect's ValueChanges. Each
 * notification stores a new SMultiVPU3 snapshot in S_ and calls Populate, which turns the
 * MVPUState bit flags into one warning, info or OK message. A checkbox click picks confirmation
 * dialogs from the selected slave's state flags, then writes a new Requested value back through
 * IAspect.Put and IComponent.Apply. Hide and Dispose both go through Reset, which unsubscribes,
 * and Showing_ makes connect and disconnect alternate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.MultiVPU3.Graphics.Shared;
using MultiVPU3Info = VELVIVEX.CLI.Aspect.MultiVPU.Graphics.Shared.MultiVPUInfo;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.MultiVPU3.Graphics.Dashboard
{
    internal sealed class GUI_MultiVPU : UserControl
    {
        #region GROUNDWORKS

        /// <summary>
        /// First segment of DismissableRegistryLocation_; the constructor joins it with the caste
        /// and aspect names to form the path where the hide-warning flag is stored.
        /// </summary>
        static readonly string Dashboard_Name = @"Dashboard";
        /// <summary>
        /// Value name that ReadMultiVPUDismissableWarning and WriteMultiVPUDismissableWarning use
        /// under that path.
        /// </summary>
        static readonly string HideMultiVPUWarning = @"HideMultiVPUWarning";

        #region Reboot_Register

        /// <summary>
        /// Object name passed to every ObjectDisposedException thrown by this panel.
        /// </summary>
        static readonly string FORM_NAME = "GUI_MultiVPU";
        /// <summary>
        /// Static, so it is shared by every instance; while it is non-null, a handler is attached
        /// to the dashboard form's RebootAfterComponentUpdated event.
        /// </summary>
        static RequestRebootDialog RequestRebootDialog_ = null;
        /// <summary>
        /// Wraps Reboot_Event in a delegate and keeps it in the static field so it can be removed
        /// later. It then subscribes that delegate to the form's reboot event. The click handler
        /// calls this after the user confirms a change that the state flags mark as needing a
        /// reboot.
        /// </summary>
        static void Reboot_Register()
        {
            RequestRebootDialog_ = new RequestRebootDialog(Reboot_Event);
            DBUI.IDBForm.RebootAfterComponentUpdated += RequestRebootDialog_;
        }
        /// <summary>
        /// One-shot handler: it unsubscribes itself and clears the field before answering, so each
        /// registration fires at most once. It always answers DoReboot.
        /// </summary>
        static RebootAction Reboot_Event()
        {
            DBUI.IDBForm.RebootAfterComponentUpdated -= RequestRebootDialog_;
            RequestRebootDialog_ = null;
            return RebootAction.DoReboot;
        }

        #endregion

        #region Class Initialization

        /// <summary>
        /// Source of the localized texts used for the tooltip and for each message shown in
        /// labelMultiVPUNote.
        /// </summary>
        readonly StringHolder StringHolder_;
        /// <summary>
        /// Aspect of the node currently shown; set in Show and cleared in Reset.
        /// </summary>
        IDBAspect IDBAspect_;
        /// <summary>
        /// Created once in the constructor so that subscribing and unsubscribing on ValueChanges
        /// use the same delegate.
        /// </summary>
        NotifyCCAA MyNotifyAspectValueChanges_;

        IDBForm IDBForm_;
        /// <summary>
        /// True while Populate writes to the controls; the click handler does nothing while it is
        /// set, and Populate itself skips its work when the flag is already set.
        /// </summary>
        bool Populating_;

        /// <summary>
        /// Latest snapshot from AspectValueChanges. It stays null until the first notification, yet
        /// Populate and the click handler dereference it directly.
        /// </summary>
        Graphics.Shared.SMultiVPU3 S_;
        SGraphicsCaste SGraphicsCaste_;
        ICaste ICaste_;
        IMultiVPU3Aspect IMultiVPU3Aspect_;
        /// <summary>
        /// True only between DBAspectConnect and DBAspectDisconnect, that is, while this panel is
        /// subscribed to an aspect.
        /// </summary>
        bool Showing_;
        /// <summary>
        /// Loaded from settings at construction and replaced whenever a general warning dialog
        /// returns its hideWarning value; while true, the general enable and disable dialogs are
        /// skipped.
        /// </summary>
        bool HideWarning_;

        /// <summary>
        /// Three-part settings path: dashboard name, caste name, aspect name.
        /// </summary>
        string[] DismissableRegistryLocation_;

        /// <summary>
        /// Order matters here: the settings path must be built before
        /// ReadMultiVPUDismissableWarning reads it, and InitializeComponent must run before the
        /// tooltip and reskin calls, which use the controls it creates. The panel starts hidden and
        /// stays hidden until Show is called with a node.
        /// </summary>
        internal GUI_MultiVPU(StringHolder inStringHolder)
        {
            // A null string source is logged and rejected with ArgumentNullException, because
            // every message the panel shows comes from it.
            if (inStringHolder == null)
            {
                LogMessages.LogError("Null Parameters: ");
                throw new ArgumentNullException("Null Parameters: ");
            }

            StringHolder_ = inStringHolder;

            IDBForm_ = DBUI.IDBForm;

            Showing_ = false;
            Populating_ = false;

            // Created before any Show, so DBAspectConnect always has a delegate to attach.
            MyNotifyAspectValueChanges_ = new NotifyCCAA(AspectValueChanges);
            DismissableRegistryLocation_ = new string[] { Dashboard_Name, SGraphicsCaste.CasteName, Graphics.Shared.SMultiVPU3.AspectName };
            HideWarning_ = ReadMultiVPUDismissableWarning();

            InitializeComponent();

            // Apply localized UI strings
            ResourceManager.ApplyResources(this);

            // Tooltip text comes from the string holder, so it follows the same localization as
            // the note messages.
            IDBForm_.AddToolTip(checkBoxMultiVPUFeature, StringHolder_.lblstrTTMultiVPUFeature.Text);
            // Docking follows the dashboard form's setting for aspect panels.
            Dock = DBUI.IDBForm.AspectUIDockStyle;

            // Both status icons are reskinned once here; Populate later only toggles their
            // visibility.
            IDBForm_.ReSkinPictureBox(pbWarning);
            IDBForm_.ReSkinPictureBox(pbInfo);

            // Control.Hide from the base class, not the node overload below.
            Hide();
        }

        /// <summary>
        /// Hides the panel, then clears the aspect and caste references. The old aspect is saved in
        /// a local first because the field is cleared before the unsubscribe call needs it.
        /// Disconnect runs only while Showing_ is true, so calling Reset before any Show, or twice,
        /// does not reach DBAspectDisconnect's error path. S_ and IMultiVPU3Aspect_ are left as
        /// they are.
        /// </summary>
        void Reset()
        {
            Hide();

            IDBAspect oldIDBAspect = IDBAspect_;
            IDBAspect_ = null;
            SGraphicsCaste_ = null;
            ICaste_ = null;

            if (Showing_)
            {
                // Removes the ValueChanges subscription from the aspect that was connected, which
                // is no longer in IDBAspect_.
                DBAspectDisconnect(oldIDBAspect);
            }
        }

        #endregion

        #region IDBControl Members

        /// <summary>
        /// If a reboot handler is still registered, this runs Reboot_Event only to unsubscribe it
        /// and clear the static field; the returned action is ignored.
        /// </summary>
        internal void Cleanup()
        {
            if (RequestRebootDialog_ != null)
            {
                Reboot_Event();
            }
        }

        /// <summary>
        /// Set first, so a repeated Dispose does nothing and the other members throw
        /// ObjectDisposedException from then on.
        /// </summary>
        bool Disposed_;
        protected override void Dispose(bool disposing)
        {
            if (!Disposed_)
            {
                Disposed_ = true;
                // The finally block makes sure base.Dispose runs even when Reset or the component
                // disposal throws.
                try
                {
                    if (disposing)
                    {
                        // Reset unsubscribes from the aspect before the child components are
                        // released.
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
                    base.Dispose(disposing);
                }
            }
        }

        /// <summary>
        /// Last node passed to the private Show.
        /// </summary>
        IDBTreeNodeLeaf CurrentShowingLeafNode_;
        /// <summary>
        /// Entry point used when no previous node is known; it always asks the aspect to refresh.
        /// </summary>
        internal void Show(IDBTreeNodeLeaf nodeToShow)
        {
            Show(nodeToShow, true);
        }

        /// <summary>
        /// Resolves the chain from node root to aspect, then to the adapter's caste and its ICaste.
        /// It stores these for Populate and the click handler, shows the panel and subscribes.
        /// Callers must hide before showing again: DBAspectConnect throws when Showing_ is already
        /// true.
        /// </summary>
        private void Show(IDBTreeNodeLeaf nodeToShow, bool refreshNow)
        {
            if (Disposed_) { throw new ObjectDisposedException(FORM_NAME); }
            if (nodeToShow == null) { LogMessages.ReportNullArgumentAndThrowException("nodeToShow"); }

            IDBAspect_ = nodeToShow.Root.IDBAspect;
            SGraphicsCaste_ = IDBAspect_.Adapter.Caste.SCaste as SGraphicsCaste;
            ICaste_ = SGraphicsCaste_.ICaste;
            CurrentShowingLeafNode_ = nodeToShow;

            IMultiVPU3Aspect_ = IDBAspect_.SAspect.IAspect as IMultiVPU3Aspect;
            // The refresh request is made only when asked for and only when the aspect implements
            // IMultiVPU3Aspect.
            if (refreshNow && (IMultiVPU3Aspect_ != null))
                IMultiVPU3Aspect_.requestRefreshNow();

            // The panel is made visible before subscribing, so the first notification after
            // connect finds it on screen.
            Show();
            DBAspectConnect(IDBAspect_);
        }

        /// <summary>
        /// Skips the refresh request when the node being left uses a control of the same type as
        /// the node being shown. For example, moving between two leaves whose IDBControl types
        /// match shows the new node without requestRefreshNow; any other move refreshes.
        /// </summary>
        internal void Show(IDBTreeNodeLeaf nodeToShow, IDBTreeNodeLeaf nodeToHide)
        {
            if (Disposed_)
                throw new ObjectDisposedException(FORM_NAME);

            if (nodeToShow == null)
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");

            // nodeToHide is dereferenced here without a check, so callers must pass a non-null
            // node.
            if(nodeToHide.IDBControl.GetType() == nodeToShow.IDBControl.GetType())
            {
                Show(nodeToShow, false);
            }
            else
            {
                Show(nodeToShow, true);
            }

            return;
        } 

        /// <summary>
        /// Checks the disposed state and the argument, then hands off to Reset, which hides and
        /// unsubscribes.
        /// </summary>
        internal void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            if (Disposed_) { throw new ObjectDisposedException(FORM_NAME); }

            if (nodeToHide == null) { LogMessages.ReportNullArgumentAndThrowException("nodeToHide"); }

            Reset();
        }

        /// <summary>
        /// Performs only the disposed check; this panel keeps no default values of its own to
        /// restore.
        /// </summary>
        internal void SetDefaults()
        {
            if (Disposed_) { throw new ObjectDisposedException(FORM_NAME); }
        }

        #endregion

        #endregion

        /// <summary>
        /// Maps the snapshot in S_ onto the checkbox and the note area. At most one message is
        /// chosen: hard warnings first, then pre-Vista downgrade notes, then lane-width notes, and
        /// finally an OK or empty state. Any exception, including the disposed check below, is
        /// logged rather than thrown, so callers never see Populate fail.
        /// </summary>
        void Populate()
        {
            try
            {
                if (Disposed_) { throw new ObjectDisposedException(FORM_NAME); }

                if (!Populating_)
                {
                    // Stays false when the caste does not implement IGraphicsCaste, which sends
                    // such cases down the pre-Vista downgrade branches.
                    bool IsVistaOrAbove = false;
                    IGraphicsCaste ics = ICaste_ as IGraphicsCaste;

                    if (ics != null)
                    {
                        IsVistaOrAbove = ics.IsOSTypeVistaOrAbove();
                    }

                    // Visibility comes from VisibleToPRIRETIA and Enabled from Active, while
                    // Checked follows Requested.Status rather than the current state.
                    checkBoxMultiVPUFeature_V = S_.MultiVPU3.VisibleToPRIRETIA;
                    Populating_ = true;
                    checkBoxMultiVPUFeature.Enabled = S_.MultiVPU3.Active;
                    checkBoxMultiVPUFeature.Checked = S_.MultiVPU3.Control.Requested.Status;
                    // Cleared first so no text is left over from an earlier call; each branch
                    // below sets its own.
                    labelMultiVPUNote.Text = "";

                    bool bAnyWarning = false;

                    #region : check for warning first
                    // Each test of the form flag == (flag & MVPUState) is true only when every bit
                    // of that flag is set. The first matching hard flag wins and shows the warning
                    // icon. For example, a state with both 3DACTIVE and PEERTOPEERFAILED set shows
                    // only the 3D-active text.
                    if (SMultiVPU3.MVPUSTATE_3DACTIVE == (SMultiVPU3.MVPUSTATE_3DACTIVE & S_.MVPUState))
                    {
                        groupBoxSpecial.Visible = true;
                        pbInfo.Visible = false;
                        pbWarning.Visible = true;
                        labelMultiVPUNote.Text = StringHolder_.lblstrWarning_3DACTIVE.Text;
                        bAnyWarning = true;
                    }
                    else if (SMultiVPU3.MVPUSTATE_PEERTOPEERFAILED == (SMultiVPU3.MVPUSTATE_PEERTOPEERFAILED & S_.MVPUState))
                    {
                        groupBoxSpecial.Visible = true;
                        pbInfo.Visible = false;
                        pbWarning.Visible = true;
                        labelMultiVPUNote.Text = StringHolder_.lblstrWarning_PEERTOPEERFAIL.Text;
                        bAnyWarning = true;
                    }
                    else if (SMultiVPU3.MVPUSTATE_INVALIDINTERCONNECTION == (SMultiVPU3.MVPUSTATE_INVALIDINTERCONNECTION & S_.MVPUState))
                    {
                        groupBoxSpecial.Visible = true;
                        pbInfo.Visible = false;
                        pbWarning.Visible = true;
                        labelMultiVPUNote.Text = StringHolder_.lblstrWarning_INTER_CABLE_NOT_CONENCT.Text;
                        bAnyWarning = true;
                    }
                    else if (SMultiVPU3.MVPUSTATE_NODISPLAYCONNECT == (SMultiVPU3.MVPUSTATE_NODISPLAYCONNECT & S_.MVPUState))
                    {
                        groupBoxSpecial.Visible = true;
                        pbInfo.Visible = false;
                        pbWarning.Visible = true;
                        labelMultiVPUNote.Text = StringHolder_.lblstrWarning_NO_AVAILBLE_DEVICE.Text;
                        bAnyWarning = true;
                    }
                    else if (SMultiVPU3.MVPUSTATE_ERRORGETTINGSTATUS == (SMultiVPU3.MVPUSTATE_ERRORGETTINGSTATUS & S_.MVPUState))
                    {
                        groupBoxSpecial.Visible = true;
                        pbInfo.Visible = false;
                        pbWarning.Visible = true;
                        labelMultiVPUNote.Text = StringHolder_.lblstrWarning_ERRORGETTINGSTATUS.Text;
                        bAnyWarning = true;
                    }
                    else
                    {
                        // Pre-Vista "already downgraded" flags show the info icon, but only while
                        // the box is unchecked. If the box is checked, nothing is set here and
                        // bAnyWarning stays false, so the OK message below is shown instead. On
                        // Vista or above this condition is always false.
                        if (!IsVistaOrAbove &&
                           ((SMultiVPU3.MVPUSTATE_MEMISDOWNGRADED == (SMultiVPU3.MVPUSTATE_MEMISDOWNGRADED & S_.MVPUState)) ||
                            (SMultiVPU3.MVPUSTATE_PIPESDOWNGRADED == (SMultiVPU3.MVPUSTATE_PIPESDOWNGRADED & S_.MVPUState)) ||
                            (SMultiVPU3.CIMVPUSTATE_MEMBANKSDOWNGRADED == (SMultiVPU3.CIMVPUSTATE_MEMBANKSDOWNGRADED & S_.MVPUState)) ||
                            (SMultiVPU3.MVPUSTATE_VISMEMISDOWNGRADED == (SMultiVPU3.MVPUSTATE_VISMEMISDOWNGRADED & S_.MVPUState)) ||
                            (SMultiVPU3.CIMVPUSTATE_DISABLE_CF_REBOOT_REQUIRED == (SMultiVPU3.CIMVPUSTATE_DISABLE_CF_REBOOT_REQUIRED & S_.MVPUState))
                            ))
                        {
                            if (!checkBoxMultiVPUFeature.Checked)
                            {
                                // we cannot use the full speed of ASIC - for XP
                                groupBoxSpecial.Visible = true;
                                pbInfo.Visible = true;
                                pbWarning.Visible = false;
                                labelMultiVPUNote.Text = StringHolder_.lblstrWarning_MEMISDOWNGRADED.Text;
                                bAnyWarning = true;
                            }
                        }
                        else
                        {
                            // Pre-Vista "will downgrade" flags show the info icon whatever the
                            // checkbox state. On Vista or above this is false too, so control
                            // always reaches the lane-width checks.
                            if (!IsVistaOrAbove &&
                                ((SMultiVPU3.MVPUSTATE_DOWNGRADEMEM == (SMultiVPU3.MVPUSTATE_DOWNGRADEMEM & S_.MVPUState)) ||
                                 (SMultiVPU3.MVPUSTATE_DOWNGRADEPIPES == (SMultiVPU3.MVPUSTATE_DOWNGRADEPIPES & S_.MVPUState)) ||
                                 (SMultiVPU3.CIMVPUSTATE_DOWNGRADEMEMBANKS == (SMultiVPU3.CIMVPUSTATE_DOWNGRADEMEMBANKS & S_.MVPUState)) ||
                                 (SMultiVPU3.MVPUSTATE_DOWNGRADEVISMEM == (SMultiVPU3.MVPUSTATE_DOWNGRADEVISMEM & S_.MVPUState)) ||
                                 (SMultiVPU3.CIMVPUSTATE_ENABLE_CF_REBOOT_REQUIRED == (SMultiVPU3.CIMVPUSTATE_ENABLE_CF_REBOOT_REQUIRED & S_.MVPUState))

                                ))
                            {
                                // device will be downgraded
                                // display a warning
                                groupBoxSpecial.Visible = true;
                                pbInfo.Visible = true;
                                pbWarning.Visible = false;
                                labelMultiVPUNote.Text = StringHolder_.lblstrWarning_DOWNGRADEMEM.Text;
                                bAnyWarning = true;
                            }
                            else
                            {
                                // the device is not downgraded
                                // we cannot use full the speed of ASIC - for both XP and Win 7 & Vista
                                if (((SMultiVPU3.MVPUSTATE_LESSTHAN8LANE_MASTER == (SMultiVPU3.MVPUSTATE_LESSTHAN8LANE_MASTER & S_.MVPUState))))
                                {
                                    if (checkBoxMultiVPUFeature.Checked)
                                    {
                                        groupBoxSpecial.Visible = true;
                                        pbInfo.Visible = true;
                                        pbWarning.Visible = false;
                                        labelMultiVPUNote.Text = StringHolder_.lblstrWarning_LESSTHAN8LANEMASTER.Text;
                                        bAnyWarning = true;
                                    }
                                }
                                else if ((SMultiVPU3.MVPUSTATE_LESSTHAN8LANE_SLAVE == (SMultiVPU3.MVPUSTATE_LESSTHAN8LANE_SLAVE & S_.MVPUState)))
                                {
                                    if (checkBoxMultiVPUFeature.Checked)
                                    {
                                        groupBoxSpecial.Visible = true;
                                        pbInfo.Visible = true;
                                        pbWarning.Visible = false;
                                        labelMultiVPUNote.Text = StringHolder_.lblstrWarning_LESSTHAN8LANESLAVE.Text;
                                        bAnyWarning = true;
                                    }
                                }
                            }
                        }
                    }

                    #endregion : check for warning first
                    #region : no warning - either OK or info

                    // Fallback when nothing above set a message: checked shows the OK text with
                    // the info icon, and unchecked hides the whole note group.
                    if (bAnyWarning == false)
                    {
                        if (checkBoxMultiVPUFeature.Checked)
                        {
                            groupBoxSpecial.Visible = true;
                            labelMultiVPUNote.Text = StringHolder_.lblstrWarning_OK.Text;
                            pbInfo.Visible = true;
                            pbWarning.Visible = false;
                        }
                        else
                        {
                            groupBoxSpecial.Visible = false;
                            labelMultiVPUNote.Text = "";
                            pbInfo.Visible = false;
                            pbWarning.Visible = false;
                        }
                    }

                    #endregion

                    // Cleared only on the normal path, after every control has been written.
                    Populating_ = false;
                }
            }
            catch (Exception e)
            {
                // Logged and swallowed, so an error in one notification does not reach the
                // aspect's event source.
                LogMessages.Exception(e);
            }
        }

        #region DBAspect

        /// <summary>
        /// Subscribes to the aspect and marks the panel as showing. A second connect without a
        /// disconnect in between is reported and throws instead of adding a duplicate handler.
        /// </summary>
        void DBAspectConnect(IDBAspect myIDBAspect)
        {
            if (!Showing_)
            {
                Showing_ = true;
                myIDBAspect.ValueChanges += MyNotifyAspectValueChanges_;
            }
            else
            {
                LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
            }

            return;
        }

        /// <summary>
        /// Mirror of DBAspectConnect: it unsubscribes and clears Showing_, and reports and throws
        /// when the panel is not connected.
        /// </summary>
        void DBAspectDisconnect(IDBAspect myIDBAspect)
        {
            if (Showing_)
            {
                Showing_ = false;
                myIDBAspect.ValueChanges -= MyNotifyAspectValueChanges_;
            }
            else
            {
                LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
            }

            return;
        }

        /// <summary>
        /// The aspect's change handler. A notification that is not an SAspect throws. One that is
        /// an SAspect but not an SMultiVPU3 leaves S_ null through the as cast. The UI is
        /// repopulated only while Showing_ is true.
        /// </summary>
        void AspectValueChanges(INamed sender, SCCAA newSCCAA)
        {
            SAspect newSAspect = newSCCAA as SAspect;

            if (Disposed_) { throw new ObjectDisposedException(FORM_NAME); }
            if (newSAspect == null) { LogMessages.ReportNullArgumentAndThrowException("newSAspect"); }

            S_ = newSAspect as SMultiVPU3;
            if (Showing_)
            {
                Populate();
            }
        }

        /// <summary>
        /// Returns false when the setting cannot be read; the exception is logged, so the
        /// constructor never fails on this.
        /// </summary>
        internal bool ReadMultiVPUDismissableWarning()
        {
            bool hideWarning = false;

            try
            {
                hideWarning = Settings.ReadDismissable(DismissableRegistryLocation_, HideMultiVPUWarning);
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
            // Default false means the general warning dialogs are shown.
            return hideWarning;
        }

        /// <summary>
        /// A write failure is only logged; HideWarning_ in memory still holds the new value for the
        /// rest of this instance's life.
        /// </summary>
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
        #endregion DBAspect

        #region UI Events

        /// <summary>
        /// This wraps the checkbox visibility so Populate can set it from VisibleToPRIRETIA.
        /// </summary>
        bool checkBoxMultiVPUFeature_V
        {
            get
            {
                // Reads the checkbox's own Visible flag; no separate field is kept.
                return checkBoxMultiVPUFeature.Visible;
            }

            set
            {
                // Populate assigns VisibleToPRIRETIA here before it sets Populating_.
                checkBoxMultiVPUFeature.Visible = value;
            }
        }


        /// <summary>
        /// CheckBox toggles Checked before raising Click, so Checked already holds the user's new
        /// choice. The handler asks for confirmation through dialogs chosen from the OS and state
        /// flags. Then it either writes a new Requested value and applies it, or calls Populate to
        /// restore the box from Requested.Status.
        /// </summary>
        private void checkBoxMultiVPUFeature_Click(object sender, EventArgs e)
        {
            bool IsVistaOrAbove = false;
            // Fixed at true; comparing Checked against it selects the enable branch.
            bool controlPanelChecked = true;

            if (Disposed_)
                throw new ObjectDisposedException(FORM_NAME);

            // Zero until GetStateWithSlaveIndex runs; zero has no bits set, so every flag test
            // fails.
            int state = 0;

            try
            {
                IGraphicsCaste ics = ICaste_ as IGraphicsCaste;

                if (ics != null)
                {
                    IsVistaOrAbove = ics.IsOSTypeVistaOrAbove();
                }

                // Ignores clicks while Populate is writing the controls.
                if (!Populating_)
                {
                    // Defaults to Yes, so when no dialog is shown the change goes ahead. Requested
                    // is then reset to Current, so a later Populate reverts the box to the current
                    // state if the user declines.
                    DialogResult dialogResult = System.Windows.Forms.DialogResult.Yes;
                    // Set default value based on the current status

                    S_.MultiVPU3.Control.Requested = S_.MultiVPU3.Control.Current;

                    // Enabling: this needs at least one entry in SlavesList, otherwise the box is
                    // simply reverted.
                    if (checkBoxMultiVPUFeature.Checked == controlPanelChecked)
                    {
                        // enable
                        if (S_.SlavesList.Length > 0)
                        {
                            // Position in SlavesList, not an adapter value.
                            int index = 0;
                            bool downgradeWarningShown = false;
                            // With more than one slave the user picks a link in a dialog; with
                            // exactly one, position 0 is used.
                            index = GetSlaveListIndexFromUserSelection();
                            // State flags come from the aspect for the chosen slave's list value.
                            state = GetStateWithSlaveIndex(S_.SlavesList[index]);

                            // Only show the downgrade warnings below Vista and when peer-to-peer has not failed
                            if ((IsVistaOrAbove == false) &&
                                ((SMultiVPU3.MVPUSTATE_PEERTOPEERFAILED == (SMultiVPU3.MVPUSTATE_PEERTOPEERFAILED & state)) == false))
                            {
                                // downgrade warning
                                if ((SMultiVPU3.MVPUSTATE_DOWNGRADEMEM == (SMultiVPU3.MVPUSTATE_DOWNGRADEMEM & state)) ||
                                    (SMultiVPU3.MVPUSTATE_DOWNGRADEPIPES == (SMultiVPU3.MVPUSTATE_DOWNGRADEPIPES & state)) ||
                                    (SMultiVPU3.CIMVPUSTATE_DOWNGRADEMEMBANKS == (SMultiVPU3.CIMVPUSTATE_DOWNGRADEMEMBANKS & state)) ||
                                    (SMultiVPU3.MVPUSTATE_DOWNGRADEVISMEM == (SMultiVPU3.MVPUSTATE_DOWNGRADEVISMEM & state)) ||
                                    (SMultiVPU3.CIMVPUSTATE_ENABLE_CF_REBOOT_REQUIRED == (SMultiVPU3.CIMVPUSTATE_ENABLE_CF_REBOOT_REQUIRED & state))
                                   )
                                {
                                    // Marks that the reboot dialog was shown, so the general
                                    // warning below is skipped.
                                    downgradeWarningShown = true;

                                    // let's check if the user is okay with the performance downgrade
                                    MultiVPUGeneralWarningEnableDlg_Reboot downgradewarningDlg = new MultiVPUGeneralWarningEnableDlg_Reboot();
                                    // Modal; its DialogResult decides whether the enable
                                    // continues.
                                    downgradewarningDlg.ShowDialog(this);
                                    dialogResult = downgradewarningDlg.DialogResult;
                                    // On Yes, a reboot handler is registered, and
                                    // requestNoRefreshApply is called on the aspect before the
                                    // request is built below.
                                    if (dialogResult == System.Windows.Forms.DialogResult.Yes)
                                    {
                                        // register for end-of-cycle reboot to let user know this warning later if the reboot
                                        // is not carried out immediately at this point.
                                        Reboot_Register();

                                        // we do no refresh, and therefor, slavelist will be wrong.
                                        IMultiVPU3Aspect_.requestNoRefreshApply();
                                    }
                                }
                            }

                            // The general dialog appears only when no downgrade dialog was shown,
                            // the user has not hidden it, and peer-to-peer has not failed. If
                            // peer-to-peer failed and nothing else fired, dialogResult stays Yes
                            // and enabling proceeds without any prompt.
                            if ((downgradeWarningShown == false) && (HideWarning_ == false))
                            {
                                if ((SMultiVPU3.MVPUSTATE_PEERTOPEERFAILED == (SMultiVPU3.MVPUSTATE_PEERTOPEERFAILED & state)) == false)
                                {
                                    // general warning, and user still wants to see the warning again
                                    MultiVPUGeneralWarningEnableDlg warningDlg = new MultiVPUGeneralWarningEnableDlg(HideWarning_);
                                    // Its hideWarning result is copied into HideWarning_ and saved
                                    // whatever button was pressed.
                                    warningDlg.ShowDialog(this);
                                    dialogResult = warningDlg.DialogResult;

                                    // update the registry if the user has checked the box
                                    HideWarning_ = warningDlg.hideWarning;
                                    // Persists the choice so later instances start with the same
                                    // HideWarning_.
                                    WriteMultiVPUDismissableWarning(HideWarning_);
                                }
                            }
                            // if user do not wish to enable by selecting no
                            if (dialogResult != System.Windows.Forms.DialogResult.Yes)
                            {
                                // Any answer other than Yes repopulates, and Requested.Status now
                                // matches Current, so the tick is undone.
                                Populate();
                            }
                            else
                            {
                                // The copy of Requested is edited and assigned back. Put then
                                // pushes S_ through the aspect, and Apply commits it through the
                                // caste's component.
                                MultiVPU3Info requestInfo = new MultiVPU3Info();
                                requestInfo = S_.MultiVPU3.Control.Requested;
                                requestInfo.Status = true;
                                // Stores the SlavesList value at the chosen position, which is
                                // what GetSlaveListIndexFromUserSelection matches against next
                                // time.
                                requestInfo.CurrentSlaveIndex = S_.SlavesList[index];
                                S_.MultiVPU3.Control.Requested = requestInfo;

                                // get data into object
                                S_.IAspect.Put(S_);

                                // Update
                                SGraphicsCaste_.IComponent.Apply();
                            }
                        }
                        else
                        {
                            // No slave link exists, so the box reverts.
                            Populate();
                        }
                    }
                    else
                    {
                        // electing to disable
                        state = GetStateWithSlaveIndex(S_.MultiVPU3.Control.Requested.CurrentSlaveIndex);

                        // Only show the downgrade warnings below Vista and when peer-to-peer has not failed
                        if ((IsVistaOrAbove == false) &&
                            ((SMultiVPU3.MVPUSTATE_PEERTOPEERFAILED == (SMultiVPU3.MVPUSTATE_PEERTOPEERFAILED & state)) == false))
                        {
                            // disable
                            if ((SMultiVPU3.MVPUSTATE_MEMISDOWNGRADED == (SMultiVPU3.MVPUSTATE_MEMISDOWNGRADED & state)) ||
                                (SMultiVPU3.MVPUSTATE_PIPESDOWNGRADED == (SMultiVPU3.MVPUSTATE_PIPESDOWNGRADED & state)) ||
                                (SMultiVPU3.CIMVPUSTATE_MEMBANKSDOWNGRADED == (SMultiVPU3.CIMVPUSTATE_MEMBANKSDOWNGRADED & state)) ||
                                (SMultiVPU3.MVPUSTATE_VISMEMISDOWNGRADED == (SMultiVPU3.MVPUSTATE_VISMEMISDOWNGRADED & state)) ||
                                (SMultiVPU3.CIMVPUSTATE_DISABLE_CF_REBOOT_REQUIRED == (SMultiVPU3.CIMVPUSTATE_DISABLE_CF_REBOOT_REQUIRED & state)))
                            {
                                // Disabling with pre-Vista downgrade or reboot flags. Yes writes
                                // Status false, registers the reboot handler and applies. No
                                // writes and applies without registering it. Any other result
                                // reverts the box. Every path returns, skipping the general
                                // disable dialog.
                                MultiVPUGeneralWarningDisableDlg_Reboot warningDisableDlg = new MultiVPUGeneralWarningDisableDlg_Reboot();
                                warningDisableDlg.ShowDialog(this);
                                dialogResult = warningDisableDlg.DialogResult;
                                if (dialogResult == System.Windows.Forms.DialogResult.Yes)
                                {
                                    MultiVPU3Info requestInfo = new MultiVPU3Info();
                                    requestInfo = S_.MultiVPU3.Control.Requested;
                                    requestInfo.Status = false;
                                    S_.MultiVPU3.Control.Requested = requestInfo;
                                    S_.IAspect.Put(S_);

                                    // register for end-of-cycle reboot to let user know this warning later if the reboot
                                    // is not carried out immediately at this point.
                                    Reboot_Register();

                                    SGraphicsCaste_.IComponent.Apply();
                                    // Returning here keeps the general disable dialog below from
                                    // showing as well.
                                    return;
                                }
                                else if (dialogResult == System.Windows.Forms.DialogResult.No)
                                {
                                    // Same request as Yes, but no reboot handler is registered.
                                    MultiVPU3Info requestInfo = new MultiVPU3Info();
                                    requestInfo = S_.MultiVPU3.Control.Requested;
                                    requestInfo.Status = false;
                                    S_.MultiVPU3.Control.Requested = requestInfo;
                                    S_.IAspect.Put(S_);

                                    SGraphicsCaste_.IComponent.Apply();
                                    return;
                                }
                                else
                                {
                                    // Cancel or close: the box reverts through Populate and
                                    // nothing is written.
                                    Populate();
                                    return;
                                }
                            }
                        }

                        // Shown only while the user has not hidden it; otherwise dialogResult
                        // stays Yes and the disable proceeds.
                        if (HideWarning_ == false)
                        {
                            // general warning
                            MultiVPUGeneralWarningDisableDlg warningDlg = new MultiVPUGeneralWarningDisableDlg(HideWarning_);
                            warningDlg.ShowDialog(this);
                            dialogResult = warningDlg.DialogResult;

                            // update the registry if the user has checked the box
                            HideWarning_ = warningDlg.hideWarning;
                            WriteMultiVPUDismissableWarning(HideWarning_);
                        }

                        // Only Yes writes the request; anything else reverts the box.
                        if (dialogResult != System.Windows.Forms.DialogResult.Yes)
                        {
                            Populate();
                        }
                        else
                        {
                            // Only Status changes; CurrentSlaveIndex keeps its earlier value.
                            MultiVPU3Info requestInfo = new MultiVPU3Info();
                            requestInfo = S_.MultiVPU3.Control.Requested;
                            requestInfo.Status = false;
                            S_.MultiVPU3.Control.Requested = requestInfo;

                            // get data into object
                            S_.IAspect.Put(S_);

                            SGraphicsCaste_.IComponent.Apply();
                        }
                    }
                }
            }
            catch (Exception ee)
            {
                // Logged and swallowed, so a failure while building or applying the request does
                // not escape the click event.
                LogMessages.Exception(ee);
            }
        }

        /// <summary>
        /// Returns a position in SlavesList. It starts at the entry equal to
        /// Requested.CurrentSlaveIndex, or 0 when none matches. For example, with SlavesList {3, 5}
        /// and CurrentSlaveIndex 5 the start is 1. With more than one entry a dialog lists them
        /// with that entry preselected, and on Yes its index replaces the result.
        /// </summary>
        private int GetSlaveListIndexFromUserSelection()
        {
            int i = 0;
            int controlPanelSelected = 0;

            for (i = 0; i < S_.SlavesList.Length; i++)
            {
                if (S_.MultiVPU3.Control.Requested.CurrentSlaveIndex == S_.SlavesList[i])
                {
                    controlPanelSelected = i;
                    break;
                }
            }

            if (S_.SlavesList.Length > 1)
            {
                // only show the dialog if there is more than one Master-Slave link in 4-way system
                // the slavelist only has the adapter object where a master-slave link exists
                List<string> nameList = new List<string>(); // holder for the names to be displayed in the combobox

                for (i = 0; i < S_.SlavesList.Length; i++)
                {
                    // Adapters for which GetSAdapter returns null are left out of the names list.
                    SAdapter sadapter = ICaste_.GetSAdapter(S_.SlavesList[i]);

                    if (sadapter != null)
                    {
                        // Labels are one-based: an adapter with Index 0 appears as "1. " followed
                        // by its friendly name.
                        string temp = (sadapter.Index + 1).ToString() + ". " + sadapter.FriendlyName;
                        nameList.Add(temp);
                    }
                }

                DialogResult dialogResult = System.Windows.Forms.DialogResult.Yes;

                MultiVPUAdvanceWarningEnableDlg advDlg = new MultiVPUAdvanceWarningEnableDlg(nameList, controlPanelSelected);
                advDlg.ShowDialog(this);
                dialogResult = advDlg.DialogResult;
                // Only Yes takes the dialog's choice; any other result keeps the preselected
                // position.
                if (dialogResult == System.Windows.Forms.DialogResult.Yes)
                {
                    // advdlg.index = index in slavelist (not S_.SlavesList)
                    controlPanelSelected = advDlg.index;
                }
            }

            return controlPanelSelected;
        }

        /// <summary>
        /// Asks the aspect for the state flags of one slave. It returns 0 when the aspect does not
        /// implement IMultiVPU3Aspect, so no warning dialog is chosen from state.
        /// </summary>
        private int GetStateWithSlaveIndex(int slaveIndex)
        {
            int state = 0;

            if (IMultiVPU3Aspect_ != null)
                state = IMultiVPU3Aspect_.GetMVPUStateInfo(slaveIndex);

            return state;
        }

        #endregion UI Events

        #region Component Designer generated code

        /// <summary>
        /// Designer-created controls; each is built and laid out in InitializeComponent.
        /// </summary>
        private ImageList imageList;
        private GroupBox MultiVPUSettingsGB;
        private CheckBox checkBoxMultiVPUFeature;
        private Label labelMultiVPUMain1;
        private Label labelMultiVPUMain2;
        private Label labelMultiVPUMain3;
        private GroupBox groupBoxSpecial;
        private Label labelMultiVPUNote;
        private PictureBox pbWarning;
        private PictureBox pbInfo;
        private Label labelMultiVPUNote01;
        private IContainer components;

        /// <summary>
        /// Designer code: it creates the controls, nests the note group inside the settings group,
        /// and applies text and layout from the resource file. It also wires the checkbox Click
        /// event to checkBoxMultiVPUFeature_Click. Layout is suspended while the controls are added
        /// and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GUI_MultiVPU));
            this.imageList = new ImageList(this.components);
            this.MultiVPUSettingsGB = new GroupBox();
            this.groupBoxSpecial = new GroupBox();
            this.labelMultiVPUNote01 = new Label();
            this.pbInfo = new PictureBox();
            this.pbWarning = new PictureBox();
            this.labelMultiVPUNote = new Label();
            this.labelMultiVPUMain3 = new Label();
            this.labelMultiVPUMain2 = new Label();
            this.labelMultiVPUMain1 = new Label();
            this.checkBoxMultiVPUFeature = new CheckBox();
            this.MultiVPUSettingsGB.SuspendLayout();
            this.groupBoxSpecial.SuspendLayout();
            ((ISupportInitialize)(this.pbInfo)).BeginInit();
            ((ISupportInitialize)(this.pbWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = Color.Transparent;
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "");
            // 
            // MultiVPUSettingsGB
            // 
            this.MultiVPUSettingsGB.Controls.Add(this.groupBoxSpecial);
            this.MultiVPUSettingsGB.Controls.Add(this.labelMultiVPUMain3);
            this.MultiVPUSettingsGB.Controls.Add(this.labelMultiVPUMain2);
            this.MultiVPUSettingsGB.Controls.Add(this.labelMultiVPUMain1);
            this.MultiVPUSettingsGB.Controls.Add(this.checkBoxMultiVPUFeature);
            this.MultiVPUSettingsGB.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.MultiVPUSettingsGB, "MultiVPUSettingsGB");
            this.MultiVPUSettingsGB.Name = "MultiVPUSettingsGB";
            this.MultiVPUSettingsGB.TabStop = false;
            // 
            // groupBoxSpecial
            // 
            this.groupBoxSpecial.Controls.Add(this.labelMultiVPUNote01);
            this.groupBoxSpecial.Controls.Add(this.pbInfo);
            this.groupBoxSpecial.Controls.Add(this.pbWarning);
            this.groupBoxSpecial.Controls.Add(this.labelMultiVPUNote);
            this.groupBoxSpecial.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.groupBoxSpecial, "groupBoxSpecial");
            this.groupBoxSpecial.Name = "groupBoxSpecial";
            this.groupBoxSpecial.TabStop = false;
            // 
            // labelMultiVPUNote01
            // 
            this.labelMultiVPUNote01.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.labelMultiVPUNote01, "labelMultiVPUNote01");
            this.labelMultiVPUNote01.Name = "labelMultiVPUNote01";
            // 
            // pbInfo
            // 
            resources.ApplyResources(this.pbInfo, "pbInfo");
            this.pbInfo.Name = "pbInfo";
            this.pbInfo.TabStop = false;
            // 
            // pbWarning
            // 
            resources.ApplyResources(this.pbWarning, "pbWarning");
            this.pbWarning.Name = "pbWarning";
            this.pbWarning.TabStop = false;
            // 
            // labelMultiVPUNote
            // 
            this.labelMultiVPUNote.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.labelMultiVPUNote, "labelMultiVPUNote");
            this.labelMultiVPUNote.Name = "labelMultiVPUNote";
            // 
            // labelMultiVPUMain3
            // 
            this.labelMultiVPUMain3.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.labelMultiVPUMain3, "labelMultiVPUMain3");
            this.labelMultiVPUMain3.Name = "labelMultiVPUMain3";
            // 
            // labelMultiVPUMain2
            // 
            this.labelMultiVPUMain2.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.labelMultiVPUMain2, "labelMultiVPUMain2");
            this.labelMultiVPUMain2.Name = "labelMultiVPUMain2";
            // 
            // labelMultiVPUMain1
            // 
            this.labelMultiVPUMain1.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.labelMultiVPUMain1, "labelMultiVPUMain1");
            this.labelMultiVPUMain1.Name = "labelMultiVPUMain1";
            // 
            // checkBoxMultiVPUFeature
            // 
            resources.ApplyResources(this.checkBoxMultiVPUFeature, "checkBoxMultiVPUFeature");
            this.checkBoxMultiVPUFeature.Name = "checkBoxMultiVPUFeature";
            this.checkBoxMultiVPUFeature.Click += new EventHandler(this.checkBoxMultiVPUFeature_Click);
            // 
            // GUI_MultiVPU
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.MultiVPUSettingsGB);
            this.Name = "GUI_MultiVPU";
            this.MultiVPUSettingsGB.ResumeLayout(false);
            this.groupBoxSpecial.ResumeLayout(false);
            ((ISupportInitialize)(this.pbInfo)).EndInit();
            ((ISupportInitialize)(this.pbWarning)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
