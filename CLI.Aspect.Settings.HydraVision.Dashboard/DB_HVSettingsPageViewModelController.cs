/*
 * Binds a settings page's five hotkey-modifier combo boxes to a settings aspect and writes the
 * user's choices back to it. When the aspect changes, DoAspectValueChanges passes it to
 * PopulateUI. PopulateUI builds a separate list for each combo from the shared modifier
 * dictionary, selects each feature's Requested index, and tags entries that another feature
 * already uses. When the user changes a selection, the handler maps the label back to its index,
 * may show a warning, stores the index in Requested and calls Put. The PopulatingAspect flag stops
 * those handlers while the page is being filled, and SetDefaults resets Requested to Default in
 * one Put.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.Localization.Foundation.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Client.Shared.Private;

using VELVIVEX.CLI.Component.CCCMessageBox;

using VELVIVEX.CLI.Aspect.Settings.HydraVision.Shared;

namespace VELVIVEX.CLI.Aspect.Settings.HydraVision.Dashboard
{
    using Hydravision = VELVIVEX.Localization.Foundation.Private.Hydravision;
    /// <summary>
    /// Registered for DBAspect_Changes notifications, so the base class delivers aspect updates
    /// through DoAspectValueChanges. SSettings stays null until the first SSettings arrives there,
    /// and the combo handlers and SetDefaults depend on it being set.
    /// </summary>
    internal sealed class DB_HVSettingsPageViewModelController : DBPageViewModelController
    {
        /// <summary>
        /// The view model the base constructor created, cast back to its concrete type so that
        /// commands, collections and selections can be set on it.
        /// </summary>
        internal readonly DB_HVSettingsViewModel DB_HVSettingsViewModel_;
        private IDBTreeLocation IDBTreeLocation_;
        private IDBAspect IDBAspect_;

        /// <summary>
        /// Latest settings snapshot, replaced on every PopulateUI. The handlers change its
        /// Requested values and push the whole object back with IAspect.Put.
        /// </summary>
        private SSettings SSettings = null;
        
        /// <summary>
        /// True only inside PopulateUI. Assigning Selected* values there can fire the
        /// selection-changed commands, and this flag makes them return at once instead of writing
        /// the value back.
        /// </summary>
        private bool PopulatingAspect;
        /// <summary>
        /// A plain Dictionary subclass with no added members.
        /// </summary>
        internal class LookupDictionary<key, value> : Dictionary<key, value> { };
        /// <summary>
        /// Static, so every instance shares it. The constructor rebuilds it, and DoDestroy on any
        /// instance empties it for all of them. Keys 0 to 8 are both the position in each combo
        /// list and the integer stored in a feature's Requested value.
        /// </summary>
        internal static LookupDictionary<int, string> DictionaryComboBoxItems = new LookupDictionary<int, string>();
        /// <summary>
        /// Location and key that ReadDismissable and WriteDismissable use to remember the "do not
        /// show again" choice for the control-key warning.
        /// </summary>
        private static readonly string[] WarningRegistryLocation = new string[] { "Dashboard" };
        private static readonly string WarningRegistryKey = "HideControlAutoWarning";
        /// <summary>
        /// Picks which of the five view-model collection and selection pairs InitComboItems and
        /// UpdateComboItems work on.
        /// </summary>
        internal enum HVSettingsComoboxID
        {
            AttachtoHydraGrid = 0,
            EntireDesktop = 1,
            WindowsCorners = 2,
            SingleDisplay = 3,
            MaxToMain = 4
        };    // ComboboxID indicator for DictionaryComboIndices
        /// <summary>
        /// Aspect interface of the page's aspect, used only for the CheckForSLS call in the
        /// constructor.
        /// </summary>
        private ISettings iSettings;
        internal DB_HVSettingsPageViewModelController(string name, IDBTreeLocation treelocation, IDBAspect iDBAspect) :
            base(new DB_HVSettingsViewModel("DB_HVSettingsViewModel"), name,
                    null,
                    DBPageViewModelController_Notification_Type.DBAspect_Changes)
        {
            this.IDBTreeLocation_ = treelocation;
            this.IDBAspect_ = iDBAspect;
            DB_HVSettingsViewModel_ = base.ViewModel as DB_HVSettingsViewModel;
            // Each combo's selection-changed command goes to its own handler, and the Default
            // button goes to SetDefaults through Default_Command_Execute.
            DB_HVSettingsViewModel_.Default_Command = new RelayCommand(Default_Command_Execute);
            DB_HVSettingsViewModel_.AttachtoHydraGridSelectionChanged_Command = new RelayCommand(comboBoxAttachToGrid_SelectedIndexChanged);
            DB_HVSettingsViewModel_.EntireDesktopSelectionChanged_Command = new RelayCommand(comboBoxMaxToDesktop_SelectedIndexChanged);
            DB_HVSettingsViewModel_.MaxToMainSelectionChanged_Command = new RelayCommand(comboBoxMaxToMain_SelectedIndexChanged);
            DB_HVSettingsViewModel_.SingleDisplaySelectionChanged_Command = new RelayCommand(comboBoxMaxToDisplay_SelectedIndexChanged);
            DB_HVSettingsViewModel_.WindowsCornersSelectionChanged_Command = new RelayCommand(comboBoxMaxToCorners_SelectedIndexChanged);

            // Cleared before filling because Add throws on a duplicate key, and another instance
            // may already have filled this static dictionary.
            DictionaryComboBoxItems.Clear();
            // Only keys 0 and 1 use localized text. Keys 2 to 8 are literal modifier names, so
            // GetKeyIndex can match them exactly.
            DictionaryComboBoxItems.Add(0, Hydravision.Settings.HV_Settings_Text_Disabled);
            DictionaryComboBoxItems.Add(1, Hydravision.Settings.HV_Settings_Text_NoModifier);
            DictionaryComboBoxItems.Add(2, "Alt");
            DictionaryComboBoxItems.Add(3, "Ctrl");
            DictionaryComboBoxItems.Add(4, "Shift");
            DictionaryComboBoxItems.Add(5, "Ctrl+Alt");
            DictionaryComboBoxItems.Add(6, "Ctrl+Shift");
            DictionaryComboBoxItems.Add(7, "Alt+Shift");
            DictionaryComboBoxItems.Add(8, "Ctrl+Alt+Shift");

            this.PopulatingAspect = false;

            // The aspect must implement ISettings. Otherwise the cast gives null and the next call
            // throws, which aborts construction.
            iSettings = this.IDBAspect_.SAspect.IAspect as ISettings;
            iSettings.CheckForSLS();
        }

        protected sealed override void DoDestroy()
        {
            // Empties the shared label dictionary before the view model and the base are torn
            // down.
            DictionaryComboBoxItems.Clear();
            if (DB_HVSettingsViewModel_ != null) { DB_HVSettingsViewModel_.Destroy(); }
            
            base.DoDestroy();
        }
        //-----------------------------------------------------------
        public void SetDefaults()
        {
            // Copies Default into Requested for ten features. That includes the dialog-position,
            // DM and PreserveAPS features, which this page shows no combo for. Requires SSettings
            // to be set.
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
            // One Put sends all ten reset values together.
            SSettings.IAspect.Put(SSettings);
        }

        /// <summary>
        /// Returns true when each of the five key features that is visible and accessible to
        /// someone has its control at default. Hidden or Nobody-accessible features never count
        /// against it. As a side effect it enables the Default button exactly when the result is
        /// false. With no SSettings yet, it returns true and disables the button.
        /// </summary>
        protected sealed override bool AtDefault()
        {
            Boolean result = true;

            if (SSettings != null)
            {
                // Each later test starts with result, so checking stops at the first feature found
                // off its default.
                if (SSettings.KeyAttachToGridFeature.VisibleToPRIRETIA && (SSettings.KeyAttachToGridFeature.Usability.Accessible != Privilege.Nobody) && !SSettings.KeyAttachToGridFeature.Control.AtDefault()) { result = false; };
                if (result && SSettings.KeyMaxToCornersFeature.VisibleToPRIRETIA && (SSettings.KeyMaxToCornersFeature.Usability.Accessible != Privilege.Nobody) && !SSettings.KeyMaxToCornersFeature.Control.AtDefault()) { result = false; };
                if (result && SSettings.KeyMaxToDesktopFeature.VisibleToPRIRETIA && (SSettings.KeyMaxToDesktopFeature.Usability.Accessible != Privilege.Nobody) && !SSettings.KeyMaxToDesktopFeature.Control.AtDefault()) { result = false; };
                if (result && SSettings.KeyMaxToDisplayFeature.VisibleToPRIRETIA && (SSettings.KeyMaxToDisplayFeature.Usability.Accessible != Privilege.Nobody) && !SSettings.KeyMaxToDisplayFeature.Control.AtDefault()) { result = false; };
                if (result && SSettings.KeyMaxToMainFeature.VisibleToPRIRETIA && (SSettings.KeyMaxToMainFeature.Usability.Accessible != Privilege.Nobody) && !SSettings.KeyMaxToMainFeature.Control.AtDefault()) { result = false; };
            }
            if (DB_HVSettingsViewModel_ != null)
            {
                DB_HVSettingsViewModel_.Default_Button_IsEnabled = !result;
            }
            return result;
        }

        /// <summary>
        /// The default control is always offered on this page. AtDefault decides whether it is
        /// enabled.
        /// </summary>
        protected sealed override Boolean ShowDefault()
        {
            return true;
        }

        public void Default_Command_Execute(object param)
        {
            SetDefaults();
        }
        //------------------------------------------------
        private void Reset()
        {
            SSettings = null;
            IDBAspect_ = null;
        }
        // Each Notification type calls a different one of the following methods
        //****** Notification  DBAspect_Changes   ******
        protected sealed override void DoAspectValueChanges(SCCAA newSCCAA)
        {
            // Aspects that are not SAspect are ignored. Any exception from PopulateUI, including
            // its own null-argument throw, is logged here and not passed on.
            SAspect newSAspect = newSCCAA as SAspect;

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
        /// Builds a fresh collection in key order 0 to Count-1. Indexing by i works because the
        /// keys run 0 to 8 with no gaps. Each combo gets its own collection, so UpdateComboItems
        /// can tag an entry in one combo without changing the others. An out-of-range selIndex
        /// falls back to 0; for example, a Requested value of 12 selects the key-0 label.
        /// </summary>
        private void InitComboItems(DB_HVSettingsPageViewModelController.HVSettingsComoboxID comboBoxID, int selIndex)
        {
            ObservableCollection<string> DictionaryCustom = new ObservableCollection<string>();
            for (int i = 0; i < DictionaryComboBoxItems.Count; i++)
            {
                DictionaryCustom.Add(DictionaryComboBoxItems[i]);
            }
            // Guards the DictionaryCustom[selIndex] reads below against a Requested value outside
            // 0 to 8.
            if (selIndex < 0 || selIndex >= DictionaryCustom.Count)
                selIndex = 0;

            switch (comboBoxID)
            {
                case HVSettingsComoboxID.AttachtoHydraGrid:
                    DB_HVSettingsViewModel_.AttachtoHydraGridCollection = DictionaryCustom;
                    DB_HVSettingsViewModel_.SelectedAttachtoHydraGrid = DictionaryCustom[selIndex];
                    break;

                case HVSettingsComoboxID.SingleDisplay:
                    DB_HVSettingsViewModel_.SingleDisplayCollection = DictionaryCustom;
                    DB_HVSettingsViewModel_.SelectedSingleDisplay = DictionaryCustom[selIndex];
                    break;

                case HVSettingsComoboxID.WindowsCorners:
                    DB_HVSettingsViewModel_.WindowsCornersCollection = DictionaryCustom;
                    DB_HVSettingsViewModel_.SelectedWindowsCorners = DictionaryCustom[selIndex];
                    break;

                case HVSettingsComoboxID.MaxToMain:
                    DB_HVSettingsViewModel_.MaxToMainCollection = DictionaryCustom;
                    DB_HVSettingsViewModel_.SelectedMaxToMain = DictionaryCustom[selIndex];
                    break;
                    
                case HVSettingsComoboxID.EntireDesktop:
                    DB_HVSettingsViewModel_.EntireDesktopCollection = DictionaryCustom;
                    DB_HVSettingsViewModel_.SelectedEntireDesktop = DictionaryCustom[selIndex];
                    break;
                
            }
        }

        /// <summary>
        /// Replaces the entry at index in the chosen combo with the dictionary label plus the
        /// localized "used" text. This marks a modifier that some other feature already holds. The
        /// text is rebuilt from the plain label, so tagging the same entry twice does not add the
        /// suffix twice. A tagged entry no longer matches any dictionary label, so choosing it
        /// makes GetKeyIndex return -1 and the handler ignores the choice.
        /// </summary>
        private void UpdateComboItems(DB_HVSettingsPageViewModelController.HVSettingsComoboxID comboBoxID, int index)
        {
            // Rejects indices outside the dictionary before it is indexed on the next line.
            // PopulateUI passes only values above 0.
            if (index < 0 || index >= DictionaryComboBoxItems.Count)
                return;

            string strUsed = Hydravision.Settings.HV_Settings_Text_Used;
            string item = DictionaryComboBoxItems[index] + strUsed;
            // Stays null if InitComboItems has not yet created the chosen collection. In that case
            // nothing is changed.
            ObservableCollection<string> customComboBoxItems = null;

            switch (comboBoxID)
            {
                case HVSettingsComoboxID.AttachtoHydraGrid:
                    customComboBoxItems = DB_HVSettingsViewModel_.AttachtoHydraGridCollection;
                    break;
                case HVSettingsComoboxID.SingleDisplay:
                    customComboBoxItems = DB_HVSettingsViewModel_.SingleDisplayCollection;
                    break;
                case HVSettingsComoboxID.WindowsCorners:
                    customComboBoxItems = DB_HVSettingsViewModel_.WindowsCornersCollection;
                    break;
                case HVSettingsComoboxID.MaxToMain:
                    customComboBoxItems = DB_HVSettingsViewModel_.MaxToMainCollection;
                    break;
                case HVSettingsComoboxID.EntireDesktop:
                    customComboBoxItems = DB_HVSettingsViewModel_.EntireDesktopCollection;
                    break;
            }

            if (customComboBoxItems != null)
            {
                // Checks against the combo's own list, which can differ from the dictionary count.
                // A miss is only logged.
                if (index >= 0 && index < customComboBoxItems.Count)
                {
                    // Replacing one element of an ObservableCollection raises a Replace change for
                    // that position only.
                    customComboBoxItems[index] = item;
                    switch (comboBoxID)
                    {
                        case HVSettingsComoboxID.AttachtoHydraGrid:
                            DB_HVSettingsViewModel_.AttachtoHydraGridCollection = customComboBoxItems;
                            break;
                        case HVSettingsComoboxID.SingleDisplay:
                            DB_HVSettingsViewModel_.SingleDisplayCollection = customComboBoxItems;
                            break;
                        case HVSettingsComoboxID.WindowsCorners:
                            DB_HVSettingsViewModel_.WindowsCornersCollection = customComboBoxItems;
                            break;
                        case HVSettingsComoboxID.MaxToMain:
                            DB_HVSettingsViewModel_.MaxToMainCollection = customComboBoxItems;
                            break;
                        case HVSettingsComoboxID.EntireDesktop:
                            DB_HVSettingsViewModel_.EntireDesktopCollection = customComboBoxItems;
                            break;
                    }
                }
                else
                    LogMessages.LogError("Can not found item in ComboBox");
            }

        }

        /// <summary>
        /// Must run InitComboItems for all five combos before any UpdateComboItems. Init creates
        /// new collections, so tags left from an earlier populate are dropped, and only then are
        /// the current ones added. Each tagging block skips the feature's own combo, so its
        /// selected item keeps its plain label. Example: if attach-to-grid Requested is 3, the
        /// other four combos show the Ctrl entry at position 3 with the "used" suffix.
        /// </summary>
        private void PopulateUI(SAspect newSAspect)
        {
            if (newSAspect == null)
            {
                // Throws on a null aspect. The caller catches it, and the flag is left unchanged.
                LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }

            // If the aspect is some other SAspect type, an error is logged and SSettings keeps its
            // previous value.
            SSettings newSSettings = newSAspect as SSettings;

            if (newSSettings == null)
            {
                LogMessages.LogError("Invalid SSettings Aspect");
            }
            else
            {
                this.PopulatingAspect = true;

                this.SSettings = newSSettings;
                try
                {
                    int attachToGridKeyIndex = SSettings.KeyAttachToGridFeature.Control.Requested;
                    int maxToDisplayKeyIndex = SSettings.KeyMaxToDisplayFeature.Control.Requested;
                    int maxToCornersKeyIndex = SSettings.KeyMaxToCornersFeature.Control.Requested;
                    int maxToMainKeyIndex = SSettings.KeyMaxToMainFeature.Control.Requested;
                    int maxToDeskktopKeyIndex = SSettings.KeyMaxToDesktopFeature.Control.Requested;

                    InitComboItems(HVSettingsComoboxID.AttachtoHydraGrid, attachToGridKeyIndex);
                    InitComboItems(HVSettingsComoboxID.SingleDisplay, maxToDisplayKeyIndex);
                    InitComboItems(HVSettingsComoboxID.WindowsCorners, maxToCornersKeyIndex);
                    InitComboItems(HVSettingsComoboxID.MaxToMain, maxToMainKeyIndex);
                    InitComboItems(HVSettingsComoboxID.EntireDesktop, maxToDeskktopKeyIndex);

                    // A value of 0 (disabled) is never tagged, so several features can share it.
                    // Value 1 (no modifier) is above 0 and is tagged.
                    if (0 < attachToGridKeyIndex)
                    {
                        UpdateComboItems(HVSettingsComoboxID.SingleDisplay, attachToGridKeyIndex);
                        UpdateComboItems(HVSettingsComoboxID.WindowsCorners, attachToGridKeyIndex);
                        UpdateComboItems(HVSettingsComoboxID.MaxToMain, attachToGridKeyIndex);
                        UpdateComboItems(HVSettingsComoboxID.EntireDesktop, attachToGridKeyIndex);
                    }
                    if (0 < maxToDisplayKeyIndex)
                    {
                        UpdateComboItems(HVSettingsComoboxID.AttachtoHydraGrid, maxToDisplayKeyIndex);
                        UpdateComboItems(HVSettingsComoboxID.WindowsCorners, maxToDisplayKeyIndex);
                        UpdateComboItems(HVSettingsComoboxID.MaxToMain, maxToDisplayKeyIndex);
                        UpdateComboItems(HVSettingsComoboxID.EntireDesktop, maxToDisplayKeyIndex);
                    }
                    if(0 < maxToCornersKeyIndex)
                    {
                        UpdateComboItems(HVSettingsComoboxID.AttachtoHydraGrid, maxToCornersKeyIndex);
                        UpdateComboItems(HVSettingsComoboxID.SingleDisplay, maxToCornersKeyIndex);
                        UpdateComboItems(HVSettingsComoboxID.MaxToMain, maxToCornersKeyIndex);
                        UpdateComboItems(HVSettingsComoboxID.EntireDesktop, maxToCornersKeyIndex);
                    }
                    if(0 < maxToMainKeyIndex)
                    {
                        UpdateComboItems(HVSettingsComoboxID.AttachtoHydraGrid, maxToMainKeyIndex);
                        UpdateComboItems(HVSettingsComoboxID.SingleDisplay, maxToMainKeyIndex);
                        UpdateComboItems(HVSettingsComoboxID.WindowsCorners, maxToMainKeyIndex);
                        UpdateComboItems(HVSettingsComoboxID.EntireDesktop, maxToMainKeyIndex);
                    }
                    if(0 < maxToDeskktopKeyIndex)
                    {
                        UpdateComboItems(HVSettingsComoboxID.AttachtoHydraGrid, maxToDeskktopKeyIndex);
                        UpdateComboItems(HVSettingsComoboxID.SingleDisplay, maxToDeskktopKeyIndex);
                        UpdateComboItems(HVSettingsComoboxID.WindowsCorners, maxToDeskktopKeyIndex);
                        UpdateComboItems(HVSettingsComoboxID.MaxToMain, maxToDeskktopKeyIndex);
                    }
                    // The MaxToMain row is collapsed when its feature's Usability reports it as
                    // not available.
                    DB_HVSettingsViewModel_.HVSettingsMaxToMainVisible = (this.SSettings.KeyMaxToMainFeature.Usability.Available) ? Visibility.Visible : Visibility.Collapsed;
    
                }
                catch (Exception e)
                {
                    LogMessages.Exception(e);
                }
            }

            // Reset outside the try, so an exception while filling the page cannot leave the
            // handlers blocked. AtDefault then refreshes the Default button for the new snapshot.
            this.PopulatingAspect = false;
            AtDefault();
        }
        /// <summary>
        /// Ignores changes made during PopulateUI. It turns the selected label into a key index and
        /// writes only when the index is in 0 to 8 and differs from the stored value. The warning,
        /// which may be a modal dialog, appears before the value is stored. Put then sends the
        /// changed attach-to-grid value. SSettings must already be set.
        /// </summary>
        private void comboBoxAttachToGrid_SelectedIndexChanged(object param)
        {
            if (this.PopulatingAspect == true) { return; }
            if (DB_HVSettingsViewModel_ != null && DB_HVSettingsViewModel_.SelectedAttachtoHydraGrid != null)
            {
                int keyIndex = GetKeyIndex(DB_HVSettingsViewModel_.SelectedAttachtoHydraGrid);
                if (keyIndex >= 0 && keyIndex<=8)
                {
                    if (SSettings.KeyAttachToGridFeature.Control.Requested != keyIndex)
                    {
                        //Check for warning
                        ShowCtrlKeyWarning((int)keyIndex);
                        //Set value;
                        SSettings.KeyAttachToGridFeature.Control.Requested = keyIndex;
                        SSettings.IAspect.Put(SSettings);
                    }
                }
            }
        }
        /// <summary>
        /// Same flow as the attach-to-grid handler, applied to the single-display combo and
        /// KeyMaxToDisplayFeature.
        /// </summary>
        private void comboBoxMaxToDisplay_SelectedIndexChanged(object param)
        {
            if (this.PopulatingAspect == true) { return; }
            if (DB_HVSettingsViewModel_ != null && DB_HVSettingsViewModel_.SelectedSingleDisplay != null)
            {
                int keyIndex = GetKeyIndex(DB_HVSettingsViewModel_.SelectedSingleDisplay);
                if (keyIndex >= 0 && keyIndex<=8)
                {
                    if (SSettings.KeyMaxToDisplayFeature.Control.Requested != keyIndex)
                    {
                        //Check for warning
                        ShowCtrlKeyWarning((int)keyIndex);
                        //Set value;
                        SSettings.KeyMaxToDisplayFeature.Control.Requested = keyIndex;
                        SSettings.IAspect.Put(SSettings);
                    }
                }
            }
        }
        /// <summary>
        /// Same flow, applied to the windows-corners combo and KeyMaxToCornersFeature.
        /// </summary>
        private void comboBoxMaxToCorners_SelectedIndexChanged(object param)
        {
            if (this.PopulatingAspect == true) { return; }
            if (DB_HVSettingsViewModel_ != null && DB_HVSettingsViewModel_.SelectedWindowsCorners != null)
            {
                int keyIndex = GetKeyIndex(DB_HVSettingsViewModel_.SelectedWindowsCorners);
                if (keyIndex >= 0 && keyIndex<=8)
                {
                    if (SSettings.KeyMaxToCornersFeature.Control.Requested != keyIndex)
                    {
                        //Check for warning
                        ShowCtrlKeyWarning((int)keyIndex);
                        //Set value;
                        SSettings.KeyMaxToCornersFeature.Control.Requested = keyIndex;
                        SSettings.IAspect.Put(SSettings);
                    }
                }
            }
        }

        /// <summary>
        /// Same flow, applied to the max-to-main combo and KeyMaxToMainFeature.
        /// </summary>
        private void comboBoxMaxToMain_SelectedIndexChanged(object param)
        {
            if (this.PopulatingAspect == true) { return; }
            if (DB_HVSettingsViewModel_ != null && DB_HVSettingsViewModel_.SelectedMaxToMain != null)
            {
                int keyIndex = GetKeyIndex(DB_HVSettingsViewModel_.SelectedMaxToMain);
                if (keyIndex >= 0 && keyIndex<=8)
                {
                    if (SSettings.KeyMaxToMainFeature.Control.Requested != keyIndex)
                    {
                        //Check for warning
                        ShowCtrlKeyWarning((int)keyIndex);
                        //Set value;
                        SSettings.KeyMaxToMainFeature.Control.Requested = keyIndex;
                        SSettings.IAspect.Put(SSettings);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same flow, applied to the entire-desktop combo and KeyMaxToDesktopFeature.
        /// </summary>
        private void comboBoxMaxToDesktop_SelectedIndexChanged(object param)
        {
            if (this.PopulatingAspect == true) { return; }
            if (DB_HVSettingsViewModel_ != null && DB_HVSettingsViewModel_.SelectedEntireDesktop != null)
            {
                int keyIndex = GetKeyIndex(DB_HVSettingsViewModel_.SelectedEntireDesktop);
                if (keyIndex >= 0 && keyIndex<=8)
                {
                    if (SSettings.KeyMaxToDesktopFeature.Control.Requested != keyIndex)
                    {
                        //Check for warning
                        ShowCtrlKeyWarning((int)keyIndex);
                        //Set value;
                        SSettings.KeyMaxToDesktopFeature.Control.Requested = keyIndex;
                        SSettings.IAspect.Put(SSettings);
                    }
                }
            }
        }

        /// <summary>
        /// A linear exact-text search that returns the first key whose label equals Str. It returns
        /// -1 for any string not in the dictionary, such as an entry tagged as used, or when the
        /// dictionary has been emptied.
        /// </summary>
        private int GetKeyIndex(string Str)
        {
            if (DictionaryComboBoxItems == null) return -1;
            for (int i = 0; i < DictionaryComboBoxItems.Count; i++)
            {
                if (Str == DictionaryComboBoxItems[i])
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Applies only to indices 3, 5, 6 and 8, which are the four labels that include Ctrl. The
        /// dialog is skipped once the user has stored the dismiss choice under the registry
        /// location and key.
        /// </summary>
        private void ShowCtrlKeyWarning(int KeyIndex)
        {
            if (KeyIndex == 3 || KeyIndex == 5 || KeyIndex == 8 || KeyIndex == 6)
            {
                if(!LOG.Foundation.Private.Settings.ReadDismissable(DB_HVSettingsPageViewModelController.WarningRegistryLocation, DB_HVSettingsPageViewModelController.WarningRegistryKey))
                {
                    string strError = Hydravision.Settings.HV_Settings_AutoWarningDialog_Text;
                    string strTitle = Hydravision.Settings.HV_Settings_AutoWarningDialog_label2 +"\n\n"+Hydravision.Settings.HV_Settings_AutoWarningDialog_label1;
                    CCCMessageBox msg = new CCCMessageBox(strTitle, strError, CCCMessageBox.IMAGEID.INFO, new[] { CCCMessageBox.IDOK });
                    // The "do not show again" box starts unchecked, and its label is localized.
                    msg.isDismissable = false;
                    msg.DismissableText = Hydravision.Settings.HV_Settings_AutoWarningDialog_checkBoxDoNotShow;
                    msg.MaxHeight = 400;
                    // Modal, owned by the dashboard window, so the handler waits here before it
                    // stores the new value.
                    long result = msg.ShowDialog(DBUI.WPFWindow);
                    
                    // Only an OK result records the checkbox state. Any other result leaves the
                    // stored choice as it was, so the warning can appear again.
                    if (CCCMessageBox.IDOK == result)
                    {
                        LOG.Foundation.Private.Settings.WriteDismissable(DB_HVSettingsPageViewModelController.WarningRegistryLocation, DB_HVSettingsPageViewModelController.WarningRegistryKey, msg.isDismissable);
                    }
                    return;
                }
            }
        }
    }
}
