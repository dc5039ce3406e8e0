/*
 * Drives a dashboard page that mirrors and controls an external MultiDesk window, which it finds
 * by its class name. Show reads the desktop count, names and states from HKCU into static arrays
 * shared by every instance, and subscribes to aspect value changes and to a registry change event.
 * It then posts messages to that window. PopulateUI and UpdateRunningAppsList refill the controls
 * whenever the aspect or the CCCEvent key changes. The control handlers either push a requested
 * state or name through IAspect.Put or post a command whose wParam packs desktop numbers above the
 * command code. PopulatingAspect mutes the handlers while the page is being filled, and Hide or
 * Dispose undo the subscriptions through Reset.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Aspect.MultiDesk.HydraVision.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.NEWAEM.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.AEM.Plugin.REG.Shared;
using System.Collections.Generic;
using Microsoft.Win32;

namespace VELVIVEX.CLI.Aspect.MultiDesk.HydraVision.Dashboard
{

    /// <summary>
    /// Settings page for one MultiDesk tree node. It reads desktop names, states and running apps
    /// from HKCU and sends every command to the MultiDesk window as a posted or sent
    /// WM_BRALATIA_MULTIVIEW message.
    /// </summary>
    internal class GUI_MultiDesk : UserControl, IDBPageForm
    {
        /// <summary>
        /// Aspect of the tree node currently shown. Show sets it and Reset clears it, keeping the
        /// old value so it can still unsubscribe from it.
        /// </summary>
        IDBAspect IDBAspect;

        /// <summary>
        /// Object name passed to each ObjectDisposedException thrown once DisposedAlready is set.
        /// </summary>
        private static readonly string FORM_NAME = "GUI_MultiDesk";

        /// <summary>
        /// Created once in the constructor. The same delegate is added in DBAspectConnect and
        /// removed in DBAspectDisconnect, and it routes each change to AspectValueChanges.
        /// </summary>
        private readonly NotifyCCAA MultiDeskNotifyAspectValueChanges;

        /// <summary>
        /// True between DBAspectConnect and DBAspectDisconnect. It blocks a second connect or
        /// disconnect, and AspectValueChanges drops snapshots while it is false.
        /// </summary>
        private bool Showing = false;

        /// <summary>
        /// Null until PopulateUI accepts a snapshot, and null again after Reset. SetDefaults and
        /// the radio and name handlers dereference it, so they rely on a snapshot having been
        /// stored.
        /// </summary>
        private SMultiDesk SMultiDesk = null;//always creates SMultiDesk with Counter==0;

        /// <summary>
        /// Set by the first Dispose call so later calls do nothing, and so the entry points that
        /// check it throw afterwards.
        /// </summary>
        private bool DisposedAlready = false;

        /// <summary>
        /// View model whose Default_Button_IsEnabled is set by AtDefault. Show replaces it with a
        /// freshly created one and Reset clears it.
        /// </summary>
        private DBPageWinformHostViewModel myViewModel_ = null;

        /// <summary>
        /// Indexed 1..DesktopCount, and slot 0 is never filled. The arrays are sized MaxDeskCount+1
        /// and, being static, each constructor reallocates them for every instance.
        /// </summary>
        static string[] DesktopNames;
        /// <summary>
        /// Per-desktop State read from each Desktop&lt;n&gt; key. It is compared against
        /// DESKTOP_DISABLED and DESKTOP_ACTIVE when lists and buttons are built.
        /// </summary>
        static int[] DesktopStates;
        /// <summary>
        /// Number of desktops listed. Show reads it from the sDeskCount value and writes
        /// MaxDeskCount there when the value is absent.
        /// </summary>
        static int DesktopCount;
        /// <summary>
        /// Kept 1-based. Registry values are 0-based, so Show adds one, and most posted commands
        /// send DesktopToShow - 1.
        /// </summary>
        static int DesktopToShow = 1;              // Desktop tab to show when GUI is activated.
        static readonly string DesktopSpace = "Desktop ";
        static readonly string DesktopName = "Name";
        static readonly string DesktopState = "State";
        static readonly string DesktopActive = "Active";
        static readonly string DesktopNone = "none";
        /// <summary>
        /// Key watched by RegisterREGEvent. Any change under it calls RegistryEventHandler and
        /// rebuilds the running apps list.
        /// </summary>
        static readonly string CCCRegEvent = SMultiDesk.HKCUMultiDesk + "\\CCCEvent";
        /// <summary>
        /// Suffixes appended to HKCUMultiDesk. Desktop&lt;n&gt; holds the per-desktop Name and
        /// State, and Current holds Active plus the App&lt;n&gt; subkeys.
        /// </summary>
        static readonly string SlashDesktop = "\\Desktop";
        static readonly string SlashCurrent = "\\Current";
        

        /// <summary>
        /// UpdateRunningAppsList recomputes it into the range 1..MaxDeskCount. While it is still
        /// -1, every comparison with DesktopToShow is false.
        /// </summary>
        private int ActiveDesktop = -1;            // Desktop active in Bralatia = -1
        /// <summary>
        /// Raised while PopulateUI writes to the controls, so the change handlers return early
        /// instead of calling Put or posting messages.
        /// </summary>
        private bool PopulatingAspect = false;

        /// <summary>
        /// Set when a running apps rebuild is requested during PopulateUI. PopulateUI then runs the
        /// rebuild once, after lowering PopulatingAspect.
        /// </summary>
        private bool UpdatingAppsPending = false;
        /// <summary>
        /// True while the list is rebuilt, so listViewAppsList_ItemCheck ignores check changes
        /// raised during the rebuild and posts nothing.
        /// </summary>
        private bool UpdatingAppsList = false;

        /// <summary>
        /// Counters from the last rebuild. AppCounter counts apps whose All value is 0 and
        /// OnAllCounter counts the rest; UpdateProfilesButtons uses both to enable Save and Clear.
        /// </summary>
        int AppCounter = 0;
        int OnAllCounter = 0;

        /// <summary>
        /// Registry subscription pair. RegisterREGEvent creates it, UnRegisterREGEvent tears both
        /// down together, and both are null while not subscribed.
        /// </summary>
        PrivateAction PrivateREGAction = null;
        PrivateEvent PrivateREGEvent = null;
        /// <summary>
        /// Next slot in imageListAppsIcons. It is reset to 0 on each rebuild so each item's
        /// ImageIndex points at the icon added for it.
        /// </summary>
        int ImageIndex = 0;

        /// <summary>
        /// Node passed to the last Show call that found the MultiDesk window.
        /// </summary>
        IDBTreePage CurrentTreeLeaf;
        /// <summary>
        /// Aspect interface that is told the selected desktop through SetActiveDesktop, both in
        /// Show and when the name combo selection changes.
        /// </summary>
        IMultiDesk iMultiDesk;


        /// <summary>
        /// Allocates the shared desktop arrays, builds the controls, applies resources and starts
        /// hidden. It also registers the window message, so WM_BRALATIA_MULTIVIEW is known before
        /// any Show or click sends it. RegisterWindowMessage returns the same id for the same
        /// string system-wide, which is how this page and the MultiDesk window agree on the
        /// message.
        /// </summary>
        internal GUI_MultiDesk(DBPageWinformHostViewModel _viewModel)
        {
            DesktopNames = new string[SMultiDesk.MaxDeskCount + 1];
            DesktopStates = new int[SMultiDesk.MaxDeskCount + 1];

            myViewModel_ = _viewModel;

            MultiDeskNotifyAspectValueChanges = new NotifyCCAA(AspectValueChanges);
            
            InitializeComponent();
            ResourceManager.ApplyResources(this);

            IDBForm dbForm = DBUI.IDBForm;
            // Stays hidden until Show finds the MultiDesk window.
            base.Hide();
            
            // Get the WM address for Bralatia Message passing WM_BRALATIA_MULTIVIEW
            SMultiDesk.WM_BRALATIA_MULTIVIEW = User32API.RegisterWindowMessage(SMultiDesk.APPIANMESSAGESTRING);

         }

        /// <summary>
        /// Runs its body at most once. DisposedAlready is set before cleanup, so a throw from Reset
        /// still leaves the object marked, and the finally always reaches the base Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!DisposedAlready)
            {
                try
                {
                    DisposedAlready = true;
                    if (disposing)
                    {
                        // Reset removes the aspect subscription only while Showing is true.
                        Reset();//clear up here the stuff we needed otherwise we leak                    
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
        /// Attaches localized tooltips to the page's controls from DB_MultiDesk's string holder. It
        /// does nothing when either the dashboard form or the strings are unavailable, and it logs
        /// any exception instead of throwing.
        /// </summary>
        private void LoadMultiDeskResources()
        {
            try
            {
                IDBForm dbForm = DBUI.IDBForm;

                StringHolder MultiDeskStrings = DB_MultiDesk.StringHolder;

                if ((dbForm != null) && (MultiDeskStrings != null))
                {
                    dbForm.AddToolTip(pictureBoxIcon, MultiDeskStrings.lblstrTTConfiguredDesktop.Text);
                    dbForm.AddToolTip(buttonSwitchToDesktop, MultiDeskStrings.lblstrTTSwitchTo.Text);
                    dbForm.AddToolTip(pictureBoxActiveDesktop, MultiDeskStrings.lblstrTTCurrentDesktop.Text);
                    dbForm.AddToolTip(comboBoxName, MultiDeskStrings.lblstrTTName.Text);
                    dbForm.AddToolTip(buttonSwitchToDesktop, MultiDeskStrings.lblstrTTSwitchTo.Text);

                    dbForm.AddToolTip(listViewAppsList, MultiDeskStrings.lblstrTTRunningApps.Text);
                    dbForm.AddToolTip(buttonMoveToDesktop, MultiDeskStrings.lblstrTTMoveTo.Text);
                    dbForm.AddToolTip(pictureBoxMoveTo, MultiDeskStrings.lblstrTTMoveToIcon.Text);
                    dbForm.AddToolTip(comboBoxMoveToDesktop, MultiDeskStrings.lblstrTTMoveToName.Text);
                    dbForm.AddToolTip(labelAppsCount, MultiDeskStrings.lblstrAppCount.Text);

                    dbForm.AddToolTip(radioButtonActiveState, MultiDeskStrings.lblstrTTActive.Text);
                    dbForm.AddToolTip(radioButtonInactiveState, MultiDeskStrings.lblstrTTInactive.Text);
                    dbForm.AddToolTip(radioButtonDisabledState, MultiDeskStrings.lblstrTTDisabled.Text);

                    dbForm.AddToolTip(checkBoxApplyToAllClear, MultiDeskStrings.lblstrTTApplyToAllClear.Text);
                    dbForm.AddToolTip(checkBoxApplyToAll, MultiDeskStrings.lblstrTTApplyToAll.Text);
                    dbForm.AddToolTip(buttonSaveProfile, MultiDeskStrings.lblstrTTSave.Text);
                    dbForm.AddToolTip(buttonRestoreProfile, MultiDeskStrings.lblstrTTRestore.Text);
                    dbForm.AddToolTip(buttonRemoveProfile, MultiDeskStrings.lblstrTTRemove.Text);
                    dbForm.AddToolTip(buttonClearDesktopTo, MultiDeskStrings.lblstrTTClearTo.Text);
                    dbForm.AddToolTip(pictureBoxClearTo, MultiDeskStrings.lblstrTTClearIcon.Text);
                    dbForm.AddToolTip(comboBoxClearDesktopTo, MultiDeskStrings.lblstrTTClearName.Text);


                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }


        /// <summary>
        /// Refreshes the page from an aspect snapshot. Input that is not an SMultiDesk is logged,
        /// and only the default button is refreshed. A snapshot is applied only if it is newer than
        /// the stored one, and controls are filled only while the MultiDesk window exists.
        /// Afterwards any deferred apps rebuild runs, and AtDefault updates the default button.
        /// </summary>
        private void PopulateUI(SAspect newSAspect)
        {

            //for multi-threading reasons, we store in this object the 'Post' of this so if for some reason, the raising of the ValueChanged event takes long, and the GUI is closed, we don't throw an exception and crash. This 'DisposedAlready' isn't foolproof but really unlikely that multiple things are handled at once :)
            if (DisposedAlready)
                throw new ObjectDisposedException(FORM_NAME);

            if (newSAspect == null)
                LogMessages.ReportNullArgumentAndThrowException("newSAspect");


            SMultiDesk newSDefinition = newSAspect as SMultiDesk;
            if (newSDefinition == null)
            {
                LogMessages.LogError("Invalid SMultiDesk Aspect");
                AtDefault();
                return;
            }

            // This flag must come down at the end even when nothing changed. The try/catch below
            // keeps an exception from skipping that step.
            PopulatingAspect = true; // Raise flag to indicate do not call Put() on GUI changes

            // A snapshot that is not newer leaves both the stored aspect and the controls
            // untouched.
            if (newSDefinition.IsNewerThan(SMultiDesk))
            {

                SMultiDesk = newSDefinition;

                //Populate the comboBox with the Device specific data
                // Get  Desktops created, list in combo box, select current one, enable appropriately
                try
                {
                    int h_bralatia = User32API.FindWindow(SMultiDesk.MDClassName, null);

                    if (h_bralatia != 0)
                    {
                        // Switching is offered only when the requested state is active. The
                        // current state and ActiveDesktop are also checked when the button is
                        // enabled.
                        bool deskCanBeSwitchedTo = SMultiDesk.StateFeature.Control.Requested == SMultiDesk.DESKTOP_ACTIVE;

                        // Shows the requested state in the radio buttons and records it for the
                        // shown desktop. An unrecognised value checks Active but leaves
                        // DesktopStates unchanged.
                        switch (SMultiDesk.StateFeature.Control.Requested)
                        {
                            case SMultiDesk.DESKTOP_ACTIVE:
                                radioButtonActiveState.Checked = true;
                                DesktopStates[DesktopToShow] = 0;
                                break;
                            case SMultiDesk.DESKTOP_INACTIVE:
                                radioButtonInactiveState.Checked = true;
                                DesktopStates[DesktopToShow] = 1;
                                break;
                            case SMultiDesk.DESKTOP_DISABLED:
                                radioButtonDisabledState.Checked = true;
                                DesktopStates[DesktopToShow] = 2;
                                break;
                            default:
                                radioButtonActiveState.Checked = true;
                                break;
                        }

                        comboBoxName.Text = SMultiDesk.NameFeature.Control.Requested;

                        RegistryKey RKey = null;
                        string RKValue = null;

                        // Re-reads the shown desktop's Name from its Desktop<n> key, so a rename
                        // made elsewhere shows up in the rebuilt lists below.
                        string RKString = SMultiDesk.HKCUMultiDesk + SlashDesktop + DesktopToShow.ToString();

                        RKey = Registry.CurrentUser.OpenSubKey(RKString);
                        if (RKey != null)
                        {
                            RKValue = (string)RKey.GetValue(DesktopName, DesktopNone);
                        }

                        if (RKValue != DesktopNone) // Don't update with default name, reverts to previous name.
                            DesktopNames[DesktopToShow] = RKValue;

                        // Example: desktop 2 is shown, its requested and current states are both
                        // active, and ActiveDesktop is 1, so the button is enabled. Once desktop 2
                        // becomes the active one, the button is disabled.
                        buttonSwitchToDesktop.Enabled = deskCanBeSwitchedTo && 
                                                        SMultiDesk.StateFeature.Control.Current == SMultiDesk.DESKTOP_ACTIVE && 
                                                        !(ActiveDesktop == DesktopToShow);
                        listViewAppsList.Enabled = deskCanBeSwitchedTo;

                        radioButtonInactiveState.Enabled = DesktopToShow > 1;     // Disable for Programmer desktop
                        
                        // disable names with State DESKTOP_DISABLED 


                        comboBoxName.Items.Clear();
                        comboBoxMoveToDesktop.Items.Clear();
                        comboBoxClearDesktopTo.Items.Clear();


                        // Fills three lists from the cached arrays. The name combo gets every
                        // desktop as "n: name", the clear combo gets every non-disabled desktop,
                        // and the move combo gets those minus the shown one. GetClearIndex and
                        // GetMoveIndex replay exactly this filtering to map a selection back to a
                        // desktop number.
                        for (int i = 1; i <= DesktopCount; i++)
                        {
                            comboBoxName.Items.Add(i.ToString() + ": " + DesktopNames[i]);
                            if (DesktopStates[i] != SMultiDesk.DESKTOP_DISABLED)            // Can't move to disabled desktop remove from comboMove
                            {
                                comboBoxClearDesktopTo.Items.Add(DesktopNames[i]);
                                if (i != DesktopToShow)
                                    comboBoxMoveToDesktop.Items.Add(DesktopNames[i]);
                            }
                        }

                        // Moves the caret to the end of the text without selecting anything.
                        comboBoxName.Select(comboBoxName.Text.Length, 0);
                        // Setting SelectedIndex raises the combos' SelectedIndexChanged handlers,
                        // which refresh the move and clear icons as well.
                        comboBoxMoveToDesktop.SelectedIndex = 0;
                        comboBoxClearDesktopTo.SelectedIndex = 0;

                        StringHolder MultiDeskStrings = DB_MultiDesk.StringHolder;
                        if (MultiDeskStrings != null)
                        {
                            // Image index equals the 1-based desktop number, and image 0 is the
                            // generic icon used for apps without one. The move icon therefore uses
                            // GetMoveIndex() + 1 to turn that method's 0-based result back into a
                            // desktop number.
                            pictureBoxIcon.Image = MultiDeskStrings.imageList.Images[DesktopToShow];
                            pictureBoxClearTo.Image = MultiDeskStrings.imageList.Images[1];
                            pictureBoxMoveTo.Image = MultiDeskStrings.imageList.Images[GetMoveIndex() + 1];
                        }

                        UpdateProfilesButtons();
                    }
                }
                catch (Exception e)
                {
                    LogMessages.Exception(e);
                }
            }


            PopulatingAspect = false;
            if (UpdatingAppsPending == true)
            {
                // Do this separate, otherwise it is called twice, sometimes, making scrolling up the Running Apps list shake
                UpdateRunningAppsList();
            }
                
            // Runs on every path, including a stale snapshot, so the default button always
            // reflects the stored aspect.
            AtDefault();
        }

        /// <summary>
        /// Acts only when the MultiDesk window exists; otherwise the page stays hidden and
        /// unconnected. It connects to the node's aspect, reads the active desktop and every
        /// desktop's name and state from HKCU, and creates defaults where they are missing. It then
        /// tells the window that the dashboard is shown and which desktop to display, re-subscribes
        /// to the CCCEvent key and reports the desktop to the aspect.
        /// </summary>
        public void Show(IDBTreePage nodeToShow)
        {
            if (DisposedAlready)
                throw new ObjectDisposedException(FORM_NAME);

            if (nodeToShow == null)
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");


            // Is MultiDesk (MD) running, default state of non-existent DB_MultiDesk is enabled = true, APAUD reports VisibleAndAccessible=true :(
            int h_bralatia = User32API.FindWindow(SMultiDesk.MDClassName, null);
            if (h_bralatia != 0)
            {
                CurrentTreeLeaf = nodeToShow;

                myViewModel_ = (DBPageWinformHostViewModel)((nodeToShow.IDBAspectViewModelController as DBAspectViewModelController).Create()); // Forces update of tooltips
                IDBAspect = nodeToShow.IDBAspect;

                LoadMultiDeskResources();
                // Throws if already connected, so every Show must be matched by a Hide before Show
                // runs again.
                DBAspectConnect(IDBAspect);

                base.Show();

                DesktopCount = SMultiDesk.MaxDeskCount;

                RegistryKey RKey = null;
                // HKCU Desktop changes show desktop, used w/MD To Go
                RKey = Registry.CurrentUser.OpenSubKey(SMultiDesk.HKCUMultiDesk + SlashCurrent);
                if (RKey != null)
                {
                    // Active is stored 0-based, so a value of 2 becomes desktop 3 after the
                    // increment. A missing value gives -1, which becomes 0 and is then clamped to
                    // 1.
                    DesktopToShow = (int)RKey.GetValue(DesktopActive, -1);
                }

                DesktopToShow++; // Otherwise it will be 0 ... 9

                if (DesktopToShow <= 0)
                    DesktopToShow = 1;

                try
                {
                    // Read any Names from the Apparance HKCU

                    RKey = Registry.CurrentUser.OpenSubKey(SMultiDesk.HKCUMultiDesk, true);
                    if (RKey != null)
                    {
                        // The value falls back to -1 when absent, which makes the branch below
                        // store MaxDeskCount as the count.
                        DesktopCount = (int)RKey.GetValue(SMultiDesk.sDeskCount, -1);
                    }
                    if (DesktopCount == -1)
                    {
                        RKey.SetValue(SMultiDesk.sDeskCount, SMultiDesk.MaxDeskCount);
                        DesktopCount = SMultiDesk.MaxDeskCount;
                    }

                    // Replaces each missing or "none" name with "Desktop n" and writes State 0, so
                    // after one Show every key Desktop1..DesktopCount exists. For example, a
                    // missing key for desktop 4 is created with the name "Desktop 4".
                    for (int i = 1; i <= DesktopCount; i++)
                    {
                        string RKString = SMultiDesk.HKCUMultiDesk + SlashDesktop + i.ToString();

                        RKey = Registry.CurrentUser.OpenSubKey(RKString, true);
                        string RKValue = RKey != null ? (string)RKey.GetValue(DesktopName, DesktopNone) : DesktopNone;

                        if (RKValue == DesktopNone)
                        {
                            RKValue = DesktopSpace + i.ToString();
                            // CreateSubKey opens the key writable whether or not it already
                            // existed. The State read below then uses this new handle.
                            RKey = Registry.CurrentUser.CreateSubKey(RKString);
                            RKey.SetValue(DesktopName, RKValue);
                            RKey.SetValue(DesktopState, 0);
                        }
                        DesktopNames[i] = RKValue;
                        int state = (int)RKey.GetValue(DesktopState, 0);
                        DesktopStates[i] = state;
                    }
                }
                catch (Exception e)
                {
                    // Failures are logged and rethrown. The finally block still closes the last
                    // key handle opened.
                    LogMessages.ReportExceptionAndThrowException(e, "Reading Desktop Names failed!");
                }
                finally
                {
                    if (RKey != null)
                        RKey.Close();
                }


                // Inform MD that Dashboard is in focus
                // This brings the Desktop to be visible in the LCD => !!ACTIVE!!
                User32API.PostMessage((IntPtr)h_bralatia, SMultiDesk.WM_BRALATIA_MULTIVIEW, 20, 1);
                // Unbinds any earlier registry subscription before binding a new one, so repeated
                // Show calls keep only one binding.
                ReRegisterREGEvent();

                // Uses Registry value Desktop to show in case there is an PRIRETIA tray change   
                User32API.PostMessage((IntPtr)h_bralatia, SMultiDesk.WM_BRALATIA_MULTIVIEW, 11, DesktopToShow - 1);

                // SetActiveDesktop receives the 1-based number, while the message posted just
                // before receives DesktopToShow - 1.
                iMultiDesk = IDBAspect.SAspect.IAspect as IMultiDesk;

                iMultiDesk.SetActiveDesktop(DesktopToShow);
            }

        }

        /// <summary>
        /// Only nodeToShow is checked and shown; the node being hidden is not used.
        /// </summary>
        public void Show(IDBTreePage nodeToShow, IDBTreePage nodeToHide)
        {
            if (nodeToShow == null)
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");

            Show(nodeToShow);
        }

        /// <summary>
        /// Tells the MultiDesk window that the dashboard is gone, and clears the app list, only if
        /// that window still exists. Reset and the registry unsubscription run regardless, so the
        /// page always ends up disconnected.
        /// </summary>
        public void Hide(IDBTreePage nodeToHide)
        {
            if (DisposedAlready)
                throw new ObjectDisposedException(FORM_NAME);

            if (nodeToHide == null)
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");

            // Is MD is running, default state of non existent DB_MultiDesk is enabled = true, APAUD APD report VisibleAndAccessible =true :(
            int h_bralatia = User32API.FindWindow(SMultiDesk.MDClassName, null);
            if (h_bralatia != 0)
            {
                // Inform MD that Dashboard is gone


                User32API.PostMessage((IntPtr)h_bralatia, SMultiDesk.WM_BRALATIA_MULTIVIEW, 20, 0);
                listViewAppsList.Items.Clear();
            }

            Reset();
            UnRegisterREGEvent();

        }

        /// <summary>
        /// Only nodeToHide is checked and hidden; the node being shown is not used.
        /// </summary>
        public void Hide(IDBTreePage nodeToHide, IDBTreePage nodeToShow)
        {
            if (nodeToHide == null)
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");

            Hide(nodeToHide);
        }

        /// <summary>
        /// Sets the requested state back to its default and pushes it; the name is left unchanged.
        /// It needs a snapshot stored by PopulateUI.
        /// </summary>
        public void SetDefaults()
        {
            if (DisposedAlready)
                throw new ObjectDisposedException(FORM_NAME);

            SMultiDesk.StateFeature.Control.Requested = SMultiDesk.StateFeature.Control.Default;
            SMultiDesk.IAspect.Put(SMultiDesk);
        }

        //returns 'true' if the current settings are at the default level
        bool AtDefault()
        {
            bool _atAspectDefault = true;

            if ((SMultiDesk != null) && SMultiDesk.StateFeature.VisibleToPRIRETIA)
            {
                //if the multivalue slider is inaccessible, it's actually hidden, and thus at default.
                if (SMultiDesk.StateFeature.Usability.Accessible != Privilege.Nobody)
                {
                    _atAspectDefault = SMultiDesk.StateFeature.Control.AtDefault();
                }
            }

            if (myViewModel_ != null)
            {
                DBPageViewModel localViewModel = myViewModel_;
                localViewModel.Default_Button_IsEnabled = !_atAspectDefault; //either the page defaults or the aspect defaults
            }
            return _atAspectDefault;
        }

        /// <summary>
        /// Always reports that this page offers a default action.
        /// </summary>
        public bool ShowDefault()
        {
            return true;
        }

        /// <summary>
        /// Hides the page and drops the view model, the snapshot and the aspect. The aspect is
        /// first copied to a local so its subscription can still be removed after the field is
        /// cleared. Hide and Dispose both call this.
        /// </summary>
        void Reset()
        {
            base.Hide();
            myViewModel_ = null;
            SMultiDesk = null;

            IDBAspect resetIDBAspect = IDBAspect;
            IDBAspect = null;

            if (Showing) //this is done for extra safety.  because we could be called here when we're not connected.  and 'IDBAspect' could then be anything
                DBAspectDisconnect(resetIDBAspect);
        }

        /// <summary>
        /// Subscribes only once. A second connect without a disconnect logs the error and throws
        /// ApplicationException.
        /// </summary>
        void DBAspectConnect(IDBAspect myIDBAspect)
        {
            if (myIDBAspect == null)
                LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");

            if (!Showing)
            {
                Showing = true;

                //register to be notified when the IDBAspect value changes
                myIDBAspect.ValueChanges += MultiDeskNotifyAspectValueChanges;
            }
            else
            {
                string ErrorDesc = "Attempted to connect more than once";

                LogMessages.LogError(ErrorDesc);
                throw new ApplicationException(ErrorDesc);
            }
        }

        /// <summary>
        /// Mirrors DBAspectConnect: it unsubscribes and clears Showing, and throws if nothing is
        /// connected. Reset calls it only while Showing is true.
        /// </summary>
        void DBAspectDisconnect(IDBAspect myIDBAspect)
        {
            if (myIDBAspect == null)
                LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");

            if (Showing)
            {
                Showing = false;

                //deregister from notification when the IDBAspect value changes
                myIDBAspect.ValueChanges -= MultiDeskNotifyAspectValueChanges;
            }
            else
            {
                string ErrorDesc = "Attempted to disconnect more than once";

                LogMessages.LogError(ErrorDesc);
                throw new ApplicationException(ErrorDesc);
            }
        }

        /// <summary>
        /// Handles aspect ValueChanges. A value that is not an SAspect is reported as a null
        /// argument, and snapshots arriving while not connected are dropped.
        /// </summary>
        private void AspectValueChanges(INamed sender, SCCAA newSCCAA)
        {
            //for multi-threading reasons, we store in this object the 'Post' of this so if for some reason, the raising of the ValueChanged event takes long, and the GUI is closed, we don't throw an exception and crash.  This 'DisposedAlready' isn't foolproof but really unlikely that multiple things are handled at once :)
            if (DisposedAlready)
                throw new ObjectDisposedException(FORM_NAME);

            SAspect newSAspect = newSCCAA as SAspect;
            if (newSAspect == null)
                LogMessages.ReportNullArgumentAndThrowException("newSAspect");

            if (Showing)
            {
                PopulateUI(newSAspect);
            }
        }

        /// <summary>
        /// Asks the MultiDesk window to switch, waiting at most one second. A zero result counts as
        /// no reply, and the same command is then posted. Unlike the other commands, the desktop is
        /// passed 1-based here.
        /// </summary>
        private void buttonSwitchToDesktop_Click(object sender, EventArgs e)
        {
            IntPtr RetVal = (IntPtr)0;


            // Is MD running?
            int h_bralatia;
            if ((h_bralatia = User32API.FindWindow(SMultiDesk.MDClassName, null)) != 0)
            {
                User32API.SendMessageTimeout((IntPtr)h_bralatia, SMultiDesk.WM_BRALATIA_MULTIVIEW, 10/* Switch to desktop*/, DesktopToShow, 2/*SMTO_BLOCK*/, 1000/*1sec timeout*/, out RetVal);
                if (RetVal == IntPtr.Zero) // No response in 1 sec, message may have gone
                    User32API.PostMessage((IntPtr)h_bralatia, SMultiDesk.WM_BRALATIA_MULTIVIEW, 10/* Switch to desktop*/, DesktopToShow);
            }
        }


        /// <summary>
        /// With Apply to all checked the value sent is 0 - 1 = -1; otherwise it is the 0-based
        /// desktop, so desktop 3 sends 2.
        /// </summary>
        private void buttonSaveProfile_Click(object sender, EventArgs e)
        {
            int profileOrAll = DesktopToShow;
            if (checkBoxApplyToAll.Checked)
                profileOrAll = 0;

            int h_bralatia;
            if ((h_bralatia = User32API.FindWindow(SMultiDesk.MDClassName, null)) != 0)
            {
                User32API.PostMessage((IntPtr)h_bralatia, SMultiDesk.WM_BRALATIA_MULTIVIEW, 13/* Save profile*/, profileOrAll - 1);
            }
        }

        /// <summary>
        /// Uses the same desktop-or-all value as Save: -1 for all desktops, otherwise DesktopToShow
        /// - 1.
        /// </summary>
        private void buttonRestoreProfile_Click(object sender, EventArgs e)
        {
            int profileOrAll = DesktopToShow;
            if (checkBoxApplyToAll.Checked)
                profileOrAll = 0;

            int h_bralatia;
 
            if ((h_bralatia = User32API.FindWindow(SMultiDesk.MDClassName, null)) != 0)
            {
                User32API.PostMessage((IntPtr)h_bralatia, SMultiDesk.WM_BRALATIA_MULTIVIEW, 14/* Restore profile*/, profileOrAll - 1);
            }

        }

        /// <summary>
        /// Uses the same desktop-or-all value as Save and Restore: -1 for all desktops, otherwise
        /// DesktopToShow - 1.
        /// </summary>
        private void buttonRemoveProfile_Click(object sender, EventArgs e)
        {
            int profileOrAll = DesktopToShow;
            if (checkBoxApplyToAll.Checked)
                profileOrAll = 0;

            int h_bralatia;
            if ((h_bralatia = User32API.FindWindow(SMultiDesk.MDClassName, null)) != 0)
            {
                User32API.PostMessage((IntPtr)h_bralatia, SMultiDesk.WM_BRALATIA_MULTIVIEW, 15/* Remove profile*/, profileOrAll - 1);

            }

        }

        /// <summary>
        /// Packs both desktops above the command code in wParam. Bits 12 and up hold DesktopToShow
        /// - 1, bits 8-11 hold the 0-based target from GetClearIndex, and the low byte holds 19.
        /// lParam is 1 when the all option is checked.
        /// </summary>
        private void buttonClearDesktopTo_Click(object sender, EventArgs e)
        {
            int AllFlag = checkBoxApplyToAllClear.Checked? 1 : 0;

            int index = GetClearIndex();

            // Nothing is sent when the selection maps to no desktop.
            if (index >=0 )
            {
                // Example: clearing desktop 3 to desktop 6 gives ((2 << 4) + 5) << 8 = 9472, so
                // wParam becomes 9472 | 19 = 9491.
                int MyValue = ((( DesktopToShow - 1) << 4) + index) << 8;

                int h_bralatia;
                if ((h_bralatia = User32API.FindWindow(SMultiDesk.MDClassName, null)) != 0)
                {
                    User32API.PostMessage((IntPtr)h_bralatia, SMultiDesk.WM_BRALATIA_MULTIVIEW, 19/* Clear to desktop*/ | MyValue, AllFlag);
                }
            }

        }

        /// <summary>
        /// Uses the same packing as Clear, but with code 18 and the target from GetMoveIndex.
        /// lParam carries the selected app's window handle. UpdateProfilesButtons and ItemCheck
        /// disable the button when no app is selected.
        /// </summary>
        private void buttonMoveToDesktop_Click(object sender, EventArgs e)
        {
            Int32 ApplicationWindow;
            // Tag holds the window handle stored as an int when the list was rebuilt.
            ApplicationWindow = (Int32)listViewAppsList.SelectedItems[0].Tag;

            int index = GetMoveIndex();

            if (index >= 0)
            {
                int MyValue =  ((( DesktopToShow - 1) << 4) + index) << 8;


                int h_bralatia;
                if ((h_bralatia = User32API.FindWindow(SMultiDesk.MDClassName, null)) != 0)
                {
                    User32API.PostMessage((IntPtr)h_bralatia, SMultiDesk.WM_BRALATIA_MULTIVIEW, 18/* Move to desktop*/ | MyValue, ApplicationWindow);
                }
            }

        }

        /// <summary>
        /// Maps the clear combo's selection to a 0-based desktop by replaying the filter used to
        /// fill it. It walks desktops 1..DesktopCount, skips disabled ones, and counts the rest
        /// until the count equals SelectedIndex and the name also matches. Example: desktops 1-4
        /// with desktop 2 disabled, and selection 1 ("Desktop 3"), returns 2. It returns -1 when
        /// the list and the arrays disagree.
        /// </summary>
        int GetClearIndex()
        {
            int retIndex = -1;
            string DesktopName = comboBoxClearDesktopTo.SelectedItem.ToString();
            int selectIndex = comboBoxClearDesktopTo.SelectedIndex;
            int index = 1;
            int noCount = 0;
            for (; index <= DesktopCount; index++)
            {
                if (DesktopStates[index] != SMultiDesk.DESKTOP_DISABLED)            // Can't move to disabled desktop remove from comboMove
                {
                    if (selectIndex == noCount && DesktopName == DesktopNames[index])
                    {
                        retIndex = index - 1;
                        break;
                    }
                    noCount++;
                }
            }
            return retIndex;
        }

        /// <summary>
        /// Same replay for the move combo, which also leaves out DesktopToShow. Example: desktop 1
        /// is shown, nothing is disabled, and selection 0 is desktop 2, which returns 1. Callers
        /// add 1 to pick the icon, so -1 falls back to image 0.
        /// </summary>
        int GetMoveIndex()
        {
            int retIndex = -1;
            string DesktopName = comboBoxMoveToDesktop.SelectedItem.ToString();
            int selectIndex = comboBoxMoveToDesktop.SelectedIndex;
            int index = 1;
            int noCount = 0;
            for (; index <= DesktopCount; index++)
            {
                if (index != DesktopToShow)
                {
                    if (DesktopStates[index] != SMultiDesk.DESKTOP_DISABLED)            // Can't move to disabled desktop remove from comboMove
                    {
                        if (selectIndex == noCount && DesktopName == DesktopNames[index])
                        {
                            retIndex = index - 1;
                            break;
                        }
                        noCount++;
                    }
                }
            }
            return retIndex;
        }

        /// <summary>
        /// Does nothing while PopulateUI sets the radio. Otherwise it pushes Active as the
        /// requested state to the aspect with Put.
        /// </summary>
        private void radioButtonActiveState_Click(object sender, EventArgs e)
        {
            if (PopulatingAspect)
            {
                return;
            }
            if (DisposedAlready)
                throw new ObjectDisposedException(FORM_NAME);

            SMultiDesk.StateFeature.Control.Requested = SMultiDesk.DESKTOP_ACTIVE;
            SMultiDesk.IAspect.Put(SMultiDesk);
        }

        /// <summary>
        /// Does nothing while PopulateUI sets the radio. Otherwise it pushes Inactive as the
        /// requested state with Put.
        /// </summary>
        private void radioButtonInactiveState_Click(object sender, EventArgs e)
        {
            if (PopulatingAspect)
            {
                return;
            }
            if (DisposedAlready)
                throw new ObjectDisposedException(FORM_NAME);

            SMultiDesk.StateFeature.Control.Requested = SMultiDesk.DESKTOP_INACTIVE;
            SMultiDesk.IAspect.Put(SMultiDesk);
        }


        /// <summary>
        /// Does nothing while PopulateUI sets the radio. Otherwise it pushes Disabled as the
        /// requested state with Put.
        /// </summary>
        private void radioButtonDisabledState_Click(object sender, EventArgs e)
        {
            if (PopulatingAspect)
            {
                return;
            }
            if (DisposedAlready)
                throw new ObjectDisposedException(FORM_NAME);

            SMultiDesk.StateFeature.Control.Requested = SMultiDesk.DESKTOP_DISABLED;
            SMultiDesk.IAspect.Put(SMultiDesk);
        }


        /// <summary>
        /// Sends the text box's text as the requested name on every change.
        /// </summary>
        private void textBoxName_TextChanged(object sender, EventArgs e)
        {
            if (PopulatingAspect)
            {
                return;
            }

            if (DisposedAlready)
                throw new ObjectDisposedException(FORM_NAME);

            SMultiDesk.NameFeature.Control.Requested = textBoxName.Text;
            SMultiDesk.IAspect.Put(SMultiDesk);
        }

        /// <summary>
        /// Picking an entry makes it the shown desktop, with index 0 becoming desktop 1. The
        /// MultiDesk window gets the 0-based number and the aspect gets the 1-based one.
        /// </summary>
        private void comboBoxName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (PopulatingAspect)
            {
                return;
            }

            DesktopToShow = comboBoxName.SelectedIndex + 1;

            int h_bralatia = User32API.FindWindow(SMultiDesk.MDClassName, null);
            if ( h_bralatia != 0)
            {
                User32API.PostMessage((IntPtr)h_bralatia, SMultiDesk.WM_BRALATIA_MULTIVIEW, 11, DesktopToShow - 1);
            }

            iMultiDesk = IDBAspect.SAspect.IAspect as IMultiDesk;

            iMultiDesk.SetActiveDesktop(DesktopToShow);
        }

        /// <summary>
        /// Text typed into the name combo is pushed as the requested name, with one Put per change.
        /// </summary>
        private void comboBoxName_TextChanged(object sender, EventArgs e)
        {
            if (PopulatingAspect)
            {
                return;
            }

            if (DisposedAlready)
                throw new ObjectDisposedException(FORM_NAME);

            // Picking a list entry puts its numbered label in Text; that is not a name.
            if (comboBoxName.Items.Contains(comboBoxName.Text))
                return;

            SMultiDesk.NameFeature.Control.Requested = comboBoxName.Text;
            SMultiDesk.IAspect.Put(SMultiDesk);
        }

        /// <summary>
        /// Selection changes only affect which buttons are enabled.
        /// </summary>
        private void listViewAppsList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (PopulatingAspect)
            {
                return;
            }
            UpdateProfilesButtons();
        }

        /// <summary>
        /// Checking an app posts 16 and unchecking it posts 17, with DesktopToShow - 1 in bits 8
        /// and up of wParam and the app's window handle in lParam. ItemCheck fires before Checked
        /// changes, so the Move controls are recomputed from e.NewValue for the toggled item.
        /// </summary>
        private void listViewAppsList_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (UpdatingAppsList)
                return;

            bool itemChecked = e.NewValue == CheckState.Checked;
            Int32 ApplicationWindow = (Int32)listViewAppsList.Items[e.Index].Tag;            

            int message = itemChecked ? 16/* On all desktops*/ : 17/* Off all desktops*/;

            int h_bralatia;
            if ((h_bralatia = User32API.FindWindow(SMultiDesk.MDClassName, null)) != 0)
            {
                // Example: checking an app while desktop 3 is shown sends wParam (2 << 8) | 16 =
                // 528.
                int MyValue = (DesktopToShow - 1) << 8;
                User32API.PostMessage((IntPtr)h_bralatia, SMultiDesk.WM_BRALATIA_MULTIVIEW, message | MyValue, ApplicationWindow);


                // If the toggled item is the selected one, Move stays available only when it ends
                // up unchecked. If another item is selected, Move stays available only while that
                // item is unchecked.
                bool moveBtnState = listViewAppsList.SelectedItems.Count == 0 ? false: true;
                if (moveBtnState == true)
                {
                    if (listViewAppsList.SelectedItems[0].Index == e.Index)
                    {
                        moveBtnState = !itemChecked; // only visible if the new item is not checked
                    }
                    else
                        if ( listViewAppsList.SelectedItems[0].Checked ) // Checked on All 
                        {
                        moveBtnState = false;
                    }

                }
                             
                
                buttonMoveToDesktop.Enabled = moveBtnState;
                comboBoxMoveToDesktop.Enabled = moveBtnState;
                pictureBoxMoveTo.Visible = moveBtnState; 
            }
        }

        /// <summary>
        /// A middle-button double click posts 12; double clicks with any other button do nothing.
        /// </summary>
        private void pictureBoxActiveDesktop_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (PopulatingAspect)
            {
                return;
            }

            if (e.Button == MouseButtons.Middle)
            {
                int h_bralatia;
                if ((h_bralatia = User32API.FindWindow(SMultiDesk.MDClassName, null)) != 0)
                {
                    User32API.PostMessage((IntPtr)h_bralatia, SMultiDesk.WM_BRALATIA_MULTIVIEW, 12/* Cast focus*/, 0);
                }
            }
        }

        /// <summary>
        /// While hovering, the blur picture shows only when the shown desktop is not the active
        /// one.
        /// </summary>
        private void pictureBoxActiveDesktop_MouseEnter(object sender, EventArgs e)
        {
            pictureBoxBlur.Visible = !(ActiveDesktop == DesktopToShow);
        }

        /// <summary>
        /// On leaving, the rebuild's setting returns: the blur is visible only when the shown
        /// desktop is the active one.
        /// </summary>
        private void pictureBoxActiveDesktop_MouseLeave(object sender, EventArgs e)
        {
            pictureBoxBlur.Visible = (ActiveDesktop == DesktopToShow);
        }

        /// <summary>
        /// Rebuilds the running apps list from HKCU Current\App1, App2 and so on. For each app it
        /// takes an icon and a title from the window in its hWnd value, and its All value decides
        /// both the check box and which counter the app adds to. The rebuild is deferred while
        /// PopulateUI runs.
        /// </summary>
        private void UpdateRunningAppsList()
        {
            if (PopulatingAspect)
            {
                UpdatingAppsPending = true;
                return;
            }

            StringBuilder sb = new StringBuilder(256);

            int h_bralatia = 0;
            // ActiveDesktop is read 0-based from Current\Active and clamped to 1..MaxDeskCount.
            // For example, 4 becomes 5, and a missing value goes -1 → 0 → 1.
            ActiveDesktop = -1;
            AppCounter = 0;
            OnAllCounter = 0;
            RegistryKey RKey = null;

            RKey = Registry.CurrentUser.OpenSubKey(SMultiDesk.HKCUMultiDesk + "\\Current");
            if (RKey != null)
            {
                ActiveDesktop = (int)RKey.GetValue(DesktopActive, -1);
            }
            ActiveDesktop++;  // 0... 9 -> 1... 10 for display
            if (ActiveDesktop <= 0)
                ActiveDesktop = 1;

            if (ActiveDesktop > SMultiDesk.MaxDeskCount)
                ActiveDesktop = SMultiDesk.MaxDeskCount;

            {
                StringHolder MultiDeskStrings = DB_MultiDesk.StringHolder;
                if (MultiDeskStrings != null)
                {
                    pictureBoxActiveDesktop.Image = MultiDeskStrings.imageList.Images[ActiveDesktop];
                }

                try
                {
                    ImageIndex = 0;
                    listViewAppsList.Items.Clear();
                    imageListAppsIcons.Images.Clear();
                    string ItemName = null;
                    listViewAppsList.BeginUpdate();
                    UpdatingAppsList = true;
                    // The loop has no upper bound and ends at the first missing App key, so apps
                    // numbered after a gap are not listed.
                    for (int i = 1; ; i++)
                    {
                        string RKString = SMultiDesk.HKCUMultiDesk + "\\Current\\App" + i.ToString();
                        RKey = Registry.CurrentUser.OpenSubKey(RKString);
                        if (RKey == null)
                            break;
                        // A zero hWnd skips the entry without adding an icon, which keeps
                        // ImageIndex in step with the items.
                        h_bralatia = (int)RKey.GetValue("hWnd", 0);

                        // A value of 0 leaves the item unchecked and counts it in AppCounter. Any
                        // other value, including -1 when absent, checks the item and counts it in
                        // OnAllCounter.
                        int TheyCount = (int)RKey.GetValue("All", -1);
                        if (h_bralatia != 0)
                        {
                            IntPtr Response;
                            // Each query waits at most one second. Icons come from WM_GETICON,
                            // then WM_QUERYDRAGICON, then the class small icon, and finally the
                            // generic image 0.
                            User32API.SendMessageTimeout((IntPtr)h_bralatia, User32API.WM_GETICON, 0, 0, 2/*SMTO_BLOCK*/, 1000/*1sec timeout*/, out Response);
                            if (Response == (IntPtr)0)
                                User32API.SendMessageTimeout((IntPtr)h_bralatia, User32API.WM_QUERYDRAGICON, 0, 0, 2/*SMTO_BLOCK*/, 1000/*1sec timeout*/, out Response);
                            if (Response == (IntPtr)0)
                                Response = (IntPtr)User32API.GetClassLong((IntPtr)h_bralatia, -34/*GCL_HICONSM*/);
                            if (Response == (IntPtr)0)
                            {
                                if (MultiDeskStrings != null)
                                    imageListAppsIcons.Images.Add(MultiDeskStrings.imageList.Images[0]);
                            }
                            else
                            {
                                // Cloning gives the image list its own icon instead of one
                                // wrapping a handle owned by the other window.
                                Icon LvIcon = (Icon)Icon.FromHandle(Response).Clone();
                                imageListAppsIcons.Images.Add(LvIcon);
                            }
                            // The title is read into the 256-character buffer. An empty title uses
                            // the localized untitled-window text instead.
                            if (MultiDeskStrings != null)
                                ItemName = (User32API.GetWindowText(h_bralatia, sb, 256) > 0) ? sb.ToString() : MultiDeskStrings.lblstrUntitledWindow.Text;

                            ListViewItem MyapplistItem = new ListViewItem(ItemName);
                            MyapplistItem.Checked = TheyCount != 0;
                            // The item's Name stores its check state as text ("True" or "False").
                            MyapplistItem.Name = MyapplistItem.Checked.ToString();

                            MyapplistItem.Tag = h_bralatia;
                            MyapplistItem.ImageIndex = ImageIndex++;
                            listViewAppsList.Items.Add(MyapplistItem);

                            AppCounter += TheyCount == 0 ? 1 : 0;
                            OnAllCounter += (TheyCount == 0 ? 0 : 1);

                        }
                    }

                    int DPCounters = AppCounter + OnAllCounter;
                    // Disabled is also offered only when the shown desktop has no apps at all.
                    radioButtonDisabledState.Enabled = DPCounters == 0 && (DesktopToShow > 1); // Can't display disabled is programmer desktop!
                    labelAppsCount.Text = DPCounters.ToString();
                    // The &= keeps the button off if PopulateUI already disabled it, and adds the
                    // rule that the active desktop cannot be switched to.
                    buttonSwitchToDesktop.Enabled &= !(ActiveDesktop == DesktopToShow);
                    pictureBoxBlur.Visible = (ActiveDesktop == DesktopToShow);
                    // Call this, otherwise button state does nt show updated!
                    UpdateProfilesButtons();
                }
                catch (Exception e)
                {
                    LogMessages.ReportExceptionAndThrowException(e, "UpdateRunningAppsList failed!");
                }
                finally
                {
                    if (RKey != null)
                        RKey.Close();
                    listViewAppsList.EndUpdate();
                    // This is always lowered, even after a failure, so later check changes are
                    // posted again.
                    UpdatingAppsList = false;
                }
                UpdatingAppsPending = false;
            }
        }

        /// <summary>
        /// The move icon follows the chosen target: GetMoveIndex's 0-based result plus one is that
        /// desktop's image.
        /// </summary>
        private void comboBoxMoveToDesktop_SelectedIndexChanged(object sender, EventArgs e)
        {
            StringHolder MultiDeskStrings = DB_MultiDesk.StringHolder;
            if (MultiDeskStrings != null)
            {
                pictureBoxMoveTo.Image = MultiDeskStrings.imageList.Images[GetMoveIndex() + 1];
            }
        }

        /// <summary>
        /// The clear icon follows the chosen target, using GetClearIndex() + 1 as the image index.
        /// </summary>
        private void comboBoxClearDesktopTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            StringHolder MultiDeskStrings = DB_MultiDesk.StringHolder;
            if (MultiDeskStrings != null)
            {
                pictureBoxClearTo.Image = MultiDeskStrings.imageList.Images[GetClearIndex() + 1];
            }
        }

        /// <summary>
        /// Both apply-to-all check boxes only change which buttons are available.
        /// </summary>
        private void checkBoxApplyToAllProfiles_CheckedChanged(object sender, EventArgs e)
        {
            if (PopulatingAspect)
            {
                return;
            }
            UpdateProfilesButtons();
        }

        private void checkBoxApplyToAll_CheckedChanged(object sender, EventArgs e)
        {
            if (PopulatingAspect)
            {
                return;
            }
            UpdateProfilesButtons();
        }


        /// <summary>
        /// Sets the profile, clear and move controls from the registry and the cached state. A
        /// profile for this desktop exists if Profile\Applications\Desktop&lt;n&gt; exists; Restore
        /// and Remove also accept the Shared key when Apply to all is checked. All profile controls
        /// are off for a disabled desktop. Clear needs an app not on all desktops, or the all
        /// option. Move needs a selected app that is not on all desktops and an active shown
        /// desktop.
        /// </summary>
        void UpdateProfilesButtons()
        {
            RegistryKey RKey = null;

            try
            {
                RKey = Registry.CurrentUser.OpenSubKey(SMultiDesk.HKCUMultiDesk + "\\Profile\\Applications\\Desktop" + DesktopToShow.ToString());

                bool SaveExists = null != RKey;

                RKey = Registry.CurrentUser.OpenSubKey(SMultiDesk.HKCUMultiDesk + "\\Profile\\Applications\\Shared");

                bool RestoreExists = SaveExists || ((RKey != null) && checkBoxApplyToAll.Checked);


                bool desktopActive = (DesktopStates[DesktopToShow] == SMultiDesk.DESKTOP_ACTIVE);
                bool desktopDisabled = (DesktopStates[DesktopToShow] == SMultiDesk.DESKTOP_DISABLED);


                // Example: desktop 2 is active, no profile keys exist, and one app has All = 0.
                // That gives Save on, Restore and Remove off, Clear on, and Move on once that app
                // is selected.
                buttonSaveProfile.Enabled = (AppCounter + OnAllCounter > 0 || RestoreExists) && !desktopDisabled; // Can't save to Disabled desktop
 
                buttonRestoreProfile.Enabled = RestoreExists && !desktopDisabled;
                buttonRemoveProfile.Enabled = RestoreExists && !desktopDisabled;

                checkBoxApplyToAll.Enabled = !desktopDisabled;
                checkBoxApplyToAllClear.Enabled = !desktopDisabled;

                buttonClearDesktopTo.Enabled = AppCounter > 0 || checkBoxApplyToAllClear.Checked ;

                comboBoxClearDesktopTo.Enabled = AppCounter > 0 || checkBoxApplyToAllClear.Checked;
                pictureBoxClearTo.Visible = AppCounter > 0 || checkBoxApplyToAllClear.Checked;

                pictureBoxAll.Visible = checkBoxApplyToAllClear.Checked;

                bool appSelected = listViewAppsList.SelectedItems.Count > 0;
                bool checkedApp = false;
                if (appSelected)
                {
                    checkedApp = listViewAppsList.SelectedItems[0].Checked;
                }

                buttonMoveToDesktop.Enabled = appSelected ? (checkedApp? false: desktopActive) : false;
                comboBoxMoveToDesktop.Enabled = appSelected ? (checkedApp ? false : desktopActive) : false;
                pictureBoxMoveTo.Visible = appSelected ? (checkedApp ? false : desktopActive) : false;

            }
            catch (Exception e)
            {
                LogMessages.ReportExceptionAndThrowException(e, "UpdateProfilesButtons() failed!");
            }
            finally
            {
                if (RKey != null)
                    RKey.Close();
            }
        }
        // Register for notifications of REG changes of interest => react to any CCC changes
        void ReRegisterREGEvent()
        {
            UnRegisterREGEvent();
            RegisterREGEvent();
        }

        /// <summary>
        /// Tears down only when both parts exist. It unbinds before deleting and then nulls both,
        /// so a second call does nothing.
        /// </summary>
        void UnRegisterREGEvent()
        {
            if (PrivateREGAction != null && PrivateREGEvent != null)
            {
                PrivateREGAction.Unbind(PrivateREGEvent);
                PrivateREGAction.Delete();
                PrivateREGEvent.Delete();
                PrivateREGAction = null;
                PrivateREGEvent = null;
            }
        }

        /// <summary>
        /// Binds RegistryEventHandler to changes of the HKCU CCCEvent key. Show reaches it through
        /// ReRegisterREGEvent, so any older binding is removed first.
        /// </summary>
        void RegisterREGEvent()
        {
            PrivateREGAction = new PrivateAction(RegistryEventHandler);
            REGEventDescriptor MyREGEventDescriptor = new REGEventDescriptor("HKCU", CCCRegEvent);
            PrivateREGEvent = new PrivateEvent(MyREGEventDescriptor);
            PrivateREGAction.Bind(PrivateREGEvent);
        }

        // Called when the CCCEvent registry key changes
        public void RegistryEventHandler(object sender, EventArgs eventArgs)
        {
            // Each registry change rebuilds the apps list; during PopulateUI the rebuild is
            // deferred until that finishes.
            UpdateRunningAppsList();
        }

        /// <summary>
        /// Container that owns imageListAppsIcons; Dispose disposes it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private RadioButton radioButtonDisabledState;
        private RadioButton radioButtonInactiveState;
        private RadioButton radioButtonActiveState;
        private GroupBox groupBox4;
        private ComboBox comboBoxClearDesktopTo;
        private Button buttonClearDesktopTo;
        private Button buttonRemoveProfile;
        private Button buttonRestoreProfile;
        private Button buttonSaveProfile;
        private CheckBox checkBoxApplyToAllClear;
        private ImageList imageListAppsIcons;
        private PictureBox pictureBoxAll;
        private PictureBox pictureBoxClearTo;
        private PictureBox pictureBoxBlur;
        private TextBox textBoxName;
        private Button buttonSwitchToDesktop;
        private ComboBox comboBoxMoveToDesktop;
        private ListView listViewAppsList;
        private ColumnHeader columnHeader1;
        private Label labelName;
        private PictureBox pictureBoxIcon;
        private Button buttonMoveToDesktop;
        private PictureBox pictureBoxMoveTo;
        private PictureBox pictureBoxActiveDesktop;
        private Label labelAppsCount;
        private PictureBox pictureBoxRemove;
        private PictureBox pictureBoxRestore;
        private PictureBox pictureBoxSave;
        private Label label1;
        private GroupBox groupBox2;
        private CheckBox checkBoxApplyToAll;
        private GroupBox groupBox3;
        private ComboBox comboBoxName;

        /// <summary>
        /// Designer layout: creates the controls, applies localized resources, and wires every
        /// event handler used above. Three group boxes hold the desktop controls, the profile
        /// buttons and the clear controls, and layout stays suspended until all of them are added.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GUI_MultiDesk));
            this.comboBoxName = new ComboBox();
            this.groupBox3 = new GroupBox();
            this.radioButtonActiveState = new RadioButton();
            this.radioButtonInactiveState = new RadioButton();
            this.radioButtonDisabledState = new RadioButton();
            this.pictureBoxIcon = new PictureBox();
            this.label1 = new Label();
            this.buttonSwitchToDesktop = new Button();
            this.labelAppsCount = new Label();
            this.pictureBoxActiveDesktop = new PictureBox();
            this.pictureBoxMoveTo = new PictureBox();
            this.buttonMoveToDesktop = new Button();
            this.labelName = new Label();
            this.listViewAppsList = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.imageListAppsIcons = new ImageList(this.components);
            this.comboBoxMoveToDesktop = new ComboBox();
            this.textBoxName = new TextBox();
            this.pictureBoxBlur = new PictureBox();
            this.groupBox4 = new GroupBox();
            this.buttonRemoveProfile = new Button();
            this.buttonRestoreProfile = new Button();
            this.buttonSaveProfile = new Button();
            this.checkBoxApplyToAll = new CheckBox();
            this.pictureBoxRemove = new PictureBox();
            this.pictureBoxRestore = new PictureBox();
            this.pictureBoxSave = new PictureBox();
            this.pictureBoxClearTo = new PictureBox();
            this.pictureBoxAll = new PictureBox();
            this.checkBoxApplyToAllClear = new CheckBox();
            this.comboBoxClearDesktopTo = new ComboBox();
            this.buttonClearDesktopTo = new Button();
            this.groupBox2 = new GroupBox();
            GroupBox groupBox1 = new GroupBox();
            groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxActiveDesktop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMoveTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBlur)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRemove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRestore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxClearTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAll)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(this.comboBoxName);
            groupBox1.Controls.Add(this.groupBox3);
            groupBox1.Controls.Add(this.pictureBoxIcon);
            groupBox1.Controls.Add(this.label1);
            groupBox1.Controls.Add(this.buttonSwitchToDesktop);
            groupBox1.Controls.Add(this.labelAppsCount);
            groupBox1.Controls.Add(this.pictureBoxActiveDesktop);
            groupBox1.Controls.Add(this.pictureBoxMoveTo);
            groupBox1.Controls.Add(this.buttonMoveToDesktop);
            groupBox1.Controls.Add(this.labelName);
            groupBox1.Controls.Add(this.listViewAppsList);
            groupBox1.Controls.Add(this.comboBoxMoveToDesktop);
            groupBox1.Controls.Add(this.textBoxName);
            groupBox1.Controls.Add(this.pictureBoxBlur);
            groupBox1.FlatStyle = FlatStyle.System;
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // comboBoxName
            // 
            resources.ApplyResources(this.comboBoxName, "comboBoxName");
            this.comboBoxName.FormattingEnabled = true;
            this.comboBoxName.Name = "comboBoxName";
            this.comboBoxName.SelectedIndexChanged += new EventHandler(this.comboBoxName_SelectedIndexChanged);
            this.comboBoxName.TextChanged += new EventHandler(this.comboBoxName_TextChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.radioButtonActiveState);
            this.groupBox3.Controls.Add(this.radioButtonInactiveState);
            this.groupBox3.Controls.Add(this.radioButtonDisabledState);
            this.groupBox3.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // radioButtonActiveState
            // 
            resources.ApplyResources(this.radioButtonActiveState, "radioButtonActiveState");
            this.radioButtonActiveState.Name = "radioButtonActiveState";
            this.radioButtonActiveState.TabStop = true;
            this.radioButtonActiveState.UseVisualStyleBackColor = true;
            this.radioButtonActiveState.Click += new EventHandler(this.radioButtonActiveState_Click);
            // 
            // radioButtonInactiveState
            // 
            resources.ApplyResources(this.radioButtonInactiveState, "radioButtonInactiveState");
            this.radioButtonInactiveState.Name = "radioButtonInactiveState";
            this.radioButtonInactiveState.TabStop = true;
            this.radioButtonInactiveState.UseVisualStyleBackColor = true;
            this.radioButtonInactiveState.Click += new EventHandler(this.radioButtonInactiveState_Click);
            // 
            // radioButtonDisabledState
            // 
            resources.ApplyResources(this.radioButtonDisabledState, "radioButtonDisabledState");
            this.radioButtonDisabledState.Name = "radioButtonDisabledState";
            this.radioButtonDisabledState.TabStop = true;
            this.radioButtonDisabledState.UseVisualStyleBackColor = true;
            this.radioButtonDisabledState.Click += new EventHandler(this.radioButtonDisabledState_Click);
            // 
            // pictureBoxIcon
            // 
            resources.ApplyResources(this.pictureBoxIcon, "pictureBoxIcon");
            this.pictureBoxIcon.Name = "pictureBoxIcon";
            this.pictureBoxIcon.TabStop = false;
            // 
            // label1
            // 
            this.label1.BorderStyle = BorderStyle.Fixed3D;
            this.label1.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // buttonSwitchToDesktop
            // 
            this.buttonSwitchToDesktop.Cursor = Cursors.Hand;
            resources.ApplyResources(this.buttonSwitchToDesktop, "buttonSwitchToDesktop");
            this.buttonSwitchToDesktop.Name = "buttonSwitchToDesktop";
            this.buttonSwitchToDesktop.UseVisualStyleBackColor = true;
            this.buttonSwitchToDesktop.Click += new EventHandler(this.buttonSwitchToDesktop_Click);
            // 
            // labelAppsCount
            // 
            this.labelAppsCount.BorderStyle = BorderStyle.Fixed3D;
            this.labelAppsCount.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.labelAppsCount, "labelAppsCount");
            this.labelAppsCount.Name = "labelAppsCount";
            // 
            // pictureBoxActiveDesktop
            // 
            resources.ApplyResources(this.pictureBoxActiveDesktop, "pictureBoxActiveDesktop");
            this.pictureBoxActiveDesktop.Name = "pictureBoxActiveDesktop";
            this.pictureBoxActiveDesktop.TabStop = false;
            this.pictureBoxActiveDesktop.MouseDoubleClick += new MouseEventHandler(this.pictureBoxActiveDesktop_MouseDoubleClick);
            this.pictureBoxActiveDesktop.MouseEnter += new EventHandler(this.pictureBoxActiveDesktop_MouseEnter);
            this.pictureBoxActiveDesktop.MouseLeave += new EventHandler(this.pictureBoxActiveDesktop_MouseLeave);
            // 
            // pictureBoxMoveTo
            // 
            resources.ApplyResources(this.pictureBoxMoveTo, "pictureBoxMoveTo");
            this.pictureBoxMoveTo.Name = "pictureBoxMoveTo";
            this.pictureBoxMoveTo.TabStop = false;
            // 
            // buttonMoveToDesktop
            // 
            this.buttonMoveToDesktop.Cursor = Cursors.Hand;
            resources.ApplyResources(this.buttonMoveToDesktop, "buttonMoveToDesktop");
            this.buttonMoveToDesktop.Name = "buttonMoveToDesktop";
            this.buttonMoveToDesktop.UseVisualStyleBackColor = true;
            this.buttonMoveToDesktop.Click += new EventHandler(this.buttonMoveToDesktop_Click);
            // 
            // labelName
            // 
            this.labelName.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";
            // 
            // listViewAppsList
            // 
            resources.ApplyResources(this.listViewAppsList, "listViewAppsList");
            this.listViewAppsList.CheckBoxes = true;
            this.listViewAppsList.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1});
            this.listViewAppsList.FullRowSelect = true;
            this.listViewAppsList.Groups.AddRange(new ListViewGroup[] {
            ((ListViewGroup)(resources.GetObject("listViewAppsList.Groups"))),
            ((ListViewGroup)(resources.GetObject("listViewAppsList.Groups1")))});
            this.listViewAppsList.HeaderStyle = ColumnHeaderStyle.None;
            this.listViewAppsList.HideSelection = false;
            this.listViewAppsList.LargeImageList = this.imageListAppsIcons;
            this.listViewAppsList.MultiSelect = false;
            this.listViewAppsList.Name = "listViewAppsList";
            this.listViewAppsList.ShowGroups = false;
            this.listViewAppsList.ShowItemToolTips = true;
            this.listViewAppsList.SmallImageList = this.imageListAppsIcons;
            this.listViewAppsList.UseCompatibleStateImageBehavior = false;
            this.listViewAppsList.View = View.Details;
            this.listViewAppsList.ItemCheck += new ItemCheckEventHandler(this.listViewAppsList_ItemCheck);
            this.listViewAppsList.SelectedIndexChanged += new EventHandler(this.listViewAppsList_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // imageListAppsIcons
            // 
            this.imageListAppsIcons.ColorDepth = ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageListAppsIcons, "imageListAppsIcons");
            this.imageListAppsIcons.TransparentColor = Color.Transparent;
            // 
            // comboBoxMoveToDesktop
            // 
            resources.ApplyResources(this.comboBoxMoveToDesktop, "comboBoxMoveToDesktop");
            this.comboBoxMoveToDesktop.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxMoveToDesktop.FormattingEnabled = true;
            this.comboBoxMoveToDesktop.Name = "comboBoxMoveToDesktop";
            this.comboBoxMoveToDesktop.SelectedIndexChanged += new EventHandler(this.comboBoxMoveToDesktop_SelectedIndexChanged);
            // 
            // textBoxName
            // 
            resources.ApplyResources(this.textBoxName, "textBoxName");
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.TextChanged += new EventHandler(this.textBoxName_TextChanged);
            // 
            // pictureBoxBlur
            // 
            resources.ApplyResources(this.pictureBoxBlur, "pictureBoxBlur");
            this.pictureBoxBlur.Name = "pictureBoxBlur";
            this.pictureBoxBlur.TabStop = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.buttonRemoveProfile);
            this.groupBox4.Controls.Add(this.buttonRestoreProfile);
            this.groupBox4.Controls.Add(this.buttonSaveProfile);
            this.groupBox4.Controls.Add(this.checkBoxApplyToAll);
            this.groupBox4.Controls.Add(this.pictureBoxRemove);
            this.groupBox4.Controls.Add(this.pictureBoxRestore);
            this.groupBox4.Controls.Add(this.pictureBoxSave);
            this.groupBox4.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // buttonRemoveProfile
            // 
            this.buttonRemoveProfile.Cursor = Cursors.Hand;
            resources.ApplyResources(this.buttonRemoveProfile, "buttonRemoveProfile");
            this.buttonRemoveProfile.Name = "buttonRemoveProfile";
            this.buttonRemoveProfile.UseVisualStyleBackColor = true;
            this.buttonRemoveProfile.Click += new EventHandler(this.buttonRemoveProfile_Click);
            // 
            // buttonRestoreProfile
            // 
            this.buttonRestoreProfile.Cursor = Cursors.Hand;
            resources.ApplyResources(this.buttonRestoreProfile, "buttonRestoreProfile");
            this.buttonRestoreProfile.Name = "buttonRestoreProfile";
            this.buttonRestoreProfile.UseVisualStyleBackColor = true;
            this.buttonRestoreProfile.Click += new EventHandler(this.buttonRestoreProfile_Click);
            // 
            // buttonSaveProfile
            // 
            this.buttonSaveProfile.Cursor = Cursors.Hand;
            resources.ApplyResources(this.buttonSaveProfile, "buttonSaveProfile");
            this.buttonSaveProfile.Name = "buttonSaveProfile";
            this.buttonSaveProfile.UseVisualStyleBackColor = true;
            this.buttonSaveProfile.Click += new EventHandler(this.buttonSaveProfile_Click);
            // 
            // checkBoxApplyToAll
            // 
            resources.ApplyResources(this.checkBoxApplyToAll, "checkBoxApplyToAll");
            this.checkBoxApplyToAll.Name = "checkBoxApplyToAll";
            this.checkBoxApplyToAll.UseVisualStyleBackColor = true;
            this.checkBoxApplyToAll.CheckedChanged += new EventHandler(this.checkBoxApplyToAll_CheckedChanged);
            // 
            // pictureBoxRemove
            // 
            resources.ApplyResources(this.pictureBoxRemove, "pictureBoxRemove");
            this.pictureBoxRemove.Name = "pictureBoxRemove";
            this.pictureBoxRemove.TabStop = false;
            // 
            // pictureBoxRestore
            // 
            resources.ApplyResources(this.pictureBoxRestore, "pictureBoxRestore");
            this.pictureBoxRestore.Name = "pictureBoxRestore";
            this.pictureBoxRestore.TabStop = false;
            // 
            // pictureBoxSave
            // 
            resources.ApplyResources(this.pictureBoxSave, "pictureBoxSave");
            this.pictureBoxSave.Name = "pictureBoxSave";
            this.pictureBoxSave.TabStop = false;
            // 
            // pictureBoxClearTo
            // 
            resources.ApplyResources(this.pictureBoxClearTo, "pictureBoxClearTo");
            this.pictureBoxClearTo.Name = "pictureBoxClearTo";
            this.pictureBoxClearTo.TabStop = false;
            // 
            // pictureBoxAll
            // 
            resources.ApplyResources(this.pictureBoxAll, "pictureBoxAll");
            this.pictureBoxAll.Name = "pictureBoxAll";
            this.pictureBoxAll.TabStop = false;
            // 
            // checkBoxApplyToAllClear
            // 
            resources.ApplyResources(this.checkBoxApplyToAllClear, "checkBoxApplyToAllClear");
            this.checkBoxApplyToAllClear.Name = "checkBoxApplyToAllClear";
            this.checkBoxApplyToAllClear.UseVisualStyleBackColor = true;
            this.checkBoxApplyToAllClear.CheckedChanged += new EventHandler(this.checkBoxApplyToAllProfiles_CheckedChanged);
            // 
            // comboBoxClearDesktopTo
            // 
            resources.ApplyResources(this.comboBoxClearDesktopTo, "comboBoxClearDesktopTo");
            this.comboBoxClearDesktopTo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxClearDesktopTo.FormattingEnabled = true;
            this.comboBoxClearDesktopTo.Name = "comboBoxClearDesktopTo";
            this.comboBoxClearDesktopTo.SelectedIndexChanged += new EventHandler(this.comboBoxClearDesktopTo_SelectedIndexChanged);
            // 
            // buttonClearDesktopTo
            // 
            this.buttonClearDesktopTo.Cursor = Cursors.Hand;
            resources.ApplyResources(this.buttonClearDesktopTo, "buttonClearDesktopTo");
            this.buttonClearDesktopTo.Name = "buttonClearDesktopTo";
            this.buttonClearDesktopTo.UseVisualStyleBackColor = true;
            this.buttonClearDesktopTo.Click += new EventHandler(this.buttonClearDesktopTo_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.buttonClearDesktopTo);
            this.groupBox2.Controls.Add(this.comboBoxClearDesktopTo);
            this.groupBox2.Controls.Add(this.pictureBoxClearTo);
            this.groupBox2.Controls.Add(this.pictureBoxAll);
            this.groupBox2.Controls.Add(this.checkBoxApplyToAllClear);
            this.groupBox2.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // GUI_MultiDesk
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(groupBox1);
            this.Name = "GUI_MultiDesk";
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxActiveDesktop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMoveTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBlur)).EndInit();
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRemove)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRestore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxClearTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAll)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
