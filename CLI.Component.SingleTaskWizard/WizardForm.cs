/*
 * Hosts a single-task wizard window. It builds a tree of caste, adapter and aspect items from the
 * wizard component's caste list, places aspect clients into its plug-in panels, and walks the user
 * through chains of IStep objects with the Back, Next, Finish and Start Over buttons. Load
 * registers the component event handlers, builds the tree, picks the starting page and only then
 * sets FormLoaded, which gates the adapter update events handled by the nested AdapterItem class.
 * CurStep, PrevStep, SelStep and CurTask_ hold the navigation state that the button handlers,
 * ReStart and ValidateCurTask share. Closing detaches the handlers, cancels unapplied component
 * changes, destroys aspect, adapter and caste clients, and clears the static AdapterItem.WZForm
 * link.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Client.Controls;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.Localization.Foundation.Private;
using IComponent = VELVIVEX.CLI.Foundation.IComponent;

namespace VELVIVEX.CLI.Component.SingleTaskWizard
{
    /// <summary>
    /// Summary description for WizardForm.
    /// </summary>
    internal sealed partial class WizardForm : Form, IWZForm, IWinform
    {
        /// <summary>
        /// Persistent ID that marks the graphics caste; BuildTreeRoots keeps that caste's item in
        /// WZGraphicsGasteItem, which physical adapter counting and adapter selection rely on.
        /// </summary>
        private static readonly string GRAPHICS          = "Graphics";
        /// <summary>
        /// Target name passed to CallMOM when the form closes after the switch button was pressed.
        /// </summary>
        private static readonly string DASHBOARD         = "Dashboard";
        /// <summary>
        /// Settings prefix for this wizard; the constructor stores it in Wizard_Prefixes for the
        /// HideSplashScreen lookup.
        /// </summary>
        private static readonly string WIZARD            = "SingleTaskWizard";

        /// <summary>
        /// Unlocalized device-name tokens that ReplaceUnlocalizedDefaultName swaps for localized
        /// text; DEFAULT_DEVICE_NAME is a prefix of every other token, so it has to be matched
        /// last.
        /// </summary>
        private static readonly string DEFAULT_DEVICE_NAME = @"default";
        private static readonly string DEFAULT_CRT_NAME    = @"defaultcrt";
        private static readonly string DEFAULT_TV_NAME     = @"defaulttv";
        private static readonly string DEFAULT_CV_NAME     = @"defaultcv";
        private static readonly string DEFAULT_DFP_NAME    = @"defaultdfp";
        private static readonly string DEFAULT_LCD_NAME    = @"defaultlcd";

        /// <summary>
        /// Icon file and package passed to Brandings.GetIcon for the window icon.
        /// </summary>
        private static readonly string BRANDING_ICON_FILE_NAME = @"branding.ico";
        private static readonly string BRANDING_ICON_PACKAGE   = "Core-Static";
        /// <summary>
        /// Package read by ShowWZPage; its Location decides the welcome-page and advanced-button
        /// flags.
        /// </summary>
        private static readonly string CORE_STATIC = "Core-Static";

        /// <summary>
        /// First argument of the CallMOM command line built in WizardForm_Closing.
        /// </summary>
        private static readonly string Start_Name = "Start";

        /// <summary>
        /// Win32 values: GWL_STYLE selects the style slot for Get/SetWindowLongPtr, WS_POPUP is the
        /// popup window style, and the THREADINPUT constants are the attach and detach flags for
        /// AttachThreadInput.
        /// </summary>
        private const int  GWL_STYLE          = -16;
        private const long WS_POPUP           = -2147483648L;
        private const int  THREADINPUT_ATTACH = 1;
        private const int  THREADINPUT_DETACH = 0;

        /// <summary>
        /// Guards IWZ_Register and IWZ_Unregister so the handlers are added and removed at most
        /// once each.
        /// </summary>
        private bool                        IWZ_Registered_;
        /// <summary>
        /// Set by ShowWZPage; when it is true, Back clears PrevStep on reaching the selection page.
        /// </summary>
        private bool                        HideWelcomePage_;
        private BallonToolTip               ToolTip_;
        private WelcomePage                 WelcomePage_;
        private TaskSelectionPage           TaskSelPage_;
        private readonly IWZ                IWZ_;
        private readonly IComponent         IComponent_;
        /// <summary>
        /// Delegates built once in the constructor, so IWZ_Register and IWZ_Unregister attach and
        /// detach the same instances.
        /// </summary>
        private readonly NotifyComponentVoid ExitHandler_;
        private readonly NotifyComponent    MyNotifyComponentUpdated_;
        private readonly NotifyComponent    MyNotifyComponentChanges_;
        private readonly NotifyLanguage     MyNotifyLanguageChanged_;
        /// <summary>
        /// One slot per entry in IWZ_.CasteList; a slot stays null when its caste is missing, is
        /// not an IWZCaste, or failed before its item was made.
        /// </summary>
        private CasteItem[]                 Tree_;
        /// <summary>
        /// CasteName_, AdapterName_ and AspectName are the lookup keys FindAspect tries first;
        /// AdapterName_ holds an SAdapter index rendered as a string.
        /// </summary>
        private string                      CasteName_;
        private string                      AdapterName_;
        private int                         AdapterIndex_;
        /// <summary>
        /// Sized in WizardForm_Load to the adapter count of the current caste item.
        /// </summary>
        private int[]                       ActualIdxInComboBox_;
        /// <summary>
        /// Adapter label prefix, taken from lblCurAdapterName's resource text in the constructor
        /// before anything overwrites it; HideAdapterText and SetCurAdapter append the adapter's
        /// persistent ID to it.
        /// </summary>
        private string                      PreStr_;
        /// <summary>
        /// Forced view requested through SetInitialView; "-1" and an empty string mean that nothing
        /// is forced.
        /// </summary>
        private string                      ForceShowAdapter;
        private string                      ForceShowAspect;
        /// <summary>
        /// When it is true, closing the form launches the dashboard through CallMOM.
        /// </summary>
        private bool                        SwitchPressed;

        internal bool                       HideAdvancedButton;
        internal bool                       PerformingTask;
        /// <summary>
        /// Set by ValidateCurTask when an adapter change arrives during a task and that change does
        /// not require a restart.
        /// </summary>
        internal bool                       RefreshLater;
        internal int                        PhyAdapterNum;
        internal string                     AspectName;
        internal string                     LeafName;
        /// <summary>
        /// Static, so every WizardForm instance shares it and overwrites it in its constructor.
        /// </summary>
        internal static string[]            Wizard_Prefixes;
        internal StringHolder               StringHolder;
        internal IWZAspect                  AspectItem;
        internal SingleTaskWizard           WZ_;
        internal AdapterItem                WZAdapterItem;
        internal CasteItem                  WZCasteItem;
        internal CasteItem                  WZGraphicsGasteItem;
        internal IStep                      SelStep;
        internal IStep                      WelStep;
        /// <summary>
        /// Read and written through CurTask, whose setter ignores new values while PerformingTask
        /// is true.
        /// </summary>
        private ITask                       CurTask_;
        internal IStep                      CurStep;
        internal IStep                      PrevStep;
        internal IWZAspect                  InfoCenterApsect;
        internal bool                       FormLoaded;

        private System.ComponentModel.Container components;
        private System.Windows.Forms.Label lblSeperator;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.Label lblDetails;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        internal System.Windows.Forms.PictureBox pbBanner;
        internal System.Windows.Forms.Label lblCurAdapterName;
        internal System.Windows.Forms.Button btnBack;
        internal System.Windows.Forms.Button btnNext;
        internal System.Windows.Forms.Button btnFinish;
        internal System.Windows.Forms.Button btnAdvanced;
        internal System.Windows.Forms.Button btnExit;
        internal System.Windows.Forms.Button btnStartOver;
        public System.Windows.Forms.Panel panelPlugIn;

        #region IWZ register functions

        /// <summary>
        /// Subscribes to the exit, update, change and language events of the wizard component;
        /// called from WizardForm_Load and undone in WizardForm_Closing.
        /// </summary>
        private void IWZ_Register()
        {
            if (IWZ_Registered_)
                return;

            IWZ_.ComponentExiting    += ExitHandler_;
            IWZ_.ComponentUpdated    += MyNotifyComponentUpdated_;
            IWZ_.ComponentChanges    += MyNotifyComponentChanges_;
            IWZ_.LanguageChanged     += MyNotifyLanguageChanged_;

            IWZ_Registered_ = true;
        }

        private void IWZ_Unregister()
        {
            if (!IWZ_Registered_)
                return;

            IWZ_.ComponentExiting    -= ExitHandler_;
            IWZ_.ComponentUpdated    -= MyNotifyComponentUpdated_;
            IWZ_.ComponentChanges    -= MyNotifyComponentChanges_;
            IWZ_.LanguageChanged     -= MyNotifyLanguageChanged_;

            IWZ_Registered_ = false;
        }

        #region ComponentHandlers

        /// <summary>
        /// Runs on the component's exit event: it closes the form, which runs WizardForm_Closing,
        /// then asks the application to exit its message loops.
        /// </summary>
        private void ShutDown()
        {
            Close();
            Application.Exit();
        }

        #endregion


        #region WizardComponentHandlers
        /// <summary>
        /// Update and change notifications are subscribed, but their handlers do nothing here.
        /// </summary>
        private void IWZ_ComponentUpdated(SComponent newSComponent)
        {}
        private void IWZ_ComponentChanges(SComponent newSComponent)
        {}
        /// <summary>
        /// Restarts only when the new language differs from the current UI culture name. For
        /// example, current "en-US" with new code "de-DE" closes the form for a restart, while the
        /// same code is ignored.
        /// </summary>
        private void IWZ_LanguageChanged(Tongue newTranslation_)
        {
            if (CultureInfo.CurrentUICulture.Name != newTranslation_.Code)
                OnLanguageChange();
        }

        private void OnLanguageChange()
        {
            // Asks the component to restart the client after the close, then closes, so the next
            // run picks up the new culture.
            IWZ_.RestartClientWhenClosed();
            Close();
        }

        #endregion

        /// <summary>
        /// Adds the popup style to the window and then brings it to the foreground. Windows limits
        /// SetForegroundWindow when the calling thread does not own the foreground, so when another
        /// thread does, that thread's input is attached to this window's thread around the
        /// SetForegroundWindow and SetFocus calls and detached afterwards. Errors are only logged.
        /// </summary>
        private void SetFormToFront()
        {
            try
            {
                System.IntPtr WindowLongPtr = User32APIs.GetWindowLongPtr(this.Handle, GWL_STYLE);
                WindowLongPtr = new System.IntPtr(WindowLongPtr.ToInt64() | WS_POPUP);
                User32APIs.SetWindowLongPtr(this.Handle, GWL_STYLE, WindowLongPtr);

                if (User32APIs.GetForegroundWindow() != this.Handle)
                {
                    IntPtr foreThread = User32APIs.GetWindowThreadProcessId(User32APIs.GetForegroundWindow(), IntPtr.Zero);
                    IntPtr appThread = User32APIs.GetWindowThreadProcessId(this.Handle, IntPtr.Zero);

                    if (foreThread != appThread)
                    {
                        User32APIs.AttachThreadInput(foreThread, appThread, THREADINPUT_ATTACH);
                        User32APIs.SetForegroundWindow(this.Handle);
                        User32APIs.SetFocus(this.Handle);
                        User32APIs.AttachThreadInput(foreThread, appThread, THREADINPUT_DETACH);
                    }
                    else
                        User32APIs.SetForegroundWindow(this.Handle);
                }
            }
            catch (System.Exception e)
            {
                LogMessages.Exception(e);
            }

        }

        #endregion

        /// <summary>
        /// A null wz goes to ReportNullArgumentAndThrowException; any later failure is logged and
        /// rethrown as ApplicationException. Tree building and page display wait for the Load
        /// event.
        /// </summary>
        internal WizardForm(WZUI wZUI, SingleTaskWizard wz, IComponent iComponent)
        {
            if (wz == null)
                LogMessages.ReportNullArgumentAndThrowException("wz");
            try
            {
                #region INITIALIZATION

                InitializeComponent();
                ResourceManager.ApplyResources(this);
                this.Icon = Brandings.GetIcon(BRANDING_ICON_PACKAGE, BRANDING_ICON_FILE_NAME);

                this.Text           = Localization.Foundation.Private.Dashboard.CCCTitle;

                Wizard_Prefixes          = new string [1];
                Wizard_Prefixes[0]       = WIZARD;

                ToolTip_ = new BallonToolTip();

                wZUI.SetIWZForm(this);

                // Static link that every AdapterItem update handler uses to reach the form;
                // WizardForm_Closing clears it again.
                AdapterItem.WZForm = this;

                WZ_       = wz;
                // wz serves both as the concrete SingleTaskWizard and as the IWZ event source and
                // caste list.
                IWZ_      = wz;
                IComponent_ = iComponent;

                int        Ccount  = IWZ_.CasteList.Count;

                // init delegates
                ExitHandler_              = new NotifyComponentVoid(ShutDown);

                MyNotifyComponentUpdated_ = new NotifyComponent(IWZ_ComponentUpdated);
                MyNotifyComponentChanges_ = new NotifyComponent(IWZ_ComponentChanges);
                MyNotifyLanguageChanged_  = new NotifyLanguage(IWZ_LanguageChanged);

                this.PreStr_ = this.lblCurAdapterName.Text;

                this.StringHolder = new StringHolder();

                // First foreground attempt, made at construction; WizardForm_Load repeats it once
                // the pages are shown.
                SetFormToFront();

                // The defaults mean no forced adapter or aspect; SetInitialView may replace them
                // before the form loads.
                ForceShow_func = new ForceShowDelegate(this.ForceShow);
                ForceShowAdapter = "-1";
                ForceShowAspect = String.Empty;
                #endregion
            }
            catch (System.Exception e)
            {
                string description = "WizardForm construction failed";
                LogMessages.Exception(e, description);
                throw new System.ApplicationException(description, e);
            }
        }

        #region Controls

        private void btnStartOver_Click(Object sender, System.EventArgs e)
        {
            ReStart();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            Next();
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            Back();
        }

        /// <summary>
        /// Hides the current step passing false and moves to its PrevStep. With no previous step,
        /// the wizard falls back to the selection page, drops PrevStep when the welcome page is
        /// hidden, and cancels unapplied component changes. With no current step at all, it just
        /// shows the selection page. Any exception is logged and the wizard returns to the
        /// selection page.
        /// </summary>
        private void Back()
        {
            try
            {
                if (null != CurStep)
                {
                    CurStep.HideStep(CurTask_, false);
                    this.CurStep = CurStep.PrevStep;

                    if (null == this.CurStep)
                    {
                        this.CurStep = this.SelStep;

                        if (this.HideWelcomePage_)
                            this.PrevStep = null;

                        if ((this.IComponent_ != null) && this.IComponent_.UnApplied())
                            this.IComponent_.Cancel();
                    }
                    else
                        UpdateButtonStatus(CurStep);

                    // Both paths prepare, show and refresh the header; only a real previous step
                    // also gets UpdateButtonStatus.
                    this.CurStep.PrepareStep();
                    this.CurStep.ShowStep(CurTask_);
                    SetupTopArea();
                }
                else
                {
                    this.CurStep = this.SelStep;
                    this.CurStep.PrepareStep();
                    this.CurStep.ShowStep(CurTask_);
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex, CurStep.InstanceName + " causes exception and has to return to selection page!");
                ReturnToSelectionPage();
            }
        }

        /// <summary>
        /// Shows SelStep with the current task; Back, ReStart and Finish use it as their recovery
        /// path. A null SelStep shows nothing, and errors are only logged.
        /// </summary>
        private void ReturnToSelectionPage()
        {
            try
            {
                this.CurStep = this.SelStep;
                if (null != this.CurStep)
                {
                    this.CurStep.PrepareStep();
                    this.CurStep.ShowStep(CurTask_);
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Picks the first non-null aspect of WZAdapterItem and stores it in AspectItem and
        /// AspectName. An empty list returns false and leaves both untouched.
        /// </summary>
        private bool AnyAspectIsValid()
        {
            List<IWZAspect>  aspectItems = WZAdapterItem.AspectItems;

            foreach ( IWZAspect iWZAspect  in aspectItems )
            {
                if (iWZAspect != null )
                {
                    AspectItem      = iWZAspect;
                    AspectName      = AspectItem.InstanceName;

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Tries each non-null adapter of WZCasteItem in order, making it current, and accepts the
        /// first whose aspects contain AspectName or hold any aspect at all. WZAdapterItem and
        /// AdapterName_ stay on the last adapter tried, even when false is returned.
        /// </summary>
        private bool AnyAdapterIsValid( )
        {
            List<AdapterItem> adapterItems = WZCasteItem.AdapterItems;

            foreach ( AdapterItem adapterItem  in adapterItems )
            {
                if (adapterItem != null )
                {
                    WZAdapterItem    = adapterItem;
                    AdapterName_     = ((SAdapter)(WZAdapterItem.IWZAdapter.SAdapter)).Index.ToString();

                    if ( ( AspectNameExists() ) || ( AnyAspectIsValid() ) )
                    {
                        AdapterIndex_  = adapterItem.IWZAdapter.SAdapter.Index;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Last fallback of FindAspect: tries every caste in Tree_, skipping null slots, and
        /// returns at the first caste that has a usable adapter. CasteName_ is set from the caste's
        /// InstanceName.
        /// </summary>
        private bool AnyCasteIsValid()
        {
            foreach (object obj  in this.Tree_ )
            {
                CasteItem casteItem = obj as CasteItem;

                if (casteItem != null )
                {
                    WZCasteItem  = casteItem;
                    CasteName_   = WZCasteItem.IWZCaste.InstanceName;

                    if ( AnyAdapterIsValid() )
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Rewrites the name in place, replacing each known default token with its localized text
        /// from StringHolder. The specific tokens are checked before the bare "default" because
        /// that token is contained in all of them; in the other order, "defaultcrt" would become
        /// localized device text followed by "crt". Each pass replaces every occurrence of one
        /// token, and the loop repeats, so with non-empty localized texts "defaultcrt / defaulttv"
        /// takes two passes. Exceptions are logged and leave the name as far as it got.
        /// </summary>
        internal void ReplaceUnlocalizedDefaultName(ref string localizedAapterName)
        {
            try
            {
                string defaultName = String.Empty;
                string localizedString = String.Empty;

                while (true)
                {
                    if (-1 != localizedAapterName.IndexOf(DEFAULT_CRT_NAME))
                    {
                        defaultName = DEFAULT_CRT_NAME;
                        localizedString = StringHolder.lblstrDefault_CRT_Name.Text;
                    }
                    else if (-1 != localizedAapterName.IndexOf(DEFAULT_DFP_NAME))
                    {
                        defaultName = DEFAULT_DFP_NAME;
                        localizedString = StringHolder.lblstrDefault_DFP_Name.Text;
                    }
                    else if (-1 != localizedAapterName.IndexOf(DEFAULT_LCD_NAME))
                    {
                        defaultName = DEFAULT_LCD_NAME;
                        localizedString = StringHolder.lblstrDefault_LCD_Name.Text;
                    }
                    else if (-1 != localizedAapterName.IndexOf(DEFAULT_CV_NAME))
                    {
                        defaultName = DEFAULT_CV_NAME;
                        localizedString = StringHolder.lblstrDefault_CV_Name.Text;
                    }
                    else if (-1 != localizedAapterName.IndexOf(DEFAULT_TV_NAME))
                    {
                        defaultName = DEFAULT_TV_NAME;
                        localizedString = StringHolder.lblstrDefault_TV_Name.Text;
                    }
                    else if (-1 != localizedAapterName.IndexOf(DEFAULT_DEVICE_NAME))
                    {
                        defaultName = DEFAULT_DEVICE_NAME;
                        localizedString = StringHolder.lblstrDefault_DEVICE_Name.Text;
                    }
                    else
                        break;

                    if (localizedString != null)
                    {
                        if (!localizedString.Equals(String.Empty))
                        {
                            localizedAapterName = localizedAapterName.Replace(defaultName, localizedString);
                        }
                    }

                    // Stop when the token stays in place or the localized text brings a token back.
                    if (String.IsNullOrEmpty(localizedString) || -1 != localizedString.IndexOf(DEFAULT_DEVICE_NAME))
                        break;
                }
            }
            catch (System.Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Finds the caste whose PersistentID equals CasteName_ in a case-sensitive invariant
        /// comparison and makes it WZCasteItem. A null name or no match returns false and leaves
        /// WZCasteItem as it was.
        /// </summary>
        private bool CasteNameExists()
        {
            bool bExists = false;

            if (CasteName_ != null)
            {

                foreach (object obj in Tree_)
                {
                    CasteItem casteItem = obj as CasteItem;

                    if (casteItem != null)
                    {
                        if (String.Compare(CasteName_, casteItem.IWZCaste.PersistentID, false, CultureInfo.InvariantCulture) == 0 )
                        {
                            WZCasteItem = casteItem;
                            bExists = true;
                            break;
                        }
                    }
                }
            }
            return bExists;
        }

        /// <summary>
        /// Within WZCasteItem, matches AdapterName_ against each SAdapter index rendered as text,
        /// considering only active adapters; for example, AdapterName_ "1" matches the active
        /// adapter whose index is 1. A hit updates both WZAdapterItem and AdapterIndex_.
        /// </summary>
        private bool AdapterNameExists()
        {
            bool   bExists = false;

            if (AdapterName_ != null )
            {
                List<AdapterItem>   adapterItems = WZCasteItem.AdapterItems;

                foreach ( AdapterItem adapterItem  in adapterItems )
                {
                    if ((adapterItem != null) && ((SAdapter)(adapterItem.IWZAdapter.SAdapter)).Active)
                    {
                        if (String.Compare( AdapterName_, ((SAdapter)(adapterItem.IWZAdapter.SAdapter)).Index.ToString(), false , CultureInfo.InvariantCulture ) == 0 )
                        {
                            WZAdapterItem  = adapterItem;
                            AdapterIndex_ = adapterItem.IWZAdapter.SAdapter.Index;

                            bExists        = true;

                            break;
                        }
                    }
                }
            }
            return bExists;
        }

        /// <summary>
        /// Matches AspectName case-sensitively against the aspect PersistentIDs of WZAdapterItem
        /// and sets AspectItem on a hit.
        /// </summary>
        private bool AspectNameExists()
        {
            bool        bExists = false;

            if (AspectName != null )
            {
                List<IWZAspect> aspectItems = WZAdapterItem.AspectItems;

                foreach ( IWZAspect aspectItem  in aspectItems )
                {
                    if ((aspectItem != null) && (String.Compare( AspectName, aspectItem.PersistentID, false, CultureInfo.InvariantCulture ) == 0 ))
                    {
                        AspectItem     = aspectItem;
                        bExists        = true;
                        break;
                    }
                }
            }
            return bExists;
        }

        /// <summary>
        /// Sets button visibility from the step chain. Steps that are not UserControls hide Exit
        /// and Advanced and re-enable Back. A last step (no NextStep) shows Exit instead of Next;
        /// otherwise Next is shown and enabled by NextStepIsAvailable. A step with no PrevStep
        /// hides Back and Start Over. The NextStep test reads the argument, while
        /// NextStepIsAvailable and PrevStep are read from the CurStep field, so callers pass
        /// CurStep.
        /// </summary>
        internal void UpdateButtonStatus(IStep curStep_)
        {
            // reset status of switch button and back button.
            if (!(curStep_ is UserControl))
            {
                this.btnExit.Visible = false;
                this.btnAdvanced.Visible = false;
                if (!this.btnBack.Enabled)
                    this.btnBack.Enabled = true;
            }

            if (curStep_.NextStep == null)
            {
                btnNext.Visible = false;
                btnExit.Visible = true;
                btnBack.Visible = true;
            }
            else
            {

                btnNext.Visible = true;
                btnExit.Visible = false;
                btnBack.Visible = true;

                if (!CurStep.NextStepIsAvailable)
                    btnNext.Enabled = false;
                else
                    btnNext.Enabled = true;
            }

            if (this.CurStep.PrevStep == null)
            {
                btnStartOver.Visible = false;
                btnBack.Visible = false;
            }
            else
            {
                btnStartOver.Visible = true;
                btnBack.Visible = true;
            }
        }

        /// <summary>
        /// Calls Destroy_Client on every aspect still held in Tree_, logging failures per aspect so
        /// the rest are still destroyed. It has to run before DestroyTreeRoots, which empties the
        /// aspect lists.
        /// </summary>
        private void DestroyWZAspectForm()
        {
            foreach (Object obj in Tree_)
            {
                CasteItem casteItem = obj as CasteItem;

                if (null != casteItem )
                {
                    foreach(Object adapterObj in casteItem.AdapterItems)
                    {
                        AdapterItem adapterItem = adapterObj as AdapterItem;

                        foreach(Object aspectObj in adapterItem.AspectItems)
                        {
                            IWZAspect iCccaa = aspectObj as IWZAspect;
                            try
                            {
                                iCccaa.Destroy_Client();

                            }
                            catch (System.Exception e)
                            {
                                LogMessages.Exception(e, iCccaa.InstanceName + "Destroy_Client method failed");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Empties the given array slot by slot. For each adapter, it sets Built to false, which
        /// clears the aspect list, and detaches the ValueUpdated handler added by BuildTreeRoots so
        /// the component no longer calls into the dismantled tree; then it clears the caste's
        /// adapter list.
        /// </summary>
        private void DestroyTreeRoots(CasteItem[] casteItems_)
        {
            try
            {
                int count = casteItems_.Length;
                for (int i = 0; i < count; ++i)
                {
                    CasteItem ci = casteItems_[i];
                    casteItems_[i] = null;
                    if (ci != null)
                    {
                        foreach (Object obj in ci.AdapterItems)
                        {
                            AdapterItem ai = obj as AdapterItem;
                            if (null != ai)
                            {
                                ai.Built = false;
                                ai.IWZAdapter.ValueUpdated -= ai.MyNotifyAdapter;
                            }
                        }
                        ci.AdapterItems.Clear();
                    }
                }
            }
            catch (System.Exception e)
            {
                LogMessages.Exception(e, "DestroyTreeRoots failed!");
            }
        }

        /// <summary>
        /// Works from the component's caste list rather than from Tree_, so it also reaches
        /// adapters that tree building skipped. Each adapter's client is destroyed before its
        /// caste's client, and the nested try blocks keep one failure from stopping the rest.
        /// </summary>
        internal void CleanupWZForms()
        {
            int cCount = IWZ_.CasteList.Count;

            for (int ci = 0; ci < cCount; ++ci)
            {
                try
                {
                    XCasteBase sc = IWZ_.CasteList.Get(ci);

                    if (sc == null)
                        continue;

                    IWZCaste iWZCaste = sc.RefCaste as IWZCaste;

                    if (iWZCaste == null)
                        continue;

                    int        aCount    = iWZCaste.AdapterList.Count;

                    for ( int        ai = 0; ai < aCount; ++ai )
                    {
                        try
                        {
                            IWZAdapter iWZAdapter = (iWZCaste.AdapterList[ai]) as IWZAdapter;

                            if (iWZAdapter == null)
                                continue;

                            iWZAdapter.Destroy_Client();
                        }
                        catch (System.Exception e)
                        {
                            LogMessages.Exception(e, "Adapter");
                        }
                    }

                    try
                    {
                        iWZCaste.Destroy_Client();
                    }
                    catch (System.Exception e)
                    {
                        LogMessages.Exception(e, "caste");
                    }
                }
                catch (System.Exception e)
                {
                    LogMessages.Exception(e);
                }
            }
        }

        /// <summary>
        /// Dismantles Tree_ first, then destroys the adapter and caste clients.
        /// </summary>
        private void DestroyTreeRoots()
        {
            DestroyTreeRoots(Tree_);
            CleanupWZForms();
        }

        #endregion

        /// <summary>
        /// While PerformingTask is true, assignments are dropped, so a running task cannot be
        /// swapped out.
        /// </summary>
        internal ITask CurTask
        {
            set { if ( !PerformingTask ) CurTask_ = value;}
            get { return CurTask_; }
        }

        internal CasteItem[] Tree
        {
            get { return Tree_;}
        }

        /// <summary>
        /// Filled by GetNumOfPhysicalAdapter with one entry per graphics adapter item: -1 for an
        /// inactive item, otherwise its zero-based physical adapter number. HandleAdapterSelChanged
        /// maps a selection back through it.
        /// </summary>
        internal readonly List<int> PhyAdapterIdx = new List<int>();

        public System.Windows.Forms.Form Form
        {
            get{ return this; }
        }

        /// <summary>
        /// When the session is ending, only the static link is cleared and the dashboard may be
        /// started. Otherwise, handlers are detached, unapplied component changes are cancelled
        /// unless the dialog result is OK, and the task, aspects and tree are destroyed.
        /// </summary>
        private void WizardForm_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                if (!IWZ_.SessionEnding)
                {
                    IWZ_Unregister();

                    if (   System.Windows.Forms.DialogResult.OK != this.DialogResult 
                        && IComponent_ != null 
                        && IComponent_.UnApplied())
                    {
                        IComponent_.Cancel();
                    }

                    CloseMe();
                }
                // Must clear the static variable otherwise memory leak if wizard is run more than ones
                WizardForm.AdapterItem.WZForm = null;

                // The dashboard is started with "-hideSplashScreen" unless the HideSplashScreen
                // setting reads as false to Services.FALSE.
                if (SwitchPressed)
                {
                    if ( ! Services.FALSE(Settings.ReadSetting(Wizard_Prefixes,"HideSplashScreen")))
                    {
                        string[] mom_arg = new string[3] {Start_Name,DASHBOARD, "-hideSplashScreen"};
                        Communications.CallMOM(mom_arg);
                    }
                    else
                    {
                        string[] mom_arg = new string[2] {Start_Name,DASHBOARD};
                        Communications.CallMOM(mom_arg);
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Order matters: the task is discontinued before aspect clients are destroyed, and the
        /// aspects must be destroyed while the tree still lists them.
        /// </summary>
        private void CloseMe()
        {
            CloseTask();
            DestroyWZAspectForm();
            DestroyTreeRoots();
        }

        private void CloseTask()
        {
            if (CurTask_ != null)
            {
                CurTask_.DiscontinueTask();
            }
        }

        /// <summary>
        /// Returns true without doing anything, so callers that close the form on false keep it
        /// open.
        /// </summary>
        private bool SwitchToAdvancedView()
        {
            bool boolRet = true;

            return boolRet;
        }

        private void btnAdvanced_Click(object sender, EventArgs e)
        {
            SwitchToAdvancedView();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Hides the current step passing true. A step whose NextStep is itself is shown again; any
        /// other step returns to the selection page.
        /// </summary>
        private void btnFinish_Click(object sender, EventArgs e)
        {
            if (CurStep != null)
                CurStep.HideStep(CurTask_, true);

            if (CurStep.NextStep == CurStep) // special case for pressing finish in a singly task adapter
            {
                CurStep.ShowStep(CurTask_);
            }
            else
            {
                ReturnToSelectionPage();
            }
        }

        /// <summary>
        /// Builds Tree_ with one slot per caste. It initializes each IWZCaste, then each adapter
        /// that is VisibleToPRIRETIA, then each aspect. An aspect named "InfoCentre" gets its
        /// client in the task selection page's plug-in panel, creating that page if needed; every
        /// other aspect goes into panelPlugIn. An aspect joins AspectItems only after
        /// Initialize_Client succeeds. Failures are logged per level, so one bad caste, adapter or
        /// aspect does not stop the rest.
        /// </summary>
        private void BuildTreeRoots()
        {
            int     cCount = IWZ_.CasteList.Count;
            Tree_    = new CasteItem[cCount];

            for(int ci = 0; ci < cCount; ++ci)
            {
                string casteName = "Unknown";

                try
                {
                    XCasteBase sc = IWZ_.CasteList.Get(ci);

                    if (sc == null)
                        continue;

                    IWZCaste iWZCaste = sc.RefCaste as IWZCaste;

                    if (iWZCaste == null)
                        continue;

                    iWZCaste.Initialize_Client();

                    casteName = iWZCaste.PersistentID;

                    int        aCount    = iWZCaste.AdapterList.Count;

                    // WZCasteItem ends up on the last caste built, which WizardForm_Load then
                    // uses.
                    WZCasteItem           = new CasteItem(iWZCaste,aCount);
                    Tree_[ci]                = WZCasteItem;

                    if (GRAPHICS == iWZCaste.PersistentID)
                        WZGraphicsGasteItem  = WZCasteItem;

                    for ( int        ai = 0; ai < aCount; ++ai )
                    {
                        string adapterName = "UNKNOWN";

                        try
                        {
                            IWZAdapter iWZAdapter = (iWZCaste.AdapterList[ai]) as IWZAdapter;

                            if (iWZAdapter == null)
                                continue;

                            if (!((SCCAA)iWZAdapter.SAdapter).VisibleToPRIRETIA)
                                continue;

                            iWZAdapter.Initialize_Client();

                            int       acount    = iWZAdapter.AspectList.Count;
                            AdapterItem adapterItem = new AdapterItem(iWZAdapter,acount);
                            WZCasteItem.AdapterItems.Add(adapterItem);

                            for ( int asi = 0; asi < acount; ++asi )
                            {
                                string aspectName = "UNKNOWN";

                                try
                                {
                                    IWZAspect iWZAspect = (iWZAdapter.AspectList[asi]) as IWZAspect;

                                    if (iWZAspect == null)
                                        continue;

                                    try
                                    {
                                        if ("InfoCentre" == iWZAspect.InstanceName)
                                        {
                                            if (TaskSelPage_ == null)
                                                TaskSelPage_ = new TaskSelectionPage(this);

                                            iWZAspect.Initialize_Client(TaskSelPage_.plugInPanel);
                                        }
                                        else
                                        {
                                            iWZAspect.Initialize_Client(this.panelPlugIn);
                                        }
                                        adapterItem.AspectItems.Add(iWZAspect);
                                    }
                                    catch (System.Exception e)
                                    {
                                        LogMessages.Exception(e, iWZAspect.InstanceName + "Initialize_Client method failed");
                                        continue;
                                    }

                                }
                                catch (System.Exception e)
                                {
                                    LogMessages.Exception(e, "Failed on "+aspectName);
                                }
                            }

                            // Subscribed only after the aspects are in place; DestroyTreeRoots
                            // removes this handler.
                            iWZAdapter.ValueUpdated += adapterItem.MyNotifyAdapter;

                        }
                        catch (System.Exception e)
                        {
                            LogMessages.Exception(e, "Failed on "+adapterName);
                        }
                    }
                }
                catch (System.Exception e)
                {
                    LogMessages.Exception(e, "Failed on "+casteName);
                }

            }
        }

        /// <summary>
        /// FormLoaded stays false until every step succeeds, so AdapterItem update events are
        /// ignored during building and stay ignored if loading throws.
        /// </summary>
        private void WizardForm_Load(object sender, EventArgs e)
        {
            try
            {
                FormLoaded = false;
                IWZ_Register();
                BuildTreeRoots();
                SetupTooltips();
                ShowWZPage();
                // WZCasteItem here is the caste item last assigned while the tree was built.
                ActualIdxInComboBox_  = new int[WZCasteItem.IWZCaste.AdapterList.Count];
                SetFormToFront();

                SubscribeTimeStampHandler();

                FormLoaded = true;
            }
            catch (System.Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Shows or hides the adapter label; when it is shown and an adapter is current, the text
        /// is the stored prefix plus the adapter's persistent ID.
        /// </summary>
        internal void HideAdapterText(bool hide_)
        {
            lblCurAdapterName.Visible = !hide_;
            if (lblCurAdapterName.Visible && (WZAdapterItem != null))
                lblCurAdapterName.Text = PreStr_ + this.WZAdapterItem.IWZAdapter.PersistentID;
        }

        /// <summary>
        /// Chooses the first step: the task selection page when the welcome page is hidden or
        /// SetInitialView forced a view, otherwise a new welcome page. The chosen step is prepared
        /// and shown with no task.
        /// </summary>
        private void ShowWZPage()
        {

            PackageInfo package = Settings.ReadPackage(CORE_STATIC);
            if ((package.Location != null)
                && (!package.Location.Equals(string.Empty)))
            {
                HideAdvancedButton = true;
                HideWelcomePage_ = true;
            }
            else
            {
                HideWelcomePage_ = true;
                HideAdvancedButton = true;
            }

            if (TaskSelPage_ == null)
                TaskSelPage_ = new TaskSelectionPage(this);

            this.SelStep = TaskSelPage_;

            if (HideWelcomePage_ || (ForceShowAspect != String.Empty) || !(ForceShowAdapter == "-1"))
            {
                this.btnBack.Enabled = false;
                CurStep = SelStep;
                PrevStep = null;

                int isAdapterSpecified = -1;
                // TryParse of "-1" succeeds, so SetForceShowView is called even without a forced
                // view, receiving -1 and an empty aspect. An unparsable adapter string with an
                // aspect passes 0, the value TryParse yields on failure.
                if ((Int32.TryParse(ForceShowAdapter, out isAdapterSpecified)) || (ForceShowAspect != string.Empty))
                    TaskSelPage_.SetForceShowView(isAdapterSpecified, ForceShowAspect);
            }
            else
            {
                WelcomePage_ = new WelcomePage(this);
                this.WelStep = WelcomePage_;
                CurStep = this.WelStep;
            }

            CurStep.PrepareStep();
            CurStep.ShowStep(null);
        }

        /// <summary>
        /// Texts come from StringHolder labels, except the exit tooltip, which comes from the
        /// Dashboard localization strings.
        /// </summary>
        private void SetupTooltips()
        {
            try
            {
                ToolTip_.SetToolTip(this.btnAdvanced, this.StringHolder.lblAdvBtnTT.Text);
                ToolTip_.SetToolTip(this.btnExit, Localization.Foundation.Private.Dashboard.SingleTaskWizardExitBtnTT);
                ToolTip_.SetToolTip(this.btnBack, this.StringHolder.lblBackBtnTT.Text);
                ToolTip_.SetToolTip(this.btnNext, this.StringHolder.lblNextBtnTT.Text);
                ToolTip_.SetToolTip(this.btnStartOver, this.StringHolder.lblStartOverBtnTT.Text);
                ToolTip_.SetToolTip(this.btnFinish, this.StringHolder.lblFinishBtnTT.Text);
            }
            catch(Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        #region IWZForm Members
        /// <summary>
        /// Pass a picture box to the skinner
        /// </summary>
        public void ReSkinPictureBox(PictureBox pictureBox)
        {
            if (VELVIVEX.Skin.Skinner.Initialized)
            {
                VELVIVEX.Skin.Skinner.PassPictureBoxForSkinning(pictureBox);
            }
        }

        /// <summary>
        /// Keep the skinner from overriding the font of the control
        /// </summary>
        public void FixUnicodeTextOnControl(Control control)
        {
            if (VELVIVEX.Skin.Skinner.Initialized)
            {
                VELVIVEX.Skin.Skinner.PreventFontOverride(control.Handle.ToInt32());
            }
        }

        /// <summary>
        /// Does nothing if no tooltip object exists yet.
        /// </summary>
        public void AddToolTip(System.Windows.Forms.Control control, string tip)
        {
            if (ToolTip_ != null)
                ToolTip_.SetToolTip(control, tip);
        }

        public void StartOver()
        {
            ReStart();
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && !(components == null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        ///  The ForceShow method provides a way for calls to be made to put the GUI window of
        ///  this component into the forefront, from controls within other WinForm CCAAs.
        /// </summary>
        /// 
        /// <param name="args">Passed Arguments</param>
        /// 
        private readonly ForceShowDelegate ForceShow_func;
        /// <summary>
        /// Can be called from any thread. Off the UI thread, it re-enters itself through Invoke,
        /// wrapping args in a one-element array so the array arrives as the single parameter
        /// instead of being spread over several.
        /// </summary>
        public void ForceShow(object[] args)
        {
            if (InvokeRequired)
                this.Invoke(ForceShow_func, new object[] { args });
            else
                this.SetFormToFront();
        }

        internal void ForceHide()
        {
            ForceExit();
        }

        /// <summary>
        /// Marshals Close to the UI thread in the same way as ForceShow.
        /// </summary>
        internal void ForceExit()
        {
            if (InvokeRequired)
                this.Invoke(new MethodInvoker(ForceExit), null);
            else
                Close();
        }

        /// <summary>
        /// Moves to CurStep.NextStep. The welcome page is hidden only after a next step is known to
        /// exist, so it stays visible when there is none; every other step is hidden, passing true,
        /// beforehand. With a task, the header is refreshed, and for non-UserControl steps the
        /// buttons are refreshed too. When NextStep is null, CurStep falls back to PrevStep so it
        /// never stays null.
        /// </summary>
        internal void Next()
        {
            if (CurStep != null)
            {
                if (!("WelcomePage" == CurStep.InstanceName) )
                    CurStep.HideStep(CurTask_, true);

                PrevStep = CurStep;

                CurStep = CurStep.NextStep;

                if ( CurStep != null )
                {
                    if ("WelcomePage" == PrevStep.InstanceName)
                        PrevStep.HideStep(CurTask_, true);

                    CurStep.PrepareStep();
                    CurStep.ShowStep(CurTask_);

                    if (CurTask_ == null)  // nothing is preset, user need to select stuff
                    {
                        if ( !SwitchToAdvancedView() )
                        {
                            Close();
                            return;
                        }
                    }
                    else
                    {
                        SetupTopArea();

                        if (!(CurStep is UserControl))
                            UpdateButtonStatus(CurStep);
                    }
                }
                else
                {
                    if ("WelcomePage" == PrevStep.InstanceName)  // restore welcome page back
                    {
                        CurStep = PrevStep;
                        PrevStep = null;
                        if (!SwitchToAdvancedView())
                        {
                            if (CurStep != null)
                                CurStep.ShowStep(CurTask_);
                        }
                    }

                    if ( CurStep == null )
                        CurStep = PrevStep;
                }
            }

        }

        /// <summary>
        /// Fallback chain for choosing the caste, adapter and aspect: the stored caste name, then
        /// the stored adapter name within it, then any valid adapter of that caste, and finally any
        /// valid caste. At each level the stored AspectName is preferred over the first available
        /// aspect.
        /// </summary>
        internal void FindAspect()
        {
            if (CasteNameExists())
            {
                if (AdapterNameExists())
                {
                    if (AspectNameExists() || AnyAspectIsValid())
                        return;
                }

                if (AnyAdapterIsValid())
                {
                    if (AspectNameExists() || AnyAspectIsValid())
                        return;
                }
            }

            AnyCasteIsValid();
        }

        /// <summary>
        /// Maps a physical adapter number back to a position in the graphics caste's adapter list
        /// through PhyAdapterIdx, taking the first match; for example, with PhyAdapterIdx [0, 1, 1]
        /// a selection of 1 gives position 1. With no match, the position equals the list length.
        /// GetNumOfPhysicalAdapter must have filled PhyAdapterIdx from the same list.
        /// </summary>
        internal void HandleAdapterSelChanged(int selectedIdx)
        {
            int index = 0;
            foreach (System.Int32 phyAdapterIdx in PhyAdapterIdx)
            {
                if (phyAdapterIdx == selectedIdx)
                    break;
                index++;
            }
            WZAdapterItem = WZGraphicsGasteItem.AdapterItems[index];
            this.AdapterName_ = ((SAdapter)(WZAdapterItem.IWZAdapter.SAdapter)).Index.ToString();
            this.SetCurAdapter(index);
        }

        /// <summary>
        /// The label text comes from WZAdapterItem, which callers set beforehand.
        /// </summary>
        internal void SetCurAdapter(int selectedIdx)
        {
            lblCurAdapterName.Text = this.PreStr_ + this.WZAdapterItem.IWZAdapter.PersistentID;
        }

        /// <summary>
        /// Called by AdapterItem after an adapter switches state. During a task, it restarts and
        /// repopulates the selection page when there is no task, or when the changed adapter has
        /// the task adapter's index and that adapter is inactive; any other change only sets
        /// RefreshLater. Outside a task, the selection page is repopulated directly.
        /// </summary>
        internal void ValidateCurTask(SAdapter sAdapter)
        {
            if (PerformingTask)
            {
                if ((CurTask_ == null)
                  || ((sAdapter.Index == this.CurTask_.IWZAspect.Adapter.SAdapter.Index)
                       && (!this.CurTask_.IWZAspect.Adapter.SAdapter.Active)))
                {
                    ReStart();
                    PerformingTask = false;
                    if (this.TaskSelPage_ != null )
                        this.TaskSelPage_.PopulateUI();
                }
                else
                {
                   RefreshLater = true;
                }
            }
            else
            {
                if (this.TaskSelPage_ != null )
                    this.TaskSelPage_.PopulateUI();
            }
        }

        /// <summary>
        /// Hides the current step passing false and cancels the component's pending changes, then
        /// shows the first step of the current task. Exceptions are logged and the wizard falls
        /// back to the selection page.
        /// </summary>
        internal void ReStart()
        {
            if (CurStep != null)
            {
                CurStep.HideStep(CurTask_, false);

                if (IComponent_ != null)
                    IComponent_.Cancel();
            }

            try
            {
                CurStep = CurTask_.FirstStep;

                if (CurStep != null)
                {
                    CurStep.PrepareStep();
                    CurStep.ShowStep(CurTask_);
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex, CurStep.InstanceName + " causes exception and has to return to selection page!");
                ReturnToSelectionPage();
            }
        }

        /// <summary>
        /// Only non-UserControl steps drive the header. The caption gets a new bold font on each
        /// call, and the details label gets the first description line.
        /// </summary>
        internal void SetupTopArea()
        {
            if (CurStep != null)
            {
                if (!(CurStep is UserControl))
                {
                        this.lblCaption.Text = CurStep.Title;
                        this.lblCaption.Font = new Font(this.lblCaption.Font, this.lblCaption.Font.Style|FontStyle.Bold);
                        this.lblDetails.Text = CurStep.Description[0];
                }
            }
        }

        /// <summary>
        /// Counts physical adapters in the graphics caste and rebuilds PhyAdapterIdx. A null or
        /// inactive item records -1. The item at position 0 always opens a new physical adapter. A
        /// later item opens one if it has no enabled cousins, or if any cousin index is greater
        /// than its own list position; otherwise it shares the current one. Example with three
        /// active items, where item 1 has cousin 2 and item 2 has cousin 1: item 0 gives count 1
        /// [0], item 1 gives 2 [0,1], item 2 stays at 2 [0,1,1]; the result is 2. Without a
        /// graphics caste, or on error, the result is 1.
        /// </summary>
        internal int  GetNumOfPhysicalAdapter()
        {
            PhyAdapterNum    = 0;

            try
            {
                if (WZGraphicsGasteItem != null )
                {
                    int[]        localIdx      = null;
                    List<System.Int32> cousinIndexes = new List<System.Int32>();
                    int          index         = 0;

                    localIdx = new int [WZGraphicsGasteItem.AdapterItems.Count];
                    PhyAdapterIdx.Clear();

                    foreach (object obj in WZGraphicsGasteItem.AdapterItems)
                    {
                        AdapterItem adapterItem = obj as AdapterItem;

                        if (( null == adapterItem ) || !((SAdapter)adapterItem.IWZAdapter.SAdapter).Active)
                        {
                            this.PhyAdapterIdx.Add(-1);
                            index++;
                            continue;
                        }

                        localIdx    [index] = index;

                        if (!index.Equals(0))
                        {
                            (this.WZGraphicsGasteItem.IWZCaste.SCaste.ICaste as IGraphicsCaste).GetEnabledCousins(adapterItem.IWZAdapter.SAdapter.Index, out cousinIndexes);

                            if (cousinIndexes.Count.Equals(0))
                            {
                                PhyAdapterNum++;
                            }
                            else
                            {
                                for(int i = 0; i < cousinIndexes.Count; i++)
                                    if ( cousinIndexes[i] > index )
                                    {
                                        PhyAdapterNum++;
                                        break;
                                    }
                            }
                        }
                        else
                        {
                             PhyAdapterNum++;
                        }

                        this.PhyAdapterIdx.Add(PhyAdapterNum - 1);
                        index++;
                    }
                }
                else
                {
                    PhyAdapterNum = 1;
                }
            }
            catch (System.Exception e)
            {
                LogMessages.Exception(e);
                PhyAdapterNum = 1;
            }

            return PhyAdapterNum;
        }

        /// <summary>
        /// Resets the forced view, then stores the adapter and aspect names that are non-empty;
        /// returns true if either was given. ShowWZPage reads these values when the form loads.
        /// </summary>
        internal bool SetInitialView(string casteN, string adapterN, string aspectN)
        {
            bool result = false;
            ForceShowAdapter = "-1";
            ForceShowAspect = String.Empty;
            
            if (adapterN != null && !adapterN.Equals(string.Empty))
            {
                ForceShowAdapter = adapterN;
                result = true;
            }
            if (aspectN != null && !aspectN.Equals(string.Empty))
            {
                ForceShowAspect = aspectN;
                result = true;
            }

            return result;
        }

        /// <summary>
        /// This method is a hook to allow a running wizard to be advised that new hardware has been injected into the system.
        /// </summary>
        public void UpdateTask()
        {
            if ( this.TaskSelPage_ != null )
                this.TaskSelPage_.PopulateUI();
        }

        /// <summary>
        /// This method is a hook to allow a running wizard to be advised that new hardware has been injected into the system.
        /// </summary>
        public void UpdateStep()
        {
            // Refreshes the current step, then the header and the buttons; a null CurStep or a
            // failing step is only logged.
            try
            {
                CurStep.UpdateStep();
                SetupTopArea();
                UpdateButtonStatus(CurStep);
            }
            catch (System.Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        private WorkerThread cleanUpWT;
        /// <summary>
        /// Runs run synchronously on the calling thread with the wizard form disabled. A background
        /// MTA thread that copies the caller's cultures waits about a minute and then calls
        /// cleanUp. If run returns first, the finally block re-enables the form and aborts that
        /// thread, so cleanUp runs only when run takes longer than the wait. Errors from run are
        /// logged, not rethrown.
        /// </summary>
        public void Run(WorkerThread run, WorkerThread cleanUp)
        {
            Thread cleanUpthread = null;
            try
            {
                cleanUpWT = cleanUp;
                ThreadStart cleanUpTS     = new ThreadStart(CleanUp);
                cleanUpthread = new Thread(cleanUpTS);
                cleanUpthread.SetApartmentState(ApartmentState.MTA);
                Thread currThread = System.Threading.Thread.CurrentThread;
                cleanUpthread.CurrentCulture = currThread.CurrentCulture;
                cleanUpthread.CurrentUICulture = currThread.CurrentUICulture;
                cleanUpthread.IsBackground = true;
                cleanUpthread.Name = "CleanUp";
                cleanUpthread.Start();

                WZUI.IWZForm.Form.Enabled = false;
                run();
            }
            catch (System.Exception ex)
            {
                LogMessages.Exception(ex);
            }
            finally
            {
                try
                {
                    WZUI.IWZForm.Form.Enabled = true;
                }
                catch
                { }

                try
                {
                    if (cleanUpthread != null && cleanUpthread.IsAlive)
                        cleanUpthread.Abort();
                }
                catch { }
            }
        }

        /// <summary>
        /// Takes a local copy of cleanUpWT before waiting, so the delegate it calls is fixed when
        /// the wait starts.
        /// </summary>
        private void CleanUp()
        {
            try
            {
                if (cleanUpWT != null)
                {
                    WorkerThread wt = cleanUpWT;

                    // Wait 60 sec
                    for (int sec = 0; sec < 600; sec++)
                    {
                        Thread.Sleep(100);
                        System.Windows.Forms.Application.DoEvents();
                    }

                    wt();
                }
            }
            catch { }
        }

        /// <summary>
        /// Startup timing is recorded only when the Performance/StartUpTimeStamps setting is
        /// non-empty.
        /// </summary>
        private void SubscribeTimeStampHandler()
        {
            string StartupTimeStamps = Settings.ReadSetting(new string[] { "Performance" }, "StartUpTimeStamps");

            if (!string.IsNullOrEmpty(StartupTimeStamps))
                System.Windows.Forms.Application.Idle += Application_Idle;
        }
        
        /// <summary>
        /// Fires on the first idle after loading. It removes itself so the measurement is written
        /// once, then stores the seconds elapsed since the wizard's clientStartTime under
        /// Runtime/WizardStartUp, for example 2.5 for a start of two and a half seconds.
        /// </summary>
        private void Application_Idle(object sender, EventArgs e)
        {
            System.TimeSpan loading = System.DateTime.Now - ((SingleTaskWizard)this.IWZ_).clientStartTime;
            System.Windows.Forms.Application.Idle -= Application_Idle;

            string[] path = new string[1] { "Runtime" };
            Settings.WriteSetting(path, "WizardStartUp", loading.TotalSeconds.ToString());
        }

        /// <summary>
        /// Designer layout: creates the controls, applies positions and texts from the form's
        /// resources, wires the button Click handlers and the form's Load and Closing events, and
        /// adds everything to the form. The constructor calls it before
        /// ResourceManager.ApplyResources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardForm));
            this.btnBack = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.lblSeperator = new System.Windows.Forms.Label();
            this.panelPlugIn = new System.Windows.Forms.Panel();
            this.btnAdvanced = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnFinish = new System.Windows.Forms.Button();
            this.btnStartOver = new System.Windows.Forms.Button();
            this.lblCurAdapterName = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblCaption = new System.Windows.Forms.Label();
            this.lblDetails = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pbBanner = new System.Windows.Forms.PictureBox();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbBanner)).BeginInit();
            this.SuspendLayout();
            // 
            // btnBack
            // 
            resources.ApplyResources(this.btnBack, "btnBack");
            this.btnBack.Name = "btnBack";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnExit
            // 
            resources.ApplyResources(this.btnExit, "btnExit");
            this.btnExit.Name = "btnExit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // lblSeperator
            // 
            this.lblSeperator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSeperator.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblSeperator, "lblSeperator");
            this.lblSeperator.Name = "lblSeperator";
            // 
            // panelPlugIn
            // 
            resources.ApplyResources(this.panelPlugIn, "panelPlugIn");
            this.panelPlugIn.Name = "panelPlugIn";
            // 
            // btnAdvanced
            // 
            resources.ApplyResources(this.btnAdvanced, "btnAdvanced");
            this.btnAdvanced.Name = "btnAdvanced";
            this.btnAdvanced.Click += new System.EventHandler(this.btnAdvanced_Click);
            // 
            // btnNext
            // 
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Name = "btnNext";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnFinish
            // 
            resources.ApplyResources(this.btnFinish, "btnFinish");
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // btnStartOver
            // 
            resources.ApplyResources(this.btnStartOver, "btnStartOver");
            this.btnStartOver.Name = "btnStartOver";
            this.btnStartOver.Click += new System.EventHandler(this.btnStartOver_Click);
            // 
            // lblCurAdapterName
            // 
            this.lblCurAdapterName.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblCurAdapterName, "lblCurAdapterName");
            this.lblCurAdapterName.Name = "lblCurAdapterName";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblCaption
            // 
            this.lblCaption.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblCaption, "lblCaption");
            this.lblCaption.Name = "lblCaption";
            // 
            // lblDetails
            // 
            resources.ApplyResources(this.lblDetails, "lblDetails");
            this.lblDetails.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.lblDetails.Name = "lblDetails";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.pbBanner);
            this.panel2.Controls.Add(this.lblCaption);
            this.panel2.Controls.Add(this.lblDetails);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // pbBanner
            // 
            resources.ApplyResources(this.pbBanner, "pbBanner");
            this.pbBanner.Name = "pbBanner";
            this.pbBanner.TabStop = false;
            // 
            // WizardForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnStartOver);
            this.Controls.Add(this.btnFinish);
            this.Controls.Add(this.btnAdvanced);
            this.Controls.Add(this.panelPlugIn);
            this.Controls.Add(this.lblSeperator);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.lblCurAdapterName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WizardForm";
            this.Load += new System.EventHandler(this.WizardForm_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.WizardForm_Closing);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbBanner)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
