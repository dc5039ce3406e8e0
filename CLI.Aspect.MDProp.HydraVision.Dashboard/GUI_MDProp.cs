/*
 * Hosts the multi-desk settings page as a dashboard page: it subscribes to an aspect's
 * value-change notifications, copies each newer SMDProp model into the check boxes, desk-count
 * list and status images, and writes every user change back with IAspect.Put. Show sets the view
 * model and aspect, adds tooltips, makes the control visible and connects; Hide, Reset and Dispose
 * hide it, drop the model and view model, and disconnect. The Showing flag records whether the
 * handler is subscribed, and PopulatingAspect keeps the control events from writing back while the
 * UI is being filled. After each population AtDefault sets whether the view model's default button
 * is enabled.
 */
using System;
using System.Windows.Forms;
using System.IO;
using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using Microsoft.Win32;
using VELVIVEX.CLI.Aspect.MDProp.HydraVision.Shared;

namespace VELVIVEX.CLI.Aspect.MDProp.HydraVision.Dashboard
{
    internal partial class GUI_MDProp : UserControl, IDBPageForm
    {
        /// <summary>
        /// Name passed to ObjectDisposedException by every guard that runs after disposal.
        /// </summary>
        private static readonly string FORM_NAME = "GUI_MDProp";

        /// <summary>
        /// Aspect currently connected; kept so Reset can unsubscribe from the same instance it
        /// subscribed to.
        /// </summary>
        private IDBAspect IDBAspect = null;

        /// <summary>
        /// A single delegate instance, so the -= in DBAspectDisconnect removes exactly the handler
        /// that DBAspectConnect added.
        /// </summary>
        private readonly NotifyCCAA MDPropNotifyAspectValueChanges;

        /// <summary>
        /// True only between a successful DBAspectConnect and the matching DBAspectDisconnect; a
        /// second connect or disconnect in a row throws.
        /// </summary>
        private bool Showing = false;

        /// <summary>
        /// Current model; null until the first newer aspect arrives and again after Reset, and the
        /// click handlers dereference it without a null check.
        /// </summary>
        private SMDProp SMDProp = null;

        private bool DisposedAlready = false;

        /// <summary>
        /// Set while PopulateUI writes control values, so that SelectedIndexChanged raised by
        /// Items.Clear or by setting SelectedIndex returns early instead of sending a Put.
        /// </summary>
        private bool PopulatingAspect = false;

        private DBPageWinformHostViewModel myViewModel_ = null;

        /// <summary>
        /// Highest desk count offered in the list and accepted by
        /// comboBoxDeskCount_SelectedIndexChanged.
        /// </summary>
        static readonly int MaxDeskCount = 9;
        /// <summary>
        /// Opened read-only under the current user's hive in PopulateUI to read the LastUsed value.
        /// </summary>
        static readonly String HKCUMultiDeskCurrent = @"Software\PRIRETIA\HydraVision2k\MultiDesk\Current";
        /// <summary>
        /// Smallest number shown in comboBoxDeskCount, and therefore the offset between a desk
        /// count and its list index.
        /// </summary>
        int LastUsed = 2;
        internal GUI_MDProp(DBPageWinformHostViewModel _viewModel)
        {
            myViewModel_ = _viewModel;

            // construct notification callback
            MDPropNotifyAspectValueChanges = AspectValueChanges;

            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Applies the localized resources after InitializeComponent has created the controls
            // it targets.
            ResourceManager.ApplyResources(this);

            // Set the Current UI DBForm
            IDBForm curDBForm = DBUI.IDBForm;

            // start hidden
            Hide();

            // register the appian message
            SMDProp.WM_BRALATIA_MULTIVIEW = User32API.RegisterWindowMessage(SMDProp.APPIANMESSAGESTRING);

            // With the holder present, the start image is always entry 1 of its image list.
            StringHolder holder = DB_MDProp.StringHolder;
            if (holder != null)
            {
                pictureBoxStart.Image = holder.imageList.Images[1];
            }
        }

        /// <summary>
        /// DisposedAlready makes the body run once; Reset hides, clears state and disconnects if
        /// needed, and base.Dispose runs in finally even if that cleanup throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!DisposedAlready)
            {
                DisposedAlready = true;

                try
                {
                    if (disposing)
                    {
                        // Finalize UI
                        Reset();

                        // Dispose the components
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
        /// Attaches localized tooltips to the five editable controls; it is skipped when there is
        /// no current form or no holder, and exceptions are logged, not rethrown, so Show still
        /// goes on.
        /// </summary>
        private void LoadMDPropResources()
        {
            try
            {
                IDBForm curDBForm = DBUI.IDBForm;
                StringHolder holder = DB_MDProp.StringHolder;
                if (curDBForm != null && holder != null)
                {
                    curDBForm.AddToolTip(checkBoxEnableMD, holder.lblstrTTEnableMD.Text);
                    curDBForm.AddToolTip(comboBoxDeskCount, holder.lblstrTTNumberDesktops.Text);
                    curDBForm.AddToolTip(checkBoxMousewheel, holder.lblstrTTMouseWheel.Text);
                    curDBForm.AddToolTip(checkBoxPreserveDisplaySettings, holder.lblstrTTPreserveDisplaySettings.Text);
                    curDBForm.AddToolTip(checkBoxShowIcon, holder.lblstrTTShowIcon.Text);
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        private void PopulateUI(SAspect newSAspect)
        {
            if (DisposedAlready)
            { throw new ObjectDisposedException(FORM_NAME); }
            if (newSAspect == null)
            { LogMessages.ReportNullArgumentAndThrowException("newSAspect"); }

            {
                // An aspect of another type is logged and ignored, though AtDefault below still
                // runs.
                SMDProp newSMDProp = newSAspect as SMDProp;
                if (newSMDProp == null)
                {
                    LogMessages.LogError("Invalid SMDProp Aspect");
                }
                else
                {
                    PopulatingAspect = true;

                    // An older or equal model leaves the controls untouched, so stale
                    // notifications cannot overwrite newer state.
                    if (newSMDProp.IsNewerThan(SMDProp))
                    {
                        SMDProp = newSMDProp;
                        RegistryKey regkey = null;
                        try
                        {
                            regkey = Registry.CurrentUser.OpenSubKey(HKCUMultiDeskCurrent);
                            // A missing key or value gives -1, and the +1 then yields 0, which is
                            // replaced by 2; a stored value of 3 gives LastUsed 4, so the list
                            // holds 4 through 9.
                            LastUsed = -1;
                            if (regkey != null)
                            {
                                LastUsed = (System.Int32)regkey.GetValue("LastUsed", -1);
                            }
                            LastUsed += 1;
                            if (LastUsed == 0)
                            {
                                LastUsed = 2;
                            }
                            // Rebuilds the list from LastUsed up to MaxDeskCount, inclusive.
                            comboBoxDeskCount.Items.Clear();
                            for (int i = LastUsed; i <= MaxDeskCount; ++i)
                            {
                                comboBoxDeskCount.Items.Add(i);
                            }

                            // Maps the requested count to a list position; with LastUsed 2 and
                            // Requested 5, index 5 - 2 = 3 selects the item 5.
                            comboBoxDeskCount.SelectedIndex = SMDProp.DeskCountFeature.Control.Requested - LastUsed;
                            checkBoxEnableMD.Checked = SMDProp.EnableMDFeature.Control.Requested;
                            checkBoxMousewheel.Checked = SMDProp.MousewheelFeature.Control.Requested;
                            checkBoxPreserveDisplaySettings.Checked = SMDProp.PreserveSettingsFeature.Control.Requested;
                            checkBoxShowIcon.Checked = SMDProp.ShowIconFeature.Control.Requested;
                            StringHolder holder = DB_MDProp.StringHolder;
                            if (holder != null)
                            {
                                pictureBoxEnableMD.Image = checkBoxEnableMD.Checked ? holder.pictureBoxEnabled.Image : holder.pictureBoxDisabled.Image;
                                // Uses the selected count as the image index, so a selection of 4
                                // shows Images[4].
                                pictureBoxEnd.Image = holder.imageList.Images[Convert.ToInt32(comboBoxDeskCount.Text)];
                            }
                            // FindWindow returns a nonzero handle only when a window of that class
                            // exists; the options are live only when that window exists and the
                            // feature is checked.
                            bool MDWindowExists = ((User32API.FindWindow(SMDProp.MDClassName, null) != 0) && checkBoxEnableMD.Checked);
                            pictureBoxStart.Visible = MDWindowExists;
                            pictureBoxTo1.Visible = MDWindowExists;
                            pictureBoxTo2.Visible = MDWindowExists;
                            pictureBoxEnd.Visible = MDWindowExists;
                            comboBoxDeskCount.Enabled = MDWindowExists;
                            checkBoxMousewheel.Enabled = MDWindowExists;
                            // Each option's image shows only when its box is checked and the
                            // window condition holds.
                            pictureBoxMouseWheel.Visible = (checkBoxMousewheel.Checked == false) ? false : MDWindowExists;
                            checkBoxPreserveDisplaySettings.Enabled = MDWindowExists;
                            pictureBoxPreserveSettings.Visible = (checkBoxPreserveDisplaySettings.Checked == false) ? false : MDWindowExists;
                            checkBoxShowIcon.Enabled = MDWindowExists;
                            pictureBoxShowIcon.Visible = (checkBoxShowIcon.Checked == false) ? false : MDWindowExists;
                        }
                        catch (Exception ex)
                        {
                            LogMessages.Exception(ex);
                        }
                        finally
                        {
                            // Closes the registry key on both the success and the exception paths.
                            if (regkey != null)
                                regkey.Close();
                        }
                    }

                    // Cleared only after population, so control events raised during the fill
                    // never reach Put.
                    PopulatingAspect = false;
                }    
            }

            // Runs on every notification, even one that was not newer, to keep the default button
            // in step with the current model.
            AtDefault();
        }

        #region IDBForm implementation

        /// <summary>
        /// Order matters: the view model and aspect are set first, then tooltips, visibility, and
        /// finally the subscription, so notifications land on a visible, configured page; calling
        /// Show again without Hide makes DBAspectConnect throw.
        /// </summary>
        public void Show(IDBTreePage nodeToShow)
        {
            if (DisposedAlready)
            { throw new ObjectDisposedException(FORM_NAME); }
            if (nodeToShow == null)
            { LogMessages.ReportNullArgumentAndThrowException("nodeToShow"); }

            // Replaces the view model with one created by the page's controller, so AtDefault
            // updates the button for this page.
            myViewModel_ = (DBPageWinformHostViewModel)(nodeToShow.IDBAspectViewModelController as DBAspectViewModelController).Create();

            IDBAspect = nodeToShow.IDBAspect;

            // Localize our strings
            LoadMDPropResources();

            // show ourselves
            Show();

            // connect
            DBAspectConnect(IDBAspect);
        }

        /// <summary>
        /// Validates nodeToShow and delegates; nodeToHide plays no part.
        /// </summary>
        public void Show(IDBTreePage nodeToShow, IDBTreePage nodeToHide)
        {
            // Validate Parameters
            if (nodeToShow == null)
            { LogMessages.ReportNullArgumentAndThrowException("nodeToShow"); }

            Show(nodeToShow);
        }

        /// <summary>
        /// Reset does the work: it hides, drops the model and view model, and unsubscribes if
        /// connected.
        /// </summary>
        public void Hide(IDBTreePage nodeToHide)
        {
            if (DisposedAlready)
            { throw new ObjectDisposedException(FORM_NAME); }
            // Validate Parameters
            if (nodeToHide == null)
            { LogMessages.ReportNullArgumentAndThrowException("nodeToHide"); }

            Reset();
        }

        /// <summary>
        /// Validates nodeToHide and delegates; nodeToShow plays no part.
        /// </summary>
        public void Hide(IDBTreePage nodeToHide, IDBTreePage nodeToShow)
        {
            // Validate Parameters
            if (nodeToHide == null)
            { LogMessages.ReportNullArgumentAndThrowException("nodeToHide"); }

            Hide(nodeToHide);
        }

        /// <summary>
        /// Copies each feature's Default into Requested, then publishes the whole model with one
        /// Put rather than one per feature.
        /// </summary>
        public void SetDefaults()
        {
            if (DisposedAlready)
            { throw new ObjectDisposedException(FORM_NAME); }

            // Restore defaults
            SMDProp.EnableMDFeature.Control.Requested = SMDProp.EnableMDFeature.Control.Default;
            SMDProp.DeskCountFeature.Control.Requested = SMDProp.DeskCountFeature.Control.Default;
            SMDProp.MousewheelFeature.Control.Requested = SMDProp.MousewheelFeature.Control.Default;
            SMDProp.PreserveSettingsFeature.Control.Requested = SMDProp.PreserveSettingsFeature.Control.Default;
            SMDProp.ShowIconFeature.Control.Requested = SMDProp.ShowIconFeature.Control.Default;
            SMDProp.IAspect.Put(SMDProp);
        }

        /// <summary>
        /// Returns true when every feature that is visible and accessible to someone is at its
        /// default; once one is not, the later checks are skipped because retVal is false. With no
        /// model it returns true, which disables the default button.
        /// </summary>
        private bool AtDefault()
        {
            bool retVal = true;

            if (SMDProp != null)
            {
                if (SMDProp.DeskCountFeature.VisibleToPRIRETIA)
                {
                    Usability usability = SMDProp.DeskCountFeature.Usability;
                    // Features nobody can access are not counted, so a hidden non-default value
                    // cannot enable the button.
                    if (usability.Accessible != Privilege.Nobody)
                    {
                        retVal = SMDProp.DeskCountFeature.Control.AtDefault();
                    }
                }

                if (retVal && SMDProp.EnableMDFeature.VisibleToPRIRETIA)
                {
                    Usability usability = SMDProp.EnableMDFeature.Usability;
                    if (usability.Accessible != Privilege.Nobody)
                    {
                        retVal = SMDProp.EnableMDFeature.Control.AtDefault();
                    }
                }

                if (retVal &&  SMDProp.MousewheelFeature.VisibleToPRIRETIA)
                {
                    Usability usability = SMDProp.MousewheelFeature.Usability;
                    if (usability.Accessible != Privilege.Nobody)
                    {
                        retVal = SMDProp.MousewheelFeature.Control.AtDefault();
                    }
                }

                if (retVal && SMDProp.PreserveSettingsFeature.VisibleToPRIRETIA)
                {
                    Usability usability = SMDProp.PreserveSettingsFeature.Usability;
                    if (usability.Accessible != Privilege.Nobody)
                    {
                        retVal = SMDProp.PreserveSettingsFeature.Control.AtDefault();
                    }
                }

                if (retVal && SMDProp.ShowIconFeature.VisibleToPRIRETIA)
                {
                    Usability usability = SMDProp.ShowIconFeature.Usability;
                    if (usability.Accessible != Privilege.Nobody)
                    {
                        retVal = SMDProp.ShowIconFeature.Control.AtDefault();
                    }
                }
            }

            //set button enabled
            if (myViewModel_ != null)
            {
                // The button is enabled exactly when some counted feature differs from its
                // default.
                myViewModel_.Default_Button_IsEnabled = !retVal;
            }
            return retVal;
        }

        /// <summary>
        /// Always reports that the default button should be offered for this page.
        /// </summary>
        public bool ShowDefault()
        {
            return true;
        }

        #endregion

        private void Reset()
        {
            // hide.
            Hide();
            
            //clear out viewModel and bindings
            myViewModel_ = null;

            // invalidate our model
            SMDProp = null;

            // disconnect
            IDBAspect oldIDBAspect = IDBAspect;
            IDBAspect = null;
            // Disconnects only if connected, so Reset on a page that was never shown does not
            // throw.
            if (Showing)
            { DBAspectDisconnect(oldIDBAspect); }
        }

        #region CCAA stuff

        /// <summary>
        /// Subscribes once; Showing guards against double subscription, which would deliver every
        /// change twice.
        /// </summary>
        private void DBAspectConnect(IDBAspect myIDBAspect)
        {
            if (myIDBAspect == null)
            { LogMessages.ReportNullArgumentAndThrowException("myIDBAspect"); }

            if (Showing == false)
            {
                Showing = true;

                myIDBAspect.ValueChanges += MDPropNotifyAspectValueChanges;
            }
            else
            {
                // Log Error and Throw Exception
                string errorString = "Attempted to connect more than once";
                LogMessages.LogError(errorString);
                throw new System.ApplicationException(errorString);
            }
        }

        /// <summary>
        /// Mirrors DBAspectConnect: clears Showing before unsubscribing and throws if nothing was
        /// connected.
        /// </summary>
        private void DBAspectDisconnect(IDBAspect myIDBAspect)
        {

            if (myIDBAspect == null)
            { LogMessages.ReportNullArgumentAndThrowException("myIDBAspect"); }

            if (Showing)
            {
                Showing = false;

                myIDBAspect.ValueChanges -= MDPropNotifyAspectValueChanges;
            }
            else
            {
                // Log Error and Throw Exception
                string errorString = "Attempted to disconnect more than once";
                LogMessages.LogError(errorString);
                throw new System.ApplicationException(errorString);
            }
        }

        /// <summary>
        /// Handler for ValueChanges; a payload that is not an SAspect is reported as a null
        /// argument, and updates are only applied while connected.
        /// </summary>
        private void AspectValueChanges(INamed sender, SCCAA newSCCAA)
        {
            SAspect newSAspect = newSCCAA as SAspect;
            if (DisposedAlready)
            { throw new ObjectDisposedException(FORM_NAME); }
            if (newSAspect == null)
            { LogMessages.ReportNullArgumentAndThrowException("newSAspect"); }

            // Populate our display
            if (Showing)
            {
                PopulateUI(newSAspect);
            }
        }

        #endregion

        #region User control Events

        /// <summary>
        /// Each click handler returns early during population and then copies one control value
        /// into the model and publishes it with Put.
        /// </summary>
        private void checkBoxEnableMD_Click(object sender, EventArgs e)
        {
            if (PopulatingAspect)
                return;

            if (DisposedAlready)
            { throw new ObjectDisposedException(FORM_NAME); }

            // local
            SMDProp.EnableMDFeature.Control.Requested = checkBoxEnableMD.Checked;

            // update
            SMDProp.IAspect.Put(SMDProp);
        }

        private void comboBoxDeskCount_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (PopulatingAspect)
                return;

            if (DisposedAlready)
            { throw new ObjectDisposedException(FORM_NAME); }

            // Parses the displayed item; values outside 2 through MaxDeskCount are ignored and
            // nothing is sent.
            Int32 Selection = System.Convert.ToInt32(comboBoxDeskCount.Text);
            if (Selection >= 2 && Selection <= MaxDeskCount)
            {
                // local
                SMDProp.DeskCountFeature.Control.Requested = Selection;

                // update
                SMDProp.IAspect.Put(SMDProp);
            }
        }

        /// <summary>
        /// Writes the mouse-wheel choice into the model and publishes it.
        /// </summary>
        private void checkBoxMousewheel_Click(object sender, EventArgs e)
        {
            if (PopulatingAspect)
                return;

            if (DisposedAlready)
            { throw new ObjectDisposedException(FORM_NAME); }

            // local
            SMDProp.MousewheelFeature.Control.Requested = checkBoxMousewheel.Checked;

            // update
            SMDProp.IAspect.Put(SMDProp);
        }

        /// <summary>
        /// Writes the preserve-display-settings choice into the model and publishes it.
        /// </summary>
        private void checkBoxPreserveDisplaySettings_Click(object sender, EventArgs e)
        {
            if (PopulatingAspect)
                return;

            if (DisposedAlready)
            { throw new ObjectDisposedException(FORM_NAME); }

            // local
            SMDProp.PreserveSettingsFeature.Control.Requested = checkBoxPreserveDisplaySettings.Checked;

            // update
            SMDProp.IAspect.Put(SMDProp);
        }

        /// <summary>
        /// Writes the show-icon choice into the model and publishes it.
        /// </summary>
        private void checkBoxShowIcon_Click(object sender, EventArgs e)
        {
            if (PopulatingAspect)
                return;

            if (DisposedAlready)
            { throw new ObjectDisposedException(FORM_NAME); }

            // local
            SMDProp.ShowIconFeature.Control.Requested = checkBoxShowIcon.Checked;

            // update
            SMDProp.IAspect.Put(SMDProp);
        }

        #endregion
    }
}
