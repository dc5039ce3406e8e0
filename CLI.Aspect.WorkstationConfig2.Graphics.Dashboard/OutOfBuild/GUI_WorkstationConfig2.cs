/*
 * Edits a workstation graphics configuration aspect through four settings: quad-buffer stereo with
 * a chosen stereo mode, dual screen, 10-bit pixel format and GPU load balancing. The constructor
 * builds lookup tables from each stereo mode to its localized name and description, then hides the
 * control until the host calls Show. Show subscribes to the aspect's value-change event, and each
 * notification received while shown replaces the snapshot S_ and refills the controls through
 * PopulateUI. User edits in the checkboxes and the combo box copy the new Requested value into S_
 * and push the whole snapshot back with IAspect.Put. Populating_ keeps the control events raised
 * while filling the controls from being written back, and Hide and Dispose unsubscribe again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.CLI.Foundation;

using static VELVIVEX.CLI.Component.Dashboard.Shared.Private.DBUI;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Aspect.WorkstationConfig2.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.WorkstationConfig2.Graphics.Dashboard
{
    /// <summary>
    /// Implements IDBPageForm, so the host drives it through the Show and Hide overloads; it holds
    /// one SWorkstationConfig2 snapshot at a time in S_.
    /// </summary>
    internal sealed class GUI_WorkstationConfig2 : UserControl, IDBPageForm
    {
        #region FIELDS
        private const string FORM_NAME = "GUI_WorkstationConfig2";
        /// <summary>
        /// Created once in the constructor and passed to EnableAspectNotification both when
        /// subscribing and when unsubscribing.
        /// </summary>
        private readonly NotifyCCAA WSNotifyAspectValueChanges_;
        /// <summary>
        /// Current aspect snapshot; replaced on every value-change notification, edited in place by
        /// the control handlers and then sent back with Put.
        /// </summary>
        private SWorkstationConfig2 S_ = null;
        private DB_WorkstationConfig2ControlArgs Args_ = null;
        /// <summary>
        /// True between Show and Hide; AspectValueChanges ignores notifications while false, and
        /// Dispose unsubscribes only when true.
        /// </summary>
        private Boolean Showing_ = false;
        private Boolean Disposed_ = false;
        /// <summary>
        /// Starts true in the constructor, so control events raised before the first PopulateUI
        /// finishes write nothing back to the aspect.
        /// </summary>
        private Boolean Populating_ = false;
        /// <summary>
        /// Combo index recorded after each populate; GetSelectedModeIndex falls back to it when
        /// stereo is disabled and the combo has lost its selection.
        /// </summary>
        private Int32 LastSelectedIndex_ = 0;

        // the view model data context for this winform control.
        private DBPageWinformHostViewModel MyViewModel_ = null;

        private IContainer components = null;
        private GroupBox gbQBS;
        private CheckBox ckbEnableQBS;
        private ComboBox cbStereoModes;
        private Label lblStereoMode;
        private CheckBox ckbDualScreen;
        private CheckBox ckb10bPF;
        private Label lblOnlyOneStereoMode;
        private CheckBox ckbGPULB;
        private PictureBox pictureBoxRealD;

        /// <summary>
        /// Both tables are keyed by QBSTEREO.ToString() and hold localized text; combo items are
        /// the name strings themselves, so mapping between a mode and a combo item always goes
        /// through the name table.
        /// </summary>
        private Hashtable StereoModeNameTable_ = new Hashtable();
        private Hashtable StereoModeDescriptionTable_ = new Hashtable();
        /// <summary>
        /// The order of this list fixes the order of the combo items, because PopulateUI walks it
        /// in its outer loop.
        /// </summary>
        private List<QBSTEREO> QBS_AllPossibleModes_ = new List<QBSTEREO>();
        #endregion


        #region CONSTRUCTORS
        internal GUI_WorkstationConfig2(DB_WorkstationConfig2ControlArgs args, DBPageWinformHostViewModel viewModel)
        {
            // Both the args object and the variables it carries must be present; otherwise the
            // error is logged and construction fails.
            if (args == null || args.AreVariablesNull())
            {
                LogMessages.LogError("Null Parameters: ");
                throw new ArgumentNullException("Null Parameters: ");
            }

            // The controls must exist before ResourceManager.ApplyResources can put localized text
            // on them.
            InitializeComponent();

            // populate this form with any localized or language specific text
            ResourceManager.ApplyResources(this);

            // store this view model as our dataContext.
            MyViewModel_ = viewModel;

            Args_ = args;
            // The `as` cast yields null when the aspect is of another type; SetDefaults,
            // checkBoxEnable_CheckedChanged and GetSelectedStereoMode test S_ for null.
            S_ = Args_.IDBAspt.SAspect as SWorkstationConfig2;
            WSNotifyAspectValueChanges_ = new NotifyCCAA(this.AspectValueChanges);
            Showing_ = false;
            Disposed_ = false;
            // Set before any control is filled so that handler calls are ignored until PopulateUI
            // clears it.
            Populating_ = true;

            // Localized strings shared with DB_WorkstationConfig2; used for the two lookup tables
            // here and for the tooltips in Show.
            StringHolder strHolder = DB_WorkstationConfig2.stringHolder;

            // Stereo mode name table
            StereoModeNameTable_.Add(QBSTEREO.Quad_Automatic.ToString(), strHolder.lblActiveSyncName.Text);
            // Hashtable.Add throws on a duplicate key, so each mode must be added to the name
            // table only once.
            StereoModeNameTable_.Add(QBSTEREO.Quad_AutoStereo_1_1.ToString(), strHolder.lblAutoStereoName.Text);
            StereoModeNameTable_.Add(QBSTEREO.Quad_AutoStereo_1_2.ToString(), strHolder.lblAutoStereoHName.Text);
            StereoModeNameTable_.Add(QBSTEREO.Quad_Passive_1_1.ToString(), strHolder.lblPassiveName.Text);
            StereoModeNameTable_.Add(QBSTEREO.Quad_Passive_1_2.ToString(), strHolder.lblPassiveHInvertName.Text);
            StereoModeNameTable_.Add(QBSTEREO.Quad_Passive_1_3.ToString(), strHolder.lblPassiveVInvertName.Text);
            StereoModeNameTable_.Add(QBSTEREO.Quad_AutoStereo_1_3.ToString(), strHolder.lblSamsungAutoStereoName.Text);
            StereoModeNameTable_.Add(QBSTEREO.Quad_AutoStereo_1_4.ToString(), strHolder.lblTridilityAutoStereoName.Text);

            // Stereo mode description table
            StereoModeDescriptionTable_.Add(QBSTEREO.Quad_Automatic.ToString(), strHolder.lblActiveSyncDesc.Text);
            StereoModeDescriptionTable_.Add(QBSTEREO.Quad_AutoStereo_1_1.ToString(), strHolder.lblAutoStereoDesc.Text);
            StereoModeDescriptionTable_.Add(QBSTEREO.Quad_AutoStereo_1_2.ToString(), strHolder.lblAutoStereoHDesc.Text);
            StereoModeDescriptionTable_.Add(QBSTEREO.Quad_Passive_1_1.ToString(), strHolder.lblPassiveDesc.Text);
            StereoModeDescriptionTable_.Add(QBSTEREO.Quad_Passive_1_2.ToString(), strHolder.lblPassiveHInvertDesc.Text);
            StereoModeDescriptionTable_.Add(QBSTEREO.Quad_Passive_1_3.ToString(), strHolder.lblPassiveVInvertDesc.Text);
            StereoModeDescriptionTable_.Add(QBSTEREO.Quad_AutoStereo_1_3.ToString(), strHolder.lblSamsungAutoStereoDesc.Text);
            StereoModeDescriptionTable_.Add(QBSTEREO.Quad_AutoStereo_1_4.ToString(), strHolder.lblTridilityAutoStereoDesc.Text);

            // All possible stereo modes
            QBS_AllPossibleModes_.Add(QBSTEREO.Quad_Automatic);
            // For example, when Quad_Automatic is supported it is always combo item 0, whatever
            // order SupportedStereoModes uses.
            QBS_AllPossibleModes_.Add(QBSTEREO.Quad_AutoStereo_1_1);
            QBS_AllPossibleModes_.Add(QBSTEREO.Quad_AutoStereo_1_2);
            QBS_AllPossibleModes_.Add(QBSTEREO.Quad_Passive_1_1);
            QBS_AllPossibleModes_.Add(QBSTEREO.Quad_Passive_1_2);
            QBS_AllPossibleModes_.Add(QBSTEREO.Quad_Passive_1_3);
            QBS_AllPossibleModes_.Add(QBSTEREO.Quad_AutoStereo_1_3);
            QBS_AllPossibleModes_.Add(QBSTEREO.Quad_AutoStereo_1_4);

            // The page starts hidden; it becomes visible only through Show.
            base.Hide();
        }
        #endregion
        #region PUBLIC METHODS
        /// <summary>
        /// Takes a fresh view model from the page's controller, sets tooltips, then shows the
        /// control and subscribes; the controls themselves are filled only by PopulateUI through
        /// AspectValueChanges.
        /// </summary>
        public void Show(IDBTreePage pageToShow)
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (pageToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            DB_GraphicsAspectVMController vmc = pageToShow.IDBAspectViewModelController as DB_GraphicsAspectVMController;
            // The view model is replaced each time the page is shown, so AtDefault updates the
            // Default button of the current host view.
            MyViewModel_ = (DBPageWinformHostViewModel)vmc.Create();

            StringHolder strHolder = DB_WorkstationConfig2.stringHolder;
            IDBForm idbform = IDBForm;

            if (strHolder != null && idbform != null)
            {
                idbform.AddToolTip(ckbEnableQBS, strHolder.lblEnableQuadStereoTT.Text);
                idbform.AddToolTip(cbStereoModes, strHolder.lblQuadStereoModeTT.Text);

                idbform.AddToolTip(ckbDualScreen, strHolder.lblDualScreenTT.Text);
                idbform.AddToolTip(ckb10bPF, strHolder.lbl10bitPixelFormatTT.Text);

                // Text and tooltip are set only when the GPU checkbox is visible, and the tooltip
                // is chosen from its Enabled state as left by the last PopulateUI.
                if (ckbGPULB.Visible)
                {
                    ckbGPULB.Text = strHolder.lblstrCBEnableGPULoadBalancing.Text;
                    if (ckbGPULB.Enabled)
                    {
                        idbform.AddToolTip(ckbGPULB, strHolder.lblstrtooltipGPULoadBalancingEnabled.Text);
                    }
                    else
                    {
                        idbform.AddToolTip(ckbGPULB, strHolder.lblstrtooltipGPULoadBalancingDisabled.Text);
                    }
                }                    
            }
            base.Show();
            Showing_ = true;
            // Subscribes only after Showing_ is true, so an incoming notification passes the
            // Showing_ test in AspectValueChanges.
            EnableAspectNotification(Showing_);
        }

        /// <summary>
        /// pageToHide is not used; this overload only forwards to Show(pageToShow).
        /// </summary>
        public void Show(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            if (pageToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            Show(pageToShow);
        }

        public void Hide(IDBTreePage pageToHide)
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (pageToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            // With the view model cleared, AtDefault still computes its result but no longer
            // updates a Default button while the page is hidden.
            MyViewModel_ = null;
            base.Hide();
            Showing_ = false;
            // Unsubscribing here stops notifications reaching a hidden page; Dispose therefore
            // unsubscribes only when Showing_ is still true.
            EnableAspectNotification(Showing_);
        }

        /// <summary>
        /// pageToShow is not used; this overload only forwards to Hide(pageToHide).
        /// </summary>
        public void Hide(IDBTreePage pageToHide, IDBTreePage pageToShow)
        {
            if (pageToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }
            Hide(pageToHide);
        }

        /// <summary>
        /// Copies each setting's Default into Requested unless its accessibility is Disabled, then
        /// sends all changes in one Put; the controls refresh only when the resulting notification
        /// arrives, and any exception is logged rather than rethrown.
        /// </summary>
        public void SetDefaults()
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            try
            {
                if (S_ != null)
                {
                    if (S_.QuadBufferStereo.Usability.Accessible != Privilege.Disabled)
                    {
                        S_.QuadBufferStereo.Control.Requested = S_.QuadBufferStereo.Control.Default;
                    }
                    if (S_.DualScreenMode.Usability.Accessible != Privilege.Disabled)
                    {
                        S_.DualScreenMode.Control.Requested = S_.DualScreenMode.Control.Default;
                    }
                    if(S_.TenBitPixelFormat.Usability.Accessible != Privilege.Disabled)
                    {
                        S_.TenBitPixelFormat.Control.Requested = S_.TenBitPixelFormat.Control.Default;
                    }
                    if (S_.GPULoadBalance.Usability.Accessible != Privilege.Disabled)
                    {
                        S_.GPULoadBalance.Control.Requested = S_.GPULoadBalance.Control.Default;
                    }

                    ((SAspect)S_).IAspect.Put(S_);
                }
            }
            catch (Exception ex)
            {
                string Message = "Fail to set default!";
                LogMessages.Exception(ex, Message);
            }
        }

        /// <summary>
        /// Checks dual screen, GPU load balancing, quad-buffer stereo and 10-bit format in that
        /// order, counting only settings that are VisibleToPRIRETIA and not Disabled, and skips the
        /// remaining checks after the first one not at its default. For example, if only the 10-bit
        /// format differs, the result is false and the Default button is enabled.
        /// </summary>
        internal bool AtDefault()
        {
            bool atDefault_ = true;
            if (S_.DualScreenMode.VisibleToPRIRETIA)
            {
                if ((S_.DualScreenMode.Usability.Accessible != Privilege.Disabled) &&
                    !S_.DualScreenMode.Control.AtDefault())
                {
                    atDefault_ = false;
                }
            }
            if (atDefault_)
            {
                if (S_.GPULoadBalance.VisibleToPRIRETIA)
                {
                    if ((S_.GPULoadBalance.Usability.Accessible != Privilege.Disabled) &&
                        !S_.GPULoadBalance.Control.AtDefault())
                    {
                        atDefault_ = false;
                    }
                }
            }
            if (atDefault_)
            {
                if (S_.QuadBufferStereo.VisibleToPRIRETIA)
                {
                    if ((S_.QuadBufferStereo.Usability.Accessible != Privilege.Disabled) &&
                        !S_.QuadBufferStereo.Control.AtDefault())
                    {
                        atDefault_ = false;
                    }
                }
            }
            if (atDefault_)
            {
                if (S_.TenBitPixelFormat.VisibleToPRIRETIA)
                {
                    if ((S_.TenBitPixelFormat.Usability.Accessible != Privilege.Disabled) &&
                        !S_.TenBitPixelFormat.Control.AtDefault())
                    {
                        atDefault_ = false;
                    }
                }
            }

            if (MyViewModel_ != null)
            {
                MyViewModel_.Default_Button_IsEnabled = !atDefault_;
            }

            return atDefault_;
        }

        /// <summary>
        /// Always true, whatever the settings hold.
        /// </summary>
        public Boolean ShowDefault()
        {
            return true;
        }
        #endregion
        #region DISPOSE AND FINALIZE
        /// <summary>
        /// Disposed_ is set first, so repeated calls do nothing and the public methods throw
        /// ObjectDisposedException afterwards; base.Dispose still runs when the cleanup throws,
        /// because the exception is only logged.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (!Disposed_)
            {
                Disposed_ = true;
                try
                {
                    if (disposing)
                    {
                        if (Showing_) { EnableAspectNotification(false); }
                        if (components != null) { components.Dispose(); }
                    }
                }
                catch(Exception ex)
                {
                    LogMessages.Exception(ex);
                }
                base.Dispose(disposing);
            }
        }
        #endregion
        #region EVENT HANDLERS
        /// <summary>
        /// Notifications are ignored while the page is hidden; otherwise the incoming value
        /// replaces S_ and the controls are rebuilt from it, and any failure is logged.
        /// </summary>
        public void AspectValueChanges(INamed sender, SCCAA newSCCAA)
        {
            SAspect sAspect = newSCCAA as SAspect;
            if (Showing_)
            {
                if (Disposed_)
                {
                    throw new ObjectDisposedException(FORM_NAME);
                }
                try
                {
                    S_ = sAspect as SWorkstationConfig2;
                    PopulateUI(S_);
                }
                catch (Exception ex)
                {
                    string Message = "Failed to update WorkstationConfig page with the new aspect value changes";
                    LogMessages.Exception(ex, Message);
                }
            }
        }
        #endregion
        #region HELPERS
        /// <summary>
        /// Visibility and availability are read from S_, while checked states and the requested
        /// stereo mode for ckbEnableQBS come from sWSConfig; AspectValueChanges passes S_ itself,
        /// so both refer to the same snapshot there.
        /// </summary>
        private void PopulateUI(SWorkstationConfig2 sWSConfig)
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            try
            {
                Populating_ = true;

                // The whole stereo group is shown only when the setting is both supported and
                // VisibleToPRIRETIA.
                if((S_.QuadBufferStereo.Usability.Supported)&&(S_.QuadBufferStereo.VisibleToPRIRETIA))
                {
                    gbQBS.Visible = true;

                    if (S_.QuadBufferStereo.Usability.Available)
                    {
                        ckbEnableQBS.Enabled = true;
                    }
                    else
                    {
                        ckbEnableQBS.Enabled = false;
                    }
                    // Setting Checked raises CheckedChanged, but Populating_ is true, so the
                    // handler does not write the value back.
                    ckbEnableQBS.Checked = (sWSConfig.QuadBufferStereo.Control.Requested == QBSTEREO.Disable) ? false : true;
                    cbStereoModes.Enabled = ckbEnableQBS.Checked;
                    lblStereoMode.Enabled = ckbEnableQBS.Checked;
                    lblOnlyOneStereoMode.Enabled = ckbEnableQBS.Checked;

                    // Rebuilding the list clears SelectedIndex to -1. The outer loop over
                    // QBS_AllPossibleModes_ keeps the fixed order, a supported value with no
                    // name-table entry adds nothing, and the Contains check prevents duplicates.
                    // Example: if the supported modes are Quad_Passive_1_1 and Quad_Automatic, the
                    // items become the Automatic name followed by the Passive name.
                    cbStereoModes.Items.Clear();
                    foreach (QBSTEREO aQbsMode in QBS_AllPossibleModes_)
                    {
                        foreach (QBSTEREO aQbsValue in S_.QuadBufferStereo.Control.SupportedStereoModes)
                        {
                            if (aQbsValue == aQbsMode)
                            {
                                foreach (object name in StereoModeNameTable_.Keys)
                                {
                                    if ((aQbsValue.ToString() == (name as string)) &&
                                        (!cbStereoModes.Items.Contains(StereoModeNameTable_[name])))
                                    {
                                        cbStereoModes.Items.Add(StereoModeNameTable_[name]);
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    bool onlyOneMode = false;

                    // A supported-mode array of length two or less is shown as a single mode: the
                    // combo is hidden and the label shows the text of item 0.
                    if (S_.QuadBufferStereo.Control.SupportedStereoModes.Length <= 2)
                    {
                        onlyOneMode = true;
                        lblOnlyOneStereoMode.Text = cbStereoModes.Items[0].ToString();
                    }

                    cbStereoModes.Visible = !onlyOneMode;
                    // The label appears only for the single-mode case and only when it has text.
                    lblOnlyOneStereoMode.Visible = (onlyOneMode &&
                                                    !lblOnlyOneStereoMode.Text.Equals(string.Empty)) ? true : false;

                    // Setting SelectedIndex raises SelectedIndexChanged, which Populating_
                    // suppresses; the chosen index is remembered, and the description is looked up
                    // through the mode at that index.
                    cbStereoModes.SelectedIndex = GetSelectedModeIndex(S_.QuadBufferStereo.Control.Requested.ToString());
                    LastSelectedIndex_ = cbStereoModes.SelectedIndex;
                    lblStereoMode.Text = (StereoModeDescriptionTable_[(GetSelectedStereoMode(cbStereoModes.SelectedIndex)).ToString()]) as string;
                }
                else
                {
                    // When hidden, the stereo controls keep whatever state they had before.
                    gbQBS.Visible = false;
                }

                // Dual screen, 10-bit format and GPU load balancing follow the same pattern:
                // visible when supported and VisibleToPRIRETIA, checked when Requested is
                // DE.Enabled, and enabled when Available.
                if ((S_.DualScreenMode.Usability.Supported)&&(S_.DualScreenMode.VisibleToPRIRETIA))
                {
                    ckbDualScreen.Visible = true;
                    ckbDualScreen.Checked = (sWSConfig.DualScreenMode.Control.Requested == DE.Enabled) ? true : false;
                    ckbDualScreen.Enabled = (S_.DualScreenMode.Usability.Available) ? true : false;
                }
                else
                {        
                    ckbDualScreen.Visible = false;
                }

                if((S_.TenBitPixelFormat.Usability.Supported)&&(S_.TenBitPixelFormat.VisibleToPRIRETIA))
                {
                    ckb10bPF.Visible = true;
                    ckb10bPF.Checked = (sWSConfig.TenBitPixelFormat.Control.Requested == DE.Enabled) ? true : false;
                    ckb10bPF.Enabled = (S_.TenBitPixelFormat.Usability.Available) ? true : false;
                }
                else
                {
                    ckb10bPF.Visible = false;
                }

                if ((S_.GPULoadBalance.Usability.Supported)&&(S_.GPULoadBalance.VisibleToPRIRETIA))
                {
                    ckbGPULB.Visible = true;
                    ckbGPULB.Checked = (sWSConfig.GPULoadBalance.Control.Requested == DE.Enabled) ? true : false;
                    ckbGPULB.Enabled = (S_.GPULoadBalance.Usability.Available) ? true : false;
                }
                else
                {
                    ckbGPULB.Visible = false;
                }

                // Populating_ is cleared on both the normal and the failure path, so later user
                // edits are written back again.
                Populating_ = false;
            }
            catch (Exception ex)
            {
                string Message = "PopulateUI failed!";
                LogMessages.Exception(ex, Message);
                Populating_ = false;
            }

            // Runs even after a failed populate, so the Default button always reflects the current
            // S_.
            AtDefault();
        }

        private void EnableAspectNotification(Boolean enable)
        {
            // Adds or removes the same stored delegate on the aspect's ValueChanges event.
            if (enable) { Args_.IDBAspt.ValueChanges += WSNotifyAspectValueChanges_; }
            else { Args_.IDBAspt.ValueChanges -= WSNotifyAspectValueChanges_; }
        }
        #endregion

        /// <summary>
        /// All four checkboxes share this handler and are told apart by their Name strings, which
        /// must match the names set in InitializeComponent. A value is written only when its
        /// setting is Available, yet Put is sent after the switch even when nothing was written.
        /// </summary>
        private void checkBoxEnable_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (S_ != null)
                {
                    if (!Populating_)
                    {
                        if (sender is CheckBox)
                        {
                            switch ((sender as CheckBox).Name)
                            {
                                case "ckbEnableQBS":
                                    if (S_.QuadBufferStereo.Usability.Available)
                                    {
                                        // When checked, stereo is switched on with the mode
                                        // currently selected in the combo; when unchecked,
                                        // Requested becomes Disable.
                                        S_.QuadBufferStereo.Control.Requested = ckbEnableQBS.Checked ? GetSelectedStereoMode(cbStereoModes.SelectedIndex) : QBSTEREO.Disable;
                                    }
                                    break;
                                case "ckbDualScreen":
                                    if (S_.DualScreenMode.Usability.Available)
                                    {
                                        S_.DualScreenMode.Control.Requested = ckbDualScreen.Checked ? DE.Enabled : DE.Disabled;
                                    }
                                    break;
                                case "ckb10bPF":
                                    if (S_.TenBitPixelFormat.Usability.Available)
                                    {
                                        S_.TenBitPixelFormat.Control.Requested = ckb10bPF.Checked ? DE.Enabled : DE.Disabled;
                                    }
                                    break;
                                case "ckbGPULB":
                                    if (S_.GPULoadBalance.Usability.Available)
                                    {
                                        S_.GPULoadBalance.Control.Requested = ckbGPULB.Checked ? DE.Enabled : DE.Disabled;
                                    }
                                    break;
                                default:
                                    break;
                            }

                        }
                        S_.IAspect.Put(S_);
                    }
                }
                else
                {
                    LogMessages.LogError("object of the DB_Workstation class is null!!!");
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// For Disable, returns the current combo selection, or LastSelectedIndex_ when there is
        /// none; for any other mode, returns the position of its name in the items, or 0 when it is
        /// not found. Example: if the last populate chose index 2 and stereo is then disabled,
        /// Items.Clear leaves -1, so 2 is returned and the combo keeps showing the previous mode.
        /// </summary>
        private Int32 GetSelectedModeIndex(string modeName)
        {
            Int32 index = 0;

            // If disable stereo, we should display the previous mode selected.
            if (modeName.Equals(QBSTEREO.Disable.ToString()))
            {
                index = (cbStereoModes.SelectedIndex < 0) ? LastSelectedIndex_ : cbStereoModes.SelectedIndex;
            }
            else
            {
                for (int j = 0; j < cbStereoModes.Items.Count; j++)
                {
                    // The == on object values compares references, which matches here because each
                    // combo item was added from this same table.
                    if (StereoModeNameTable_[modeName] == cbStereoModes.Items[j])
                    {
                        index = j;
                        break;
                    }
                }
            }
            return index;
        }

        /// <summary>
        /// Maps a combo index back to a mode by scanning the supported modes for the one whose name
        /// is that item; returns Disable when S_ is null or no mode matches.
        /// </summary>
        private QBSTEREO GetSelectedStereoMode(Int32 selectedIndex)
        {
            QBSTEREO aStereoMode = QBSTEREO.Disable;
            if (S_ != null)
            {
                foreach (QBSTEREO aQbsValue in S_.QuadBufferStereo.Control.SupportedStereoModes)
                {
                    if (StereoModeNameTable_[aQbsValue.ToString()] == cbStereoModes.Items[selectedIndex])
                    {
                        aStereoMode = aQbsValue;
                        break;
                    }
                }
            }

            return aStereoMode;
        }

        /// <summary>
        /// Ignores changes made during populate; a user change updates the description label and
        /// the requested stereo mode, then pushes the snapshot with Put.
        /// </summary>
        private void cbStereoModes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (!Populating_)
            {
                // The sender is expected to be cbStereoModes; any other combo is logged, yet Put
                // is still sent afterwards.
                if ((sender as ComboBox).Name == "cbStereoModes")
                {
                    QBSTEREO newSM = GetSelectedStereoMode(cbStereoModes.SelectedIndex);
                    lblStereoMode.Text = StereoModeDescriptionTable_[newSM.ToString()] as string;
                    S_.QuadBufferStereo.Control.Requested = newSM;
                }
                else
                {
                    LogMessages.LogError("Not defined combo box object!");
                }

                S_.IAspect.Put(S_);
            }
        }

        /// <summary>
        /// Builds the layout, with positions and text coming from the resource file; every checkbox
        /// is wired to checkBoxEnable_CheckedChanged, and the Name values given here are what that
        /// handler switches on.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GUI_WorkstationConfig2));
            this.gbQBS = new GroupBox();
            this.pictureBoxRealD = new PictureBox();
            this.lblOnlyOneStereoMode = new Label();
            this.lblStereoMode = new Label();
            this.cbStereoModes = new ComboBox();
            this.ckbEnableQBS = new CheckBox();
            this.ckbDualScreen = new CheckBox();
            this.ckb10bPF = new CheckBox();
            this.ckbGPULB = new CheckBox();
            this.gbQBS.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbQBS
            // 
            this.gbQBS.Controls.Add(this.pictureBoxRealD);
            this.gbQBS.Controls.Add(this.lblOnlyOneStereoMode);
            this.gbQBS.Controls.Add(this.lblStereoMode);
            this.gbQBS.Controls.Add(this.cbStereoModes);
            this.gbQBS.Controls.Add(this.ckbEnableQBS);
            this.gbQBS.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(this.gbQBS, "gbQBS");
            this.gbQBS.Name = "gbQBS";
            this.gbQBS.TabStop = false;
            // 
            // pictureBoxRealD
            // 
            resources.ApplyResources(this.pictureBoxRealD, "pictureBoxRealD");
            this.pictureBoxRealD.Name = "pictureBoxRealD";
            this.pictureBoxRealD.TabStop = false;
            // 
            // lblOnlyOneStereoMode
            // 
            this.lblOnlyOneStereoMode.BackColor = SystemColors.Window;
            this.lblOnlyOneStereoMode.BorderStyle = BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblOnlyOneStereoMode, "lblOnlyOneStereoMode");
            this.lblOnlyOneStereoMode.Name = "lblOnlyOneStereoMode";
            // 
            // lblStereoMode
            // 
            this.lblStereoMode.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(this.lblStereoMode, "lblStereoMode");
            this.lblStereoMode.Name = "lblStereoMode";
            // 
            // cbStereoModes
            // 
            this.cbStereoModes.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbStereoModes, "cbStereoModes");
            this.cbStereoModes.FormattingEnabled = true;
            this.cbStereoModes.Name = "cbStereoModes";
            this.cbStereoModes.SelectedIndexChanged += new EventHandler(this.cbStereoModes_SelectedIndexChanged);
            // 
            // ckbEnableQBS
            // 
            resources.ApplyResources(this.ckbEnableQBS, "ckbEnableQBS");
            this.ckbEnableQBS.Name = "ckbEnableQBS";
            this.ckbEnableQBS.UseVisualStyleBackColor = true;
            this.ckbEnableQBS.CheckedChanged += new EventHandler(this.checkBoxEnable_CheckedChanged);
            // 
            // ckbDualScreen
            // 
            resources.ApplyResources(this.ckbDualScreen, "ckbDualScreen");
            this.ckbDualScreen.Name = "ckbDualScreen";
            this.ckbDualScreen.UseVisualStyleBackColor = true;
            this.ckbDualScreen.CheckedChanged += new EventHandler(this.checkBoxEnable_CheckedChanged);
            // 
            // ckb10bPF
            // 
            resources.ApplyResources(this.ckb10bPF, "ckb10bPF");
            this.ckb10bPF.Name = "ckb10bPF";
            this.ckb10bPF.UseVisualStyleBackColor = true;
            this.ckb10bPF.CheckedChanged += new EventHandler(this.checkBoxEnable_CheckedChanged);
            // 
            // ckbGPULB
            // 
            resources.ApplyResources(this.ckbGPULB, "ckbGPULB");
            this.ckbGPULB.Name = "ckbGPULB";
            this.ckbGPULB.UseVisualStyleBackColor = true;
            this.ckbGPULB.CheckedChanged += new EventHandler(this.checkBoxEnable_CheckedChanged);
            // 
            // GUI_WorkstationConfig2
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.ckbGPULB);
            this.Controls.Add(this.ckb10bPF);
            this.Controls.Add(this.ckbDualScreen);
            this.Controls.Add(this.gbQBS);
            this.Name = FORM_NAME;
            this.gbQBS.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
