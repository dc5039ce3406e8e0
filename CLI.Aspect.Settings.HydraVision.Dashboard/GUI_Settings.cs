/*
 * Shows five drop-downs, one for each window-placement shortcut feature, and keeps them in step
 * with a settings aspect. Show(node) takes a view model, tooltips and the aspect, then subscribes
 * AspectValueChanges to the aspect's ValueChanges, so each notification goes through PopulateUI to
 * rebuild the lists from the settings. A user's pick goes through GetKeyIndex back to a list
 * position, which is written into the settings and sent with IAspect.Put. Showing guards the
 * single subscription, PopulatingAspect mutes the selection handlers while lists are filled, and
 * Hide, Reset and Dispose undo the connection.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.Settings.HydraVision.Shared;
using LOG = VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using RES = VELVIVEX.ResourceManagement.Foundation.Private;
using CST = VELVIVEX.CLI.Caste.HydraVision.Shared;


namespace VELVIVEX.CLI.Aspect.Settings.HydraVision.Dashboard
{
    internal partial class GUI_Settings : System.Windows.Forms.UserControl, IDBPageForm
    {
        /// <summary>
        /// Used as the object name in every ObjectDisposedException thrown by this page.
        /// </summary>
        private static readonly string FORM_NAME = typeof(GUI_Settings).Name;
        private VELVIVEX.CLI.Component.Dashboard.Shared.IDBAspect IDBAspect;
        /// <summary>
        /// Built once in the constructor; the same delegate instance is added in DBAspectConnect
        /// and removed in DBAspectDisconnect.
        /// </summary>
        private readonly NotifyCCAA SettingsNotifyAspectValueChanges;
        /// <summary>
        /// True only between DBAspectConnect and DBAspectDisconnect; it makes each of them one-shot
        /// and lets AspectValueChanges ignore notifications while the page is not connected.
        /// </summary>
        private bool Showing;
        /// <summary>
        /// The settings snapshot last accepted by PopulateUI; a snapshot replaces it only when
        /// IsNewerThan says so, and Reset sets it back to null.
        /// </summary>
        private SSettings SSettings;
        private bool DisposedAlready;
        /// <summary>
        /// Set while PopulateUI rewrites items and selections, so the SelectedIndexChanged handlers
        /// return at once instead of writing programmatic selections back to the aspect.
        /// </summary>
        private bool PopulatingAspect;
        /// <summary>
        /// Receives the enabled state of the Default button from AtDefault; it is replaced in Show
        /// and cleared in Reset.
        /// </summary>
        private DBPageWinformHostViewModel myViewModel_;
        /// <summary>
        /// Location and key passed to ReadDismissable and AutoWarningDialog in GetKeyIndex; the
        /// dialog is skipped once ReadDismissable returns true for them.
        /// </summary>
        private static readonly string[] WarningRegistryLocation = new string[] { "Dashboard" };
        private static readonly string WarningRegistryKey = "HideControlAutoWarning";
        private string DeviceName;
        private int NumberOfDisplays = 1;
        /// <summary>
        /// The aspect's IAspect cast to ISettings in Show, where CheckForSLS is called on it.
        /// </summary>
        private ISettings iSettings;

        /// <summary>
        /// Stores the view model and builds the change delegate, then builds the controls and
        /// applies resources to them; the page stays hidden until Show(IDBTreePage) is called.
        /// </summary>
        internal GUI_Settings(DBPageWinformHostViewModel _viewModel)
        {
            Showing = false;
            DisposedAlready = false;
            PopulatingAspect = false;
            myViewModel_ = _viewModel;
            SettingsNotifyAspectValueChanges = AspectValueChanges;
            InitializeComponent();
            // Runs after InitializeComponent because the controls it applies to must already
            // exist.
            RES::ResourceManager.ApplyResources(this);

            IDBForm itDBForm = DBUI.IDBForm;
            // The page starts hidden; Show(IDBTreePage) makes it visible again once an aspect is
            // attached.
            Hide();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The flag makes any second call a no-op, and it is set before the cleanup so that the
            // guards in the other methods throw ObjectDisposedException from this point on.
            if (!DisposedAlready)
            {
                DisposedAlready = true;
                try
                {
                    if (disposing)
                    {
                        // Reset hides the page, drops the view model, settings and aspect, and
                        // unsubscribes from the aspect only if it is still connected, so disposing
                        // a page that was never shown does not throw.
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
                    // Kept in finally so the base control is disposed even when Reset or the
                    // container disposal throws.
                    base.Dispose(disposing);
                }
            }
        }

        #region static items
        /// <summary>
        /// Attaches tooltip text from the shared string holder to each of the five drop-downs. It
        /// does nothing if either the form or the holder is null, and any exception is logged and
        /// swallowed so that Show can continue.
        /// </summary>
        private void LoadSettingsResources()
        {
            try
            {
                IDBForm myUI = DBUI.IDBForm;
                StringHolder myStringHolder = DB_Settings.StringHolder;


                if (myUI != null && myStringHolder != null)
                {
                    myUI.AddToolTip(comboBoxMaxToDesktop, myStringHolder.lblstrTTMaxToDesktop.Text);
                    myUI.AddToolTip(comboBoxMaxToCorners, myStringHolder.lblstrTTMaxToCorners.Text);
                    myUI.AddToolTip(comboBoxMaxToDisplay, myStringHolder.lblstrTTMaxToDisplay.Text);
                    myUI.AddToolTip(comboBoxAttachToGrid, myStringHolder.lblstrTTAttachToGrid.Text);
                    myUI.AddToolTip(comboBoxMaxToMain, myStringHolder.lblstrTTMaxToMain.Text);
                }
            }
            catch (Exception ex)
            {
                LOG::LogMessages.Exception(ex);
            }
        }
        #endregion
        /// <summary>
        /// Rebuilds all five lists and their selections from a settings aspect, then refreshes the
        /// Default button. An aspect that is not SSettings is logged, and only the Default button
        /// state is updated for it.
        /// </summary>
        private void PopulateUI(SAspect newSAspect)
        {
            if (DisposedAlready) throw new ObjectDisposedException(FORM_NAME);
            if (newSAspect == null) LOG::LogMessages.ReportNullArgumentAndThrowException("newSAspect");

            SSettings _SSettings = newSAspect as SSettings;
            if (_SSettings == null)
            {
                LOG::LogMessages.LogError("Invalid SSettings Aspect");
                AtDefault();
                return;
            }

            // Raised before any item or selection changes, so the SelectedIndex assignments below
            // do not trigger Put through the selection handlers.
            PopulatingAspect = true;
            // Only a snapshot newer than the held one replaces it and rebuilds the lists;
            // otherwise the lists stay as they are and only AtDefault runs.
            if (_SSettings.IsNewerThan(SSettings))
            {
                SSettings = _SSettings;
                try
                {
                    // Cleared first so that repeated populates do not stack duplicate entries.
                    comboBoxAttachToGrid.Items.Clear();
                    comboBoxMaxToDisplay.Items.Clear();
                    comboBoxMaxToCorners.Items.Clear();
                    comboBoxMaxToMain.Items.Clear();
                    comboBoxMaxToDesktop.Items.Clear();
                    string used = "";
                    StringHolder myStringHolder = DB_Settings.StringHolder;
                    if (myStringHolder != null)
                    {
                        // Position 0 of every list is Disabled and position 1 is No modifier. The
                        // key texts are then added from position 2 of listBoxKeys, so a list
                        // position and a listBoxKeys index are the same number from 2 up.
                        comboBoxAttachToGrid.Items.Add(myStringHolder.lblstrDisabled.Text);
                        comboBoxMaxToDisplay.Items.Add(myStringHolder.lblstrDisabled.Text);
                        comboBoxMaxToCorners.Items.Add(myStringHolder.lblstrDisabled.Text);
                        comboBoxMaxToMain.Items.Add(myStringHolder.lblstrDisabled.Text);
                        comboBoxMaxToDesktop.Items.Add(myStringHolder.lblstrDisabled.Text);

                        comboBoxAttachToGrid.Items.Add(myStringHolder.lblstrNoModifier.Text);
                        comboBoxMaxToDisplay.Items.Add(myStringHolder.lblstrNoModifier.Text);
                        comboBoxMaxToCorners.Items.Add(myStringHolder.lblstrNoModifier.Text);
                        comboBoxMaxToMain.Items.Add(myStringHolder.lblstrNoModifier.Text);
                        comboBoxMaxToDesktop.Items.Add(myStringHolder.lblstrNoModifier.Text);





                        // Starts at 2 because positions 0 and 1 already hold the two labels above;
                        // each key text is added to all five lists in the same order.
                        for (int j = 2; j < myStringHolder.listBoxKeys.Items.Count; j++)
                        {
                            comboBoxAttachToGrid.Items.Add(myStringHolder.listBoxKeys.Items[j]);
                            comboBoxMaxToDisplay.Items.Add(myStringHolder.listBoxKeys.Items[j]);
                            comboBoxMaxToCorners.Items.Add(myStringHolder.listBoxKeys.Items[j]);
                            comboBoxMaxToMain.Items.Add(myStringHolder.listBoxKeys.Items[j]);
                            comboBoxMaxToDesktop.Items.Add(myStringHolder.listBoxKeys.Items[j]);
                        }


                        // The marker appended below to keys that other features use; it stays
                        // empty when the holder is missing.
                        used = myStringHolder.lblstrUsed.Text;
                    }

                    // The stored Requested value is used directly as the list position, so each
                    // feature's setting is a position in this list: 0 Disabled, 1 no modifier, 2
                    // and up a key.
                    comboBoxAttachToGrid.SelectedIndex = SSettings.KeyAttachToGridFeature.Control.Requested;
                    int AttachKeyCode = SSettings.KeyAttachToGridFeature.Control.Requested;

                    comboBoxMaxToDisplay.SelectedIndex = SSettings.KeyMaxToDisplayFeature.Control.Requested;
                    int MaxWinKeyCode = SSettings.KeyMaxToDisplayFeature.Control.Requested;

                    comboBoxMaxToCorners.SelectedIndex = SSettings.KeyMaxToCornersFeature.Control.Requested;
                    int CornersKeyCode = SSettings.KeyMaxToCornersFeature.Control.Requested;

                    comboBoxMaxToMain.SelectedIndex = SSettings.KeyMaxToMainFeature.Control.Requested;
                    int MaxToMainKeyCode = SSettings.KeyMaxToMainFeature.Control.Requested;

                    comboBoxMaxToDesktop.SelectedIndex = SSettings.KeyMaxToDesktopFeature.Control.Requested;
                    int MaxToFullKeyCode = SSettings.KeyMaxToDesktopFeature.Control.Requested;


                    // A key held by one feature gets the used marker in the other four lists but
                    // not in its own. For example, attach-to-grid at 3 and max-to-display also at
                    // 3 make item 3 of the corners list carry the marker twice, which is why
                    // GetKeyIndex strips it in a loop. The 0 < test skips only Disabled, so the
                    // no-modifier entry at 1 is also marked when a feature holds it.
                    if (0 < AttachKeyCode)
                    {
                        comboBoxMaxToDisplay.Items[AttachKeyCode] = comboBoxMaxToDisplay.Items[AttachKeyCode] + used;
                        comboBoxMaxToCorners.Items[AttachKeyCode] = comboBoxMaxToCorners.Items[AttachKeyCode] + used;
                        comboBoxMaxToMain.Items[AttachKeyCode] = comboBoxMaxToMain.Items[AttachKeyCode] + used;
                        comboBoxMaxToDesktop.Items[AttachKeyCode] = comboBoxMaxToDesktop.Items[AttachKeyCode] + used;
                    }
                    if (0 < MaxWinKeyCode)
                    {
                        comboBoxAttachToGrid.Items[MaxWinKeyCode] = comboBoxAttachToGrid.Items[MaxWinKeyCode] + used;
                        comboBoxMaxToCorners.Items[MaxWinKeyCode] = comboBoxMaxToCorners.Items[MaxWinKeyCode] + used;
                        comboBoxMaxToMain.Items[MaxWinKeyCode] = comboBoxMaxToMain.Items[MaxWinKeyCode] + used;
                        comboBoxMaxToDesktop.Items[MaxWinKeyCode] = comboBoxMaxToDesktop.Items[MaxWinKeyCode] + used;
                    }
                    if (0 < CornersKeyCode)
                    {
                        comboBoxAttachToGrid.Items[CornersKeyCode] = comboBoxAttachToGrid.Items[CornersKeyCode] + used;
                        comboBoxMaxToDisplay.Items[CornersKeyCode] = comboBoxMaxToDisplay.Items[CornersKeyCode] + used;
                        comboBoxMaxToMain.Items[CornersKeyCode] = comboBoxMaxToMain.Items[CornersKeyCode] + used;
                        comboBoxMaxToDesktop.Items[CornersKeyCode] = comboBoxMaxToDesktop.Items[CornersKeyCode] + used;
                    }

                    if (0 < MaxToMainKeyCode)
                    {
                        comboBoxAttachToGrid.Items[MaxToMainKeyCode] = comboBoxAttachToGrid.Items[MaxToMainKeyCode] + used;
                        comboBoxMaxToDisplay.Items[MaxToMainKeyCode] = comboBoxMaxToDisplay.Items[MaxToMainKeyCode] + used;
                        comboBoxMaxToCorners.Items[MaxToMainKeyCode] = comboBoxMaxToCorners.Items[MaxToMainKeyCode] + used;
                        comboBoxMaxToDesktop.Items[MaxToMainKeyCode] = comboBoxMaxToDesktop.Items[MaxToMainKeyCode] + used;
                    }


                    if (0 < MaxToFullKeyCode)
                    {
                        comboBoxAttachToGrid.Items[MaxToFullKeyCode] = comboBoxAttachToGrid.Items[MaxToFullKeyCode] + used;
                        comboBoxMaxToDisplay.Items[MaxToFullKeyCode] = comboBoxMaxToDisplay.Items[MaxToFullKeyCode] + used;
                        comboBoxMaxToCorners.Items[MaxToFullKeyCode] = comboBoxMaxToCorners.Items[MaxToFullKeyCode] + used;
                        comboBoxMaxToMain.Items[MaxToFullKeyCode] = comboBoxMaxToMain.Items[MaxToFullKeyCode] + used;
                    }
                    // The main-display picker and its label are shown only when that feature
                    // reports itself as available.
                    comboBoxMaxToMain.Visible = SSettings.KeyMaxToMainFeature.Usability.Available;
                    labelMainDisplay.Visible = SSettings.KeyMaxToMainFeature.Usability.Available;
                }
                catch (Exception ex)
                {
                    // The exception is logged and not rethrown, so the flag below is always
                    // cleared and the Default button is still refreshed.
                    LOG::LogMessages.Exception(ex);
                }
            }
            // Cleared after the rebuild so that user picks reach the selection handlers again.
            PopulatingAspect = false;
            AtDefault();
        }
        #region "IDBPageForm members"
        /// <summary>
        /// The order matters: the view model is replaced by one from the node's controller, the
        /// aspect is stored, tooltips are loaded and the page is shown before DBAspectConnect
        /// subscribes it. Calling Show again without a Hide in between makes DBAspectConnect throw
        /// ApplicationException.
        /// </summary>
        public void Show(IDBTreePage nodeToShow)
        {
            if (DisposedAlready) throw new System.ObjectDisposedException(FORM_NAME);
            if (nodeToShow == null) LOG::LogMessages.ReportNullArgumentAndThrowException("nodeToShow");

            myViewModel_ = (DBPageWinformHostViewModel)((nodeToShow.IDBAspectViewModelController as DBAspectViewModelController).Create());

            IDBAspect = nodeToShow.IDBAspect;
            LoadSettingsResources();
            Show();
            DBAspectConnect(IDBAspect);
            // Records the device name of the screen holding this control and the count of all
            // screens at the time of showing.
            DeviceName = Screen.FromControl(this).DeviceName;
            NumberOfDisplays = Screen.AllScreens.Length;
            // The aspect's interface is cast to ISettings here, after the connection is made, and
            // CheckForSLS is called on it.
            iSettings = IDBAspect.SAspect.IAspect as ISettings;
            iSettings.CheckForSLS();
        }
        /// <summary>
        /// The node being hidden is not used; this overload only checks its argument and forwards
        /// to Show(nodeToShow).
        /// </summary>
        public void Show(IDBTreePage nodeToShow, IDBTreePage nodeToHide) { if (nodeToShow == null) LOG::LogMessages.ReportNullArgumentAndThrowException("nodeToShow"); Show(nodeToShow); }
        /// <summary>
        /// Hiding a page tears it down through Reset, so a later Show has to attach an aspect and
        /// view model again.
        /// </summary>
        public void Hide(IDBTreePage nodeToHide)
        {
            if (DisposedAlready) throw new System.ObjectDisposedException(FORM_NAME);
            if (nodeToHide == null) LOG::LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            Reset();
        }
        /// <summary>
        /// The node being shown is not used; this overload forwards to Hide(nodeToHide).
        /// </summary>
        public void Hide(IDBTreePage nodeToHide, IDBTreePage nodeToShow) { if (nodeToHide == null) LOG::LogMessages.ReportNullArgumentAndThrowException("nodeToHide"); Hide(nodeToHide); }
        /// <summary>
        /// Copies Default into Requested for ten features, five more than this page shows, and
        /// sends them all with one Put. It expects PopulateUI to have set SSettings first.
        /// </summary>
        public void SetDefaults()
        {
            if (DisposedAlready) throw new System.ObjectDisposedException(FORM_NAME);

            SSettings.EnableDMFeature.Control.Requested = SSettings.EnableDMFeature.Control.Default;
            SSettings.DialogPositionEnabledFeature.Control.Requested = SSettings.DialogPositionEnabledFeature.Control.Default;
            SSettings.DialogPositionControlFeature.Control.Requested = SSettings.DialogPositionControlFeature.Control.Default;
            SSettings.DialogMonitorNumberFeature.Control.Requested = SSettings.DialogMonitorNumberFeature.Control.Default;
            SSettings.PreserveAPSFeature.Control.Requested = SSettings.PreserveAPSFeature.Control.Default;
            SSettings.KeyAttachToGridFeature.Control.Requested = SSettings.KeyAttachToGridFeature.Control.Default;
            SSettings.KeyMaxToMainFeature.Control.Requested = SSettings.KeyMaxToMainFeature.Control.Default;
            SSettings.KeyMaxToDisplayFeature.Control.Requested = SSettings.KeyMaxToDisplayFeature.Control.Default;
            SSettings.KeyMaxToDesktopFeature.Control.Requested = SSettings.KeyMaxToDesktopFeature.Control.Default;
            SSettings.KeyMaxToCornersFeature.Control.Requested = SSettings.KeyMaxToCornersFeature.Control.Default;
            SSettings.IAspect.Put(SSettings);
        }
        /// <summary>
        /// Only features visible to PRIRETIA and not marked NotAccessible count. The checks stop at
        /// the first feature found off its default, and the result enables the Default button when
        /// any counted feature differs. With no settings loaded the page counts as at default, so
        /// the button is disabled.
        /// </summary>
        private bool AtDefault()
        {
            bool DefaultValues = true;
            if (SSettings != null)
            {
                if (SSettings.KeyAttachToGridFeature.VisibleToPRIRETIA && SSettings.KeyAttachToGridFeature.Usability.Accessible != Privilege.Nobody)
                {
                    DefaultValues = SSettings.KeyAttachToGridFeature.Control.AtDefault();
                }
                if (DefaultValues && SSettings.KeyMaxToCornersFeature.VisibleToPRIRETIA && SSettings.KeyMaxToCornersFeature.Usability.Accessible != Privilege.Nobody)
                {
                    DefaultValues = SSettings.KeyMaxToCornersFeature.Control.AtDefault();
                }
                if (DefaultValues && SSettings.KeyMaxToDesktopFeature.VisibleToPRIRETIA && SSettings.KeyMaxToDesktopFeature.Usability.Accessible != Privilege.Nobody)
                {
                    DefaultValues = SSettings.KeyMaxToDesktopFeature.Control.AtDefault();
                }
                if (DefaultValues && SSettings.KeyMaxToDisplayFeature.VisibleToPRIRETIA && SSettings.KeyMaxToDisplayFeature.Usability.Accessible != Privilege.Nobody)
                {
                    DefaultValues = SSettings.KeyMaxToDisplayFeature.Control.AtDefault();
                }
                if (DefaultValues && SSettings.KeyMaxToMainFeature.VisibleToPRIRETIA && SSettings.KeyMaxToMainFeature.Usability.Accessible != Privilege.Nobody)
                {
                    DefaultValues = SSettings.KeyMaxToMainFeature.Control.AtDefault();
                }
            }
            // After Reset the view model is null, and then only the value is returned.
            if (myViewModel_ != null)
                myViewModel_.Default_Button_IsEnabled = !DefaultValues;
            return DefaultValues;
        }
        /// <summary>
        /// Always reports true, whatever the state of the settings.
        /// </summary>
        public bool ShowDefault()
        {
            return true;
        }
        #endregion

        #region "Private"
        /// <summary>
        /// The aspect is copied to a local before the field is cleared so that it can still be
        /// unsubscribed; the Showing test lets Reset run on a page that was never connected without
        /// DBAspectDisconnect throwing.
        /// </summary>
        private void Reset()
        {
            Hide();
            myViewModel_ = null;
            SSettings = null;
            VELVIVEX.CLI.Component.Dashboard.Shared.IDBAspect myIDBAspect = IDBAspect;
            IDBAspect = null;
            if (Showing) DBAspectDisconnect(myIDBAspect);

        }

        /// <summary>
        /// Subscribes the page to the aspect's change notifications. A second call while Showing is
        /// already set logs an error and throws ApplicationException instead of adding a second
        /// subscription.
        /// </summary>
        private void DBAspectConnect(VELVIVEX.CLI.Component.Dashboard.Shared.IDBAspect myIDBAspect)
        {
            if (myIDBAspect == null) LOG::LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");

            if (!Showing)
            {
                Showing = true;
                myIDBAspect.ValueChanges += SettingsNotifyAspectValueChanges;//add call back to UI so UI is updated
            }
            else
            {
                string myMessage = "Attempted to connect more than once";
                LOG::LogMessages.LogError(myMessage);
                throw new System.ApplicationException(myMessage);
            }
        }

        /// <summary>
        /// Mirrors DBAspectConnect: it removes the subscription once, and a call while not Showing
        /// logs an error and throws ApplicationException.
        /// </summary>
        private void DBAspectDisconnect(VELVIVEX.CLI.Component.Dashboard.Shared.IDBAspect myIDBAspect)
        {
            if (myIDBAspect == null) LOG::LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");

            if (Showing)
            {
                Showing = false;
                myIDBAspect.ValueChanges -= SettingsNotifyAspectValueChanges;
            }
            else
            {
                string myMessage = "Attempted to disconnect more than once";
                LOG::LogMessages.LogError(myMessage);
                throw new System.ApplicationException(myMessage);
            }
        }

        /// <summary>
        /// Called through the aspect's ValueChanges event. A change that is not an SAspect is
        /// reported as a null argument, and the page repopulates only while it is connected.
        /// </summary>
        private void AspectValueChanges(INamed sender, SCCAA newSCCAA)
        {
            if (DisposedAlready) throw new System.ObjectDisposedException(FORM_NAME);
            SAspect newSAspect = newSCCAA as SAspect;
            if (newSAspect == null) LOG::LogMessages.ReportNullArgumentAndThrowException("newSAspect");

            if (Showing)
            {
                PopulateUI(newSAspect);
            }
        }

        /// <summary>
        /// The PopulatingAspect test comes before the disposed check so that programmatic selection
        /// changes are dropped first. The displayed text, which may carry used markers, is mapped
        /// back to a position, and only 0 to 8 is written; for example, picking position 4 sets
        /// Requested to 4 and Puts the settings, while an unmatched text gives -1 and nothing is
        /// written.
        /// </summary>
        private void comboBoxAttachToGrid_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (PopulatingAspect)
                return;
            if (DisposedAlready)
                throw new System.ObjectDisposedException(FORM_NAME);
            int keyIndex = GetKeyIndex(comboBoxAttachToGrid.Text);
            if (keyIndex >= 0 && keyIndex <= 8)
            {
                SSettings.KeyAttachToGridFeature.Control.Requested = keyIndex;
                SSettings.IAspect.Put(SSettings);
            }
        }

        /// <summary>
        /// Works like the attach-to-grid handler, for the max-to-display feature.
        /// </summary>
        private void comboBoxMaxToDisplay_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (PopulatingAspect)
                return;
            if (DisposedAlready)
                throw new System.ObjectDisposedException(FORM_NAME);
            int keyIndex = GetKeyIndex(comboBoxMaxToDisplay.Text);
            if (keyIndex >= 0 && keyIndex <= 8)
            {
                SSettings.KeyMaxToDisplayFeature.Control.Requested = keyIndex;
                SSettings.IAspect.Put(SSettings);
            }
        }

        /// <summary>
        /// Works like the attach-to-grid handler, for the max-to-corners feature.
        /// </summary>
        private void comboBoxMaxToCorners_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (PopulatingAspect)
                return;
            if (DisposedAlready)
                throw new System.ObjectDisposedException(FORM_NAME);
            int keyIndex = GetKeyIndex(comboBoxMaxToCorners.Text);
            if (keyIndex >= 0 && keyIndex <= 8)
            {
                SSettings.KeyMaxToCornersFeature.Control.Requested = keyIndex;
                SSettings.IAspect.Put(SSettings);
            }
        }

        /// <summary>
        /// Works like the attach-to-grid handler, for the max-to-main feature.
        /// </summary>
        private void comboBoxMaxToMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (PopulatingAspect)
                return;
            if (DisposedAlready)
                throw new System.ObjectDisposedException(FORM_NAME);
            int keyIndex = GetKeyIndex(comboBoxMaxToMain.Text);
            if (keyIndex >= 0 && keyIndex <= 8)
            {
                SSettings.KeyMaxToMainFeature.Control.Requested = keyIndex;
                SSettings.IAspect.Put(SSettings);
            }
        }

        /// <summary>
        /// Works like the attach-to-grid handler, for the max-to-desktop feature.
        /// </summary>
        private void comboBoxMaxToDesktop_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (PopulatingAspect)
                return;
            if (DisposedAlready)
                throw new System.ObjectDisposedException(FORM_NAME);
            int keyIndex = GetKeyIndex(comboBoxMaxToDesktop.Text);
            if (keyIndex >= 0 && keyIndex <= 8)
            {
                SSettings.KeyMaxToDesktopFeature.Control.Requested = keyIndex;
                SSettings.IAspect.Put(SSettings);
            }
        }
        #endregion

        /// <summary>
        /// Each drop-down shows its preview picture while the pointer is over it, and the matching
        /// MouseLeave handler hides it again.
        /// </summary>
        private void comboBoxMaxToDesktop_MouseEnter(object sender, EventArgs e)
        {
            pictureBoxMaxFull.Visible = true;
        }

        private void comboBoxMaxToDesktop_MouseLeave(object sender, EventArgs e)
        {
            pictureBoxMaxFull.Visible = false;
        }

        private void comboBoxMaxToCorners_MouseEnter(object sender, EventArgs e)
        {

            pictureBoxMaxCorners.Visible = true;
        }

        private void comboBoxMaxToCorners_MouseLeave(object sender, EventArgs e)
        {
            pictureBoxMaxCorners.Visible = false;
        }

        private void comboBoxMaxToDisplay_MouseEnter(object sender, EventArgs e)
        {

            pictureBoxMaxToDisplay.Visible = true;
        }

        private void comboBoxMaxToDisplay_MouseLeave(object sender, EventArgs e)
        {
            pictureBoxMaxToDisplay.Visible = false;
        }

        private void comboBoxMaxToMain_MouseEnter(object sender, EventArgs e)
        {

            pictureBoxMaxToMain.Visible = true;
        }

        private void comboBoxMaxToMain_MouseLeave(object sender, EventArgs e)
        {
            pictureBoxMaxToMain.Visible = false;
        }

        private void comboBoxAttachToGrid_MouseEnter(object sender, EventArgs e)
        {

            pictureBoxAttachToGrid.Visible = true;
        }

        private void comboBoxAttachToGrid_MouseLeave(object sender, EventArgs e)
        {
            pictureBoxAttachToGrid.Visible = false;
        }

        private void comboBoxMaxToDesktop_MouseHover(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Maps a list text back to its index in listBoxKeys by an exact string match, after
        /// stripping the used markers. It returns -1 when the string holder is missing or no entry
        /// matches, and the first matching entry wins.
        /// </summary>
        private int GetKeyIndex(string Str)
        {
            int index = -1;

            StringHolder myStringHolder = DB_Settings.StringHolder;
            if (myStringHolder == null)
                return index;
            // A key that other features use carries the "used" text once for each of them; the
            // key itself is the text without it.
            string used = myStringHolder.lblstrUsed.Text;
            // The IsNullOrEmpty test is what stops this loop: every string ends with an empty
            // string, and stripping zero characters would never shorten it. For example, a key
            // text followed by the marker twice comes out as the bare key after two passes.
            while (!string.IsNullOrEmpty(used) && Str != null && Str.EndsWith(used))
                Str = Str.Substring(0, Str.Length - used.Length);
            for (int i = 0; i < myStringHolder.listBoxKeys.Items.Count; i++)
            {
                if (Str == (string)myStringHolder.listBoxKeys.Items[i])
                {
                    // For these four positions a warning dialog is shown unless its dismissable
                    // setting is already stored. Afterwards all five preview pictures are hidden.
                    if (i == 3 || i == 5 || i == 8 || i == 6)
                    {
                        if (!LOG::Private.Settings.ReadDismissable(WarningRegistryLocation, WarningRegistryKey))
                        {
                            using (AutoWarningDialog f = new AutoWarningDialog(WarningRegistryLocation, WarningRegistryKey))
                            {
                                f.ShowDialog();
                            }
                            pictureBoxMaxCorners.Visible = false;
                            pictureBoxAttachToGrid.Visible = false;
                            pictureBoxMaxFull.Visible = false;
                            pictureBoxMaxToDisplay.Visible = false;
                            pictureBoxMaxToMain.Visible = false;
                        }
                    }
                    // The warning does not block the pick; the matched index is returned either
                    // way.
                    return i;
                }
            }
            return index;
        }
    }
}
