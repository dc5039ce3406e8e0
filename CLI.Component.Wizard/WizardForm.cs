/*
 * Runs a step-by-step wizard window over a tree of castes, adapters and aspects taken from the
 * Wizard object it is given. On Load it subscribes to the wizard's component events and builds the
 * tree. Building initializes the client of each caste, each visible adapter and each aspect,
 * placing "InfoCentre" aspects in the task selection page's panel and all others in panelPlugIn.
 * Load then shows the welcome page or the task selection page as the first IStep, and Next, Back,
 * ReStart and ReturnToSelectionPage move CurStep along the IStep chain, while FindAspect and the
 * name and validity helpers pick the current caste, adapter and aspect. Each subscribed
 * AdapterItem reaches the form through a static WZForm reference to rebuild its aspects on adapter
 * updates, and it closes the form with a block message when no aspect exists anywhere. Closing
 * unregisters the events, cancels unapplied changes, tears the tree down and may start the
 * dashboard.
 */
namespace VELVIVEX.CLI.Component.Wizard
{
    using System;

    using System.Windows.Forms;
    using System.Drawing;

    using System.Threading;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.CLI.Component.Client.Shared;
    using VELVIVEX.LOG.Foundation;
    using VELVIVEX.LOG.Foundation.Private;
    using VELVIVEX.Skin;
    using VELVIVEX.CLI.Caste.Graphics.Shared;
    using System.Collections.Generic;
    using System.Diagnostics;
    using VELVIVEX.CLI.Foundation.Controls;

    using VELVIVEX.CLI.Component.Wizard.Shared;
    using VELVIVEX.CLI.Component.Wizard.Shared.Private;

    /// <summary>
    ///   Main Form of an embeddable Wizard
    /// </summary>
    internal sealed class WizardForm : Form
        , IWZForm
        , IForm
    {
        #region private static

        /// <summary>
        /// GRAPHICS is compared with each caste's PersistentID in BuildTreeRoots to find
        /// WZGraphicsGasteItem, DASHBOARD is passed to CallMOM on close, and WIZARD is the prefix
        /// stored in Wizard_Prefixes for settings reads.
        /// </summary>
        private static readonly string GRAPHICS = "Graphics";
        private static readonly string DASHBOARD = "Dashboard";
        private static readonly string WIZARD = "Wizard";

        /// <summary>
        /// Tokens searched for by ReplaceUnlocalizedDefaultName; "default" is a prefix of the other
        /// five, so that method tests it last.
        /// </summary>
        private static readonly String DEFAULT_DEVICE_NAME = "default";
        private static readonly String DEFAULT_CRT_NAME = "defaultcrt";
        private static readonly String DEFAULT_TV_NAME = "defaulttv";
        private static readonly String DEFAULT_CV_NAME = "defaultcv";
        private static readonly String DEFAULT_DFP_NAME = "defaultdfp";
        private static readonly String DEFAULT_LCD_NAME = "defaultlcd";
        /// <summary>
        /// The icon file and package are passed together to Brandings.GetIcon in the constructor.
        /// </summary>
        private static readonly string BRANDING_ICON_FILE_NAME = "branding.ico";
        private static readonly string BRANDING_ICON_PACKAGE = "Core-Static";
        /// <summary>
        /// Same text as BRANDING_ICON_PACKAGE, but used in ShowWZPage to read the package whose
        /// location decides whether wizard settings are consulted.
        /// </summary>
        private static readonly String CORE_STATIC = "Core-Static";
        /// <summary>
        /// First element of the argument array sent to Communications.CallMOM when the form closes
        /// after a switch to the advanced view.
        /// </summary>
        private static readonly String Start_Name = "Start";

        /// <summary>
        /// GWL_STYLE is the Win32 index for the window style word in GetWindowLong/SetWindowLong,
        /// and WS_POPUP is its top bit; the unchecked cast is needed because 0x80000000 is above
        /// int.MaxValue, so the constant becomes int.MinValue.
        /// </summary>
        private const int GWL_STYLE = -16;
        private const int WS_POPUP = unchecked((int)0x80000000);

        #endregion


        #region private

        #region Fields

        /// <summary>
        /// Guards IWZ_Register and IWZ_Unregister so the five wizard handlers are added at most
        /// once and removed only when added.
        /// </summary>
        private bool IWZ_Registered_;
        /// <summary>
        /// Set in ShowWZPage, from the "HideWelcomePage" setting or forced to true when the core
        /// package has no location; Load, Back and ShowWZPage branch on it.
        /// </summary>
        private bool HideWelcomePage_;

        /// <summary>
        /// Created in the constructor; AddToolTip still checks it for null before use.
        /// </summary>
        private BallonToolTip ToolTip_;

        private WelcomePage WelcomePage_;
        private TaskSelectionPage TaskSelPage_;

        /// <summary>
        /// IWZ_ and WZ_ are both assigned from the constructor's wz argument, so they name the same
        /// object.
        /// </summary>
        private readonly IWZ IWZ_;
        private readonly IComponent IComponent_;

        /// <summary>
        /// The handler delegates are kept in fields so IWZ_Register adds and IWZ_Unregister removes
        /// the very same instances.
        /// </summary>
        private readonly NotifyComponentVoid ExitHandler_;
        private readonly NotifyComponent MyNotifyComponentUpdated_;
        private readonly NotifyComponent MyNotifyComponentChanges_;
        private readonly NotifyLanguage MyNotifyLanguageChanged_;
        private readonly NotifySkin MyNotifySkinMolting_;
        
        /// <summary>
        /// One slot per entry in IWZ_.CasteList; slots stay null for entries that are null, not
        /// IWZCaste, or fail while building, and every reader skips null slots.
        /// </summary>
        private CasteItem[] Tree_;

        /// <summary>
        /// Set by SetInitialView or AnyCasteIsValid, and compared with PersistentID in
        /// CasteNameExists.
        /// </summary>
        private string CasteName_;
        /// <summary>
        /// Holds an adapter's SAdapter.Index as text; AdapterNameExists compares it with each
        /// adapter's Index.ToString().
        /// </summary>
        private string AdapterName_;
        private int AdapterIndex_;
        private int[] ActualIdxInComboBox_;
        
        /// <summary>
        /// Captured from lblCurAdapterName after resources are applied; HideAdapterText and
        /// SetCurAdapter put it in front of the adapter's PersistentID.
        /// </summary>
        private String PreStr_;
        /// <summary>
        /// Lets ForceShow call itself through Control.Invoke when it is entered from a thread other
        /// than the UI thread.
        /// </summary>
        private readonly ForceShowDelegate ForceShow_func;
        /// <summary>
        /// "-1" means no adapter is forced and an empty ForceShowAspect means no aspect is forced;
        /// ShowWZPage tests both against these defaults.
        /// </summary>
        private string ForceShowAdapter;
        private string ForceShowAspect;
        /// <summary>
        /// Set by SwitchToAdvancedView just before Close, so WizardForm_Closing knows it should
        /// start the dashboard.
        /// </summary>
        private bool SwitchPressed;
        #endregion
        #endregion

        #region Internal

        /// <summary>
        /// Rebuilt by GetNumOfPhysicalAdapter with one entry per graphics adapter item in list
        /// order: -1 for a null or inactive item, otherwise the zero-based physical adapter number;
        /// HandleAdapterSelChanged searches it.
        /// </summary>
        internal System.Collections.Generic.List<int>           PhyAdapterIdx = new System.Collections.Generic.List<int>();

        internal bool                                           HideAdvancedButton;
        /// <summary>
        /// While true, assignments to CurTask are ignored and ValidateCurTask either restarts the
        /// wizard or defers with RefreshLater.
        /// </summary>
        internal bool                                           PerformingTask;
        /// <summary>
        /// Set by ValidateCurTask when an adapter update arrives during a task that the update does
        /// not end.
        /// </summary>
        internal bool                                           RefreshLater;
        /// <summary>
        /// Count produced by GetNumOfPhysicalAdapter; it is reset to 0 at the start of each call.
        /// </summary>
        internal int                                            PhyAdapterNum;

        /// <summary>
        /// AnyAspectIsValid stores the chosen aspect's InstanceName here, while AspectNameExists
        /// matches this value against PersistentID.
        /// </summary>
        internal String                                         AspectName;
        internal String                                         LeafName;

        /// <summary>
        /// Static, yet reassigned by every WizardForm constructor.
        /// </summary>
        internal static string[] Wizard_Prefixes;
        internal static string[] Skin_Prefixes;
        
        internal StringHolder                                   StringHolder;
        internal IWZAspect                                      AspectItem;
        internal Wizard                                         WZ_;
        /// <summary>
        /// The adapter the wizard is working on; FindAspect's helpers, HandleAdapterSelChanged and
        /// adapter update handlers (through AnyAdapterIsValid) all overwrite it.
        /// </summary>
        internal AdapterItem                                    WZAdapterItem;
        internal CasteItem                                      WZCasteItem;
        /// <summary>
        /// The tree entry whose caste PersistentID equals "Graphics"; it stays null when no such
        /// caste is built, which GetNumOfPhysicalAdapter treats as one adapter.
        /// </summary>
        internal CasteItem                                      WZGraphicsGasteItem;

        /// <summary>
        /// SelStep is set to the task selection page by ShowWZPage and is the page every fallback
        /// returns to; WelStep is set only when the welcome page is shown.
        /// </summary>
        internal IStep                                          SelStep;
        internal IStep                                          WelStep;

        /// <summary>
        /// Wraps CurTask_ so the task cannot be swapped while PerformingTask is true; such
        /// assignments are dropped with no error.
        /// </summary>
        internal ITask                                          CurTask
        {
            get { return CurTask_; }
            set
            {
                if (!PerformingTask)
                {
                    CurTask_ = value;
                }
            }
        }
        /// <summary>
        /// Next keeps PrevStep as the step it left, and Back sets it to null when it returns to the
        /// selection page with the welcome page hidden.
        /// </summary>
        internal IStep                                          CurStep;
        internal IStep                                          PrevStep;
        internal IWZAspect                                      InfoCenterApsect;
        /// <summary>
        /// False until Load finishes without an exception; AdapterItem update handlers do nothing
        /// while it is false.
        /// </summary>
        internal bool                                           FormLoaded;

        /// <summary>
        /// Exposes the same array that DestroyTreeRoots empties, not a copy.
        /// </summary>
        internal CasteItem[]                                    Tree
        {
            get { return Tree_; }
        }

        #endregion

        #region Construction

        /// <summary>
        /// A null wz is reported through LogMessages.ReportNullArgumentAndThrowException; any
        /// exception in the try block is logged and rethrown wrapped in an ApplicationException.
        /// </summary>
        internal WizardForm(WZUI wZUI, Wizard wz, IComponent iComponent)
        {
            if (wz == null)
            {
                LogMessages.ReportNullArgumentAndThrowException(nameof(wz));
            }
            try
            {
                // Must run first: the controls it creates are read further down, for example
                // lblCurAdapterName for PreStr_.
                InitializeComponent();

                // Applied before PreStr_ is read, so the captured prefix is the text after these
                // resources are applied.
                VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);
                
                this.Icon = VELVIVEX.LOG.Foundation.Brandings.GetIcon(BRANDING_ICON_PACKAGE, BRANDING_ICON_FILE_NAME);

                Wizard_Prefixes = new string[] { WIZARD };
                Skin_Prefixes = new string[] { "Skin" };
                
                ToolTip_ = new BallonToolTip();
                // Registers this form with WZUI; Run later reaches the form through
                // WZUI.IWZForm.Form.
                wZUI.SetIWZForm(this);

                // Gives every AdapterItem, through the shared static field, a way to reach this
                // form from adapter update handlers; WizardForm_Closing sets it back to null.
                WizardForm.AdapterItem.WZForm = this;

                WZ_ = wz;
                IWZ_ = wz;

                IComponent_ = iComponent;

                int casteCount = wz.CasteList.Count;

                ExitHandler_ = new NotifyComponentVoid(ShutDown);
                MyNotifyComponentUpdated_ = new NotifyComponent(IWZ_ComponentUpdated);
                MyNotifyComponentChanges_ = new NotifyComponent(IWZ_ComponentChanges);
                MyNotifyLanguageChanged_ = new NotifyLanguage(IWZ_LanguageChanged);
                MyNotifySkinMolting_ = new NotifySkin(IWZ_SkinMolting);

                // Read once here, so later changes to lblCurAdapterName.Text do not alter the
                // prefix.
                this.PreStr_ = lblCurAdapterName.Text;

                this.StringHolder = new StringHolder();

                // Reading this.Handle inside SetFormToFront makes WinForms create the window
                // handle if it does not exist yet.
                this.SetFormToFront();

                ForceShow_func = new ForceShowDelegate(ForceShow);
                // No adapter or aspect is forced until SetInitialView supplies one.
                ForceShowAdapter = "-1";
                ForceShowAspect = String.Empty;
            }
            catch (Exception e)
            {
                string msg = "WizardForm construction failed";
                LogMessages.Exception(e, msg);
                throw new ApplicationException(msg, e);
            }
        }

        #endregion

        #region Generic
 
        /// <summary>
        /// When called from a non-UI thread, Invoke runs this method again on the UI thread and
        /// blocks until it returns; args is wrapped so it arrives as the single object[] parameter,
        /// and only bringing the form to the front happens.
        /// </summary>
        public void ForceShow(object[] args)
        {
            if (
                this.InvokeRequired == true
            )
            {
                this.Invoke(ForceShow_func, new object[] { args });
            }
            else
            {
                this.SetFormToFront();
            }
        }




        /// <summary>
        /// Hiding is carried out by closing the form, which runs the full WizardForm_Closing
        /// teardown.
        /// </summary>
        internal void ForceHide()
        {
            this.ForceExit();
        }



        /// <summary>
        /// Re-enters itself on the UI thread through Invoke so Close always runs on the thread that
        /// owns the form.
        /// </summary>
        internal void ForceExit()
        {
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(ForceExit));
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// Subscribed to IWZ_.ComponentExiting; it closes this form and then asks WinForms to exit
        /// all message loops.
        /// </summary>
        private void ShutDown()
        {
            Close();
            Application.Exit();
        }

        
        /// <summary>
        ///     Set the window to foreground
        /// </summary>        
        private void SetFormToFront()
        {            
            try
            {
                // Sets the WS_POPUP bit in the existing style word before asking Windows to make
                // the form the foreground window; any exception is logged and ignored.
                int Style = User32API.GetWindowLong(this.Handle, GWL_STYLE);
                Style |= WS_POPUP;
                User32API.SetWindowLong(this.Handle, GWL_STYLE, Style);

                User32API.SetForegroundWindow(this.Handle);
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }
        #endregion

        #region Event handler

        /// <summary>
        /// Order matters: handlers are registered before the tree is built, the tree is built
        /// before ShowWZPage creates or reuses TaskSelPage_, and any exception is logged and leaves
        /// FormLoaded false.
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

                // WZCasteItem here is the last caste BuildTreeRoots built; if none was built the
                // null access throws and is caught below, leaving FormLoaded false.
                ActualIdxInComboBox_ = new int[WZCasteItem.IWZCaste.AdapterList.Count];

                SetFormToFront();
                // Records startup time only when the Performance setting asks for it.
                this.SubscribeTimeStampHandler();

                // With the welcome page hidden and no task information, the user is offered the
                // advanced view; the form closes whether or not the offer is accepted, since
                // accepting also closes it inside SwitchToAdvancedView.
                if (HideWelcomePage_ == true
                    && TaskSelPage_.IsTaskInfoAvailable == false
                   )
                {
                    if (SwitchToAdvancedView() == false)
                    {
                        Close();
                    }
                }

                FormLoaded = true;
            }
            catch (Exception exc)
            {
                LogMessages.Exception(exc);
            }
        }

        private void SetupTooltips()
        {
            try
            {                
                // The CCCPro product type gets its own title and its own texts for the Advanced
                // and Exit tooltips; the remaining four tooltips are shared by both branches.
                if (Generations.ProductType == AppProductType.CCCPro)
                {
                    this.Text = this.StringHolder.lblWizardTitle_CCCPro.Text;
                    
                    ToolTip_.SetToolTip(btnAdvanced, this.StringHolder.lblCCCProAdvBtnTT.Text);
                    ToolTip_.SetToolTip(btnExit, this.StringHolder.lblCCCProExitBtnTT.Text);
                    
                }
                else
                {
                    ToolTip_.SetToolTip(btnAdvanced, this.StringHolder.lblAdvBtnTT.Text);
                    ToolTip_.SetToolTip(btnExit, this.StringHolder.lblExitBtnTT.Text);                    
                }

                ToolTip_.SetToolTip(btnBack, this.StringHolder.lblBackBtnTT.Text);
                ToolTip_.SetToolTip(btnNext, this.StringHolder.lblNextBtnTT.Text);
                ToolTip_.SetToolTip(btnStartOver, this.StringHolder.lblStartOverBtnTT.Text);
                ToolTip_.SetToolTip(btnFinish, this.StringHolder.lblFinishBtnTT.Text);
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Only the designer components container is disposed here; the tree and client forms are
        /// released in WizardForm_Closing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region IWZForm members

        /// <summary>
        /// Lets IWZForm callers reach this instance as a plain Form.
        /// </summary>
        public Form Form
        {
            get { return this; }
        }

        #endregion
        #endregion

        #region UI events
        private void btnStartOver_Click(object sender, EventArgs e)
        {
            ReStart();
        }
        #endregion

        #region Component events

        #region IWZ_
        private void IWZ_ComponentUpdated(SComponent newSComponent)
        {
        }

        private void IWZ_ComponentChanges(SComponent newSComponent)
        {
        }

        private void IWZ_LanguageChanged(Tongue newTranslation_)
        {
            // Closes only when the new translation's code differs from the current UI culture
            // name, so a change to the language already in use has no effect.
            if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name != newTranslation_.Code)
            {
                OnLanguageChange();
            }
        }

        private void OnLanguageChange()
        {
            // The restart request is placed before Close so it is already recorded when the form
            // closes.
            IWZ_.RestartClientWhenClosed();
            Close();
        }

        /// <summary>
        /// A null skin is reported before use; the skin is applied only after Skinner reports being
        /// initialized, otherwise the event is ignored.
        /// </summary>
        private void IWZ_SkinMolting(Flesh newSkin)
        {
            if (newSkin == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("newSkin");
            }

            if (Skinner.Initialized)
            {
                Skin.Skinner.ApplySkin(newSkin);
            }
        }
        #endregion

        #endregion

        #region Wizard operation

        private void btnNext_Click(object sender, EventArgs e)
        {
            Next();
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            Back();
        }

        /// <summary>
        /// Revert to the previous UI page
        /// </summary>
        private void Back()
        {
            // Hides the current step without completing it (false), then moves to its PrevStep;
            // any exception falls back to the selection page.
            try
            {
                if (CurStep != null)
                {
                    CurStep.HideStep(CurTask_, false);
                    // A null PrevStep means the current step was the first in its chain, so the
                    // wizard falls back to the selection page.
                    CurStep = CurStep.PrevStep;
                    if (CurStep == null)
                    {
                        // Task seleciton page should the the first step
                        CurStep = SelStep;

                        if (HideWelcomePage_ == true)
                        {
                            // With the welcome page hidden there is nothing before the selection
                            // page, so PrevStep is cleared.
                            PrevStep = null;
                        }

                        // Returning to the selection page abandons the task, so changes the
                        // component reports as unapplied are cancelled.
                        if (IComponent_ != null
                            && ((ICCAAFP)IComponent_).UnApplied() == true
                           )
                        {
                            IComponent_.Cancel();
                        }
                    }
                    else
                    {
                        // Buttons are updated only when landing on a real previous step, not when
                        // falling back to SelStep.
                        UpdateButtonStatus(CurStep);
                    }
 
                    CurStep.PrepareStep();
                    CurStep.ShowStep(CurTask_);
 
                    // Runs for both cases after the step is shown, so the banner and texts match
                    // the step now displayed.
                    SetupTopArea();
                }
                else
                {
                    // With no current step at all, the selection page is prepared and shown
                    // directly.
                    CurStep = SelStep;
                    CurStep.PrepareStep();
                    CurStep.ShowStep(CurTask_);
                }
            }
            catch (Exception exc)
            {
                LogMessages.Exception(exc, CurStep.InstanceName + " causes exception and has to return to selection page!");
                // Something is off, return the UI to the original selection page
                ReturnToSelectionPage();
            }
        }

        /// <summary>
        /// Reset the proper step to the task selection page
        /// The rest of the process has to be triggered externally.
        /// </summary>
        private void ReturnToSelectionPage()
        {
            // The selection step is always assigned; it is shown only if it exists, and an
            // exception while showing it is logged.
            try
            {
                CurStep = SelStep;
                if (CurStep != null)
                {
                    CurStep.PrepareStep();
                    CurStep.ShowStep(CurTask_);
                }
            }
            catch (Exception exc)
            {
                LogMessages.Exception(exc);
            }
        }
        
        
        private void SetupAdapterDropdowList()
        {
            try
            {
                ActualIdxInComboBox_ = new int[WZGraphicsGasteItem.AdapterItems.Count];

                int idx = 0;
                foreach (AdapterItem adapterItem in WZGraphicsGasteItem.AdapterItems)
                {
                    if (adapterItem.IWZAdapter.SAdapter.Active && adapterItem.IWZAdapter.SAdapter.VisibleToPRIRETIA)
                    {
                        string Name = adapterItem.IWZAdapter.SAdapter.FriendlyName;
                        ReplaceUnlocalizedDefaultName(ref Name);
                    }
                    idx++;
                }

            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

        }


        /// <summary>
        /// Return true if any aspect is in the list.
        /// </summary>
        /// <returns></returns>
        private bool AnyAspectIsValid()
        {
            // Takes the first non-null aspect of WZAdapterItem, storing it in AspectItem and its
            // InstanceName in AspectName; an empty or all-null list returns false and changes
            // neither.
            bool ret = false;
            List<IWZAspect> aspectList = WZAdapterItem.AspectItems;

            foreach (IWZAspect aspect in aspectList)
            {
                if (aspect != null)
                {
                    this.AspectItem = aspect;
                    AspectName = aspect.InstanceName;
                    ret = true;
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Return true if any adapter is in the list.
        /// </summary>
        /// <returns></returns>
        private bool AnyAdapterIsValid()
        {
            // WZAdapterItem and AdapterName_ are overwritten for each adapter tried, so on failure
            // they hold the last non-null adapter; an adapter is accepted when AspectName matches
            // one of its aspects or it has any aspect. Example: [null, A without aspects, B with
            // aspects] tries A, then picks B and sets AdapterIndex_ to B's Index.
            bool ret = false;
            List<AdapterItem> adapterList = WZCasteItem.AdapterItems;

            foreach (AdapterItem adapterItem in adapterList)
            {
                if (adapterItem != null)
                {
                    this.WZAdapterItem = adapterItem;
                    AdapterName_ = WZAdapterItem.IWZAdapter.SAdapter.Index.ToString();

                    if (AspectNameExists() || AnyAspectIsValid() == true)
                    {
                        AdapterIndex_ = (adapterItem.IWZAdapter.SAdapter.Index);
                        ret = true;
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Return true if any caste is in the list.
        /// </summary>
        /// <returns></returns>
        private bool AnyCasteIsValid()
        {
            // Tries each built caste in Tree_ order, leaving WZCasteItem and CasteName_ on the
            // last one tried; CasteName_ receives InstanceName here, not PersistentID.
            bool ret = false;
            foreach (object item in Tree_)
            {
                CasteItem casteItem = item as CasteItem;
                if (casteItem != null)
                {
                    this.WZCasteItem = casteItem;
                    CasteName_ = WZCasteItem.IWZCaste.InstanceName;
                    if (AnyAdapterIsValid())
                    {
                        ret = true;
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Replace the unlocalized default adapter names with their localized text.
        /// </summary>
        internal void ReplaceUnlocalizedDefaultName(ref string localizedAapterName)
        {
            try
            {
                string defaultAapterName = string.Empty;
                string tempStr = string.Empty;
                // Replacements repeat until no default token remains. Longer tokens are checked
                // before "default" because "default" is a prefix of all the others; matching it
                // first would damage them. An empty localized text, or one that holds a token
                // itself, stops the loop, so the loop cannot spin forever on a token that never
                // disappears.
                while (true)
                {
                    // Example: a name holding both "defaultcrt" and "default" has the CRT token
                    // replaced on the first pass and the bare token on the second; the third pass
                    // finds none and breaks.
                    if (-1 != localizedAapterName.IndexOf(DEFAULT_CRT_NAME))
                    {
                        defaultAapterName = DEFAULT_CRT_NAME;
                        tempStr = (string)this.StringHolder.lblstrDefault_CRT_Name.Text;
                    }
                    else if (-1 != localizedAapterName.IndexOf(DEFAULT_DFP_NAME))
                    {
                        defaultAapterName = DEFAULT_DFP_NAME;
                        tempStr = (string)this.StringHolder.lblstrDefault_DFP_Name.Text;
                    }
                    else if (-1 != localizedAapterName.IndexOf(DEFAULT_LCD_NAME))
                    {
                        defaultAapterName = DEFAULT_LCD_NAME;
                        tempStr = (string)this.StringHolder.lblstrDefault_LCD_Name.Text;
                    }
                    else if (-1 != localizedAapterName.IndexOf(DEFAULT_CV_NAME))
                    {
                        defaultAapterName = DEFAULT_CV_NAME;
                        tempStr = (string)this.StringHolder.lblstrDefault_CV_Name.Text;
                    }
                    else if (-1 != localizedAapterName.IndexOf(DEFAULT_TV_NAME))
                    {
                        defaultAapterName = DEFAULT_TV_NAME;
                        tempStr = (string)this.StringHolder.lblstrDefault_TV_Name.Text;
                    }
                    else if (-1 != localizedAapterName.IndexOf(DEFAULT_DEVICE_NAME))
                    {
                        defaultAapterName = DEFAULT_DEVICE_NAME;
                        tempStr = (string)this.StringHolder.lblstrDefault_DEVICE_Name.Text;
                    }
                    else
                    {
                        break;
                    }
                    // A null or empty localized text ends the loop, so that token and any after it
                    // stay unreplaced.
                    if (string.IsNullOrEmpty(tempStr))
                    {
                        break;
                    }
                    // String.Replace replaces every occurrence of the token at once, so one pass
                    // handles repeated copies.
                    localizedAapterName = localizedAapterName.Replace(defaultAapterName, tempStr);
                    // Every token starts with "default", so this one test detects replacement text
                    // that contains any token.
                    if (-1 != tempStr.IndexOf(DEFAULT_DEVICE_NAME))
                    {
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                // Because the parameter is by reference, replacements made before an exception
                // remain in the caller's string.
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Return true if the value of the variable CasteName_ matches any caste name in the list.
        /// Will update the relevant info.
        /// </summary>
        /// <returns></returns>
        private bool CasteNameExists()
        {
            // A null CasteName_ returns false without touching WZCasteItem; the comparison is
            // case-sensitive using the invariant culture.
            bool ret = false;
            if (CasteName_ != null)
            {
                foreach (object item in Tree_)
                {
                    CasteItem casteItem = item as CasteItem;
                    if (casteItem != null
                        // Only match against the PersistentID
                        && String.Compare(CasteName_, casteItem.IWZCaste.PersistentID,
							false, System.Globalization.CultureInfo.InvariantCulture) == 0)
                    {

                        this.WZCasteItem = casteItem;
                        ret = true;
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Return true if the value of variable AdapterName_ matches any adapter name in the list.
        /// Will update the relevant info.
        /// </summary>
        /// <returns></returns>
        private bool AdapterNameExists()
        {
            // Searches the adapters of the current WZCasteItem, so a caste must already be
            // selected; inactive adapters never match even when their Index equals AdapterName_.
            bool ret = false;
            if (AdapterName_ != null)
            {

                List<AdapterItem> adapterList = WZCasteItem.AdapterItems;
                foreach (AdapterItem adapterItem in adapterList)
                {
                    if (adapterItem != null
                        && adapterItem.IWZAdapter.SAdapter.Active == true
                        && String.Compare(AdapterName_, adapterItem.IWZAdapter.SAdapter.Index.ToString(),
						false, System.Globalization.CultureInfo.InvariantCulture) == 0)
                    {
                        this.WZAdapterItem = adapterItem;
                        AdapterIndex_ = (adapterItem.IWZAdapter.SAdapter.Index);
                        ret = true;
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Return true if the value of variable AspectName matches any aspect name in the list.
        /// Will update the relevant info.
        /// </summary>
        /// <returns></returns>
        private bool AspectNameExists()
        {
            // Searches the aspects of the current WZAdapterItem by PersistentID and, on a match,
            // updates AspectItem only, not AspectName.
            bool ret = false;
            if (AspectName != null)
            {
                List<IWZAspect> aspectList = WZAdapterItem.AspectItems;
                foreach (IWZAspect aspectItem in aspectList)
                {
                    if (aspectItem != null
                        // Only match against the PersistentID
                        && String.Compare(AspectName, aspectItem.PersistentID,
							false, System.Globalization.CultureInfo.InvariantCulture) == 0)
                    {
                        this.AspectItem = aspectItem;
                        ret = true;
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Update the bottom buttons based on the current step
        /// </summary>
        /// <param name="curStep_">current step</param>
        internal void UpdateButtonStatus(IStep curStep_)
        {
            // Step controls are expected to display
            // and configure navigation buttons themselves
            if (!(curStep_ is UserControl))
            {
                // Steps that are not UserControls cannot lay out these buttons, so Exit and
                // Advanced are hidden and Back is enabled here.
                btnExit.Visible = false;
                btnAdvanced.Visible = false;
                if (!btnBack.Enabled)
                {
                    btnBack.Enabled = true;
                }
            }

            // On the last step (NextStep null) Finish replaces Next; otherwise Next is shown and
            // enabled only when the step reports its next step is available.
            if (curStep_.NextStep == null)
            {
                btnNext.Visible = false;
                btnFinish.Visible = true;
                btnBack.Visible = true;
            }
            else
            {
                btnNext.Visible = true;
                btnFinish.Visible = false;
                btnBack.Visible = true;
                // Availability and the Start Over check below read the CurStep field, not the
                // argument; every caller in this class passes CurStep.
                if (!CurStep.NextStepIsAvailable)
                {
                    btnNext.Enabled = false;
                }
                else
                {
                    btnNext.Enabled = true;
                }
            }

            // Start Over is offered only when the step has a predecessor to undo.
            if (CurStep.PrevStep == null)
            {
                btnStartOver.Visible = false;
            }
            else
            {
                btnStartOver.Visible = true;
            }
        }

        /// <summary>
        /// destroy all the Client Wizard form(s) (Wz_SK_... etc)
        /// </summary>        
        private void DestroyWZAspectForm()
        {
            // Each aspect's Destroy_Client runs in its own try, so one failing aspect does not
            // stop the others from being destroyed.
            foreach (object casteObject in Tree_)
            {
                CasteItem casteItem = casteObject as CasteItem;
                if (casteItem != null)
                {
                    foreach (object adapterObj in casteItem.AdapterItems)
                    {
                        AdapterItem adapterItem = adapterObj as AdapterItem;
                        foreach (object aspectObj in adapterItem.AspectItems)
                        {
                            IWZAspect aspectItem = aspectObj as IWZAspect;
                            try
                            {
                                aspectItem.Destroy_Client();
                            }
                            catch (Exception e)
                            {
                                LogMessages.Exception(e, aspectItem.InstanceName + "Destroy_Client method failed");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Release the system under graphics caste branch
        /// </summary>
        /// <param name="casteItems_">the caste item of Graphics caste</param>
        private void DestroyTreeRoots(CasteItem[] casteItems_)
        {
            try
            {

                // i holds the array length and j walks from 0 up to it, nulling each slot before
                // releasing that caste's adapters.
                for (int i = casteItems_.Length, j = 0; j < i; j++)
                {
                    CasteItem casteItem = casteItems_[j];
                    casteItems_[j] = null;
                    if (casteItem != null)
                    {
                        foreach (object o in casteItem.AdapterItems)
                        {
                            AdapterItem ci = o as AdapterItem;
                            if (ci != null)
                            {
                                // Setting Built to false also clears the adapter's AspectItems and
                                // snapshots its SAdapter, through the property setter.
                                ci.Built = false;

                                // Detaches the adapter update handler that BuildTreeRoots
                                // attached, so no update reaches an item that has been released.
                                ci.IWZAdapter.ValueUpdated -= ci.MyNotifyAdapter;
                            }
                        }
                        casteItem.AdapterItems.Clear();
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e, "DestroyTreeRoots failed!");
            }
        }

        /// <summary>
        /// Cleanup the client wizard forms
        /// </summary>
        internal void CleanupWZForms()
        {
            // Walks IWZ_.CasteList rather than Tree_, so adapters skipped while building, such as
            // those not visible, also have their clients destroyed.
            int count = IWZ_.CasteList.Count;
            for (int i = 0; i < count; i++)
            {
                try
                {
                    XCasteBase xc = IWZ_.CasteList.Get(i);
                    if (xc == null)
                    {
                        continue;
                    }
                    IWZCaste iWZCaste = xc.RefCaste as IWZCaste;
                    if (iWZCaste == null)
                    {
                        continue;
                    }
                    int acount = iWZCaste.AdapterList.Count;
                    for (int j = 0; j < acount; j++)
                    {
                        try
                        {
                            // Each adapter is destroyed in its own try so one failure does not
                            // stop the rest; the caste's client is destroyed after all of its
                            // adapters.
                            IWZAdapter iWZAdapter = iWZCaste.AdapterList[j] as IWZAdapter;
                            if (iWZAdapter == null)
                            {
                                continue;
                            }
                            iWZAdapter.Destroy_Client();
                        }
                        catch (Exception e)
                        {
                            LogMessages.Exception(e, "Adapter");
                        }
                    }

                    try
                    {
                        iWZCaste.Destroy_Client();
                    }
                    catch (Exception e)
                    {
                        LogMessages.Exception(e, "caste");
                    }

                }
                catch (Exception e)
                {
                    LogMessages.Exception(e);  
                }
            }
        }

        private void DestroyTreeRoots()
        {

            // The tree's adapter handlers are detached first, then every caste and adapter client
            // is destroyed.
            DestroyTreeRoots(Tree_);            
            CleanupWZForms();
        }

        private void IWZ_Register()
        {
            if (!IWZ_Registered_)
            {
                // All five wizard events are attached as one group and marked with
                // IWZ_Registered_.
                IWZ_.ComponentExiting += ExitHandler_;
                IWZ_.ComponentUpdated += MyNotifyComponentUpdated_;
                IWZ_.ComponentChanges += MyNotifyComponentChanges_;
                IWZ_.LanguageChanged += MyNotifyLanguageChanged_;
                IWZ_.SkinMolting += MyNotifySkinMolting_;

                IWZ_Registered_ = true;
            }
        }

        private void IWZ_Unregister()
        {
            if (IWZ_Registered_)
            {
                IWZ_.ComponentExiting -= ExitHandler_;
                IWZ_.ComponentUpdated -= MyNotifyComponentUpdated_;
                IWZ_.ComponentChanges -= MyNotifyComponentChanges_;
                IWZ_.LanguageChanged -= MyNotifyLanguageChanged_;
                IWZ_.SkinMolting -= MyNotifySkinMolting_;
                IWZ_Registered_ = false;
            }
        }

        private void WizardForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
            try
            {
                // When the session is ending, unregistering, cancelling and teardown are skipped;
                // the static form reference is still cleared and the dashboard may still be
                // started.
                if (IWZ_.SessionEnding == false)
                {
                    IWZ_Unregister();

                    // Unless the form closes with DialogResult.OK, changes the component reports
                    // as unapplied are cancelled before teardown.
                    if (DialogResult != DialogResult.OK)
                    {
                        if (IComponent_ != null
                            && ((ICCAAFP)IComponent_).UnApplied() == true
                           )
                        {
                            IComponent_.Cancel();
                        }
                    }
                    CloseMe();
                }

                // From here on AdapterItem update handlers see no form and return at once.
                WizardForm.AdapterItem.WZForm = null;

                if (SwitchPressed)
                {
                    // hideSplashScreen is true unless Services.FALSE accepts the stored
                    // "HideSplashScreen" value.
                    bool hideSplashScreen = !Services.FALSE(Settings.ReadSetting(Wizard_Prefixes, "HideSplashScreen"));
                    if (hideSplashScreen)
                    {
                        // Starts the dashboard through CallMOM, adding "-hideSplashScreen" only
                        // when the setting asks for it.
                        Communications.CallMOM(new string[] { Start_Name, DASHBOARD, "-hideSplashScreen" });
                    }
                    else
                    {
                        Communications.CallMOM(new string[] { Start_Name, DASHBOARD });
                    }
                }
            }
            catch(Exception exc)
            {
                LogMessages.Exception(exc);
            }
        }

        /// <summary>
        /// Customizer FormClosing event worker
        /// Close tasks, destroy aspect forms and the tree
        /// </summary>        
        private void CloseMe()
        {
            // The task is discontinued first, then aspect clients are destroyed, and finally the
            // tree and the remaining clients.
            CloseTask();
            DestroyWZAspectForm();

            DestroyTreeRoots();
        }

        //*****************************************************
        /// <summary>
        /// Close current task
        /// </summary>
        //*****************************************************
        private void CloseTask()
        {
            // A null current task means nothing needs discontinuing.
            if (CurTask_ != null)
            {
                CurTask_.DiscontinueTask();
            }
        }

        /// <summary>
        /// popup a confirmation MsgBox that asks if switch to advanced view.
        /// </summary>
        /// <returns>true, to switch; false, not switch</returns>
        private bool SwitchToAdvancedView()
        {
            bool ret = true;
            bool temp = false;
            SwitchMsgBox messageBox = null;
            // When the dismissable "HideSwitchMsgBox" setting is set, no dialog appears and the
            // switch happens at once.
            if(! Settings.ReadDismissable(new string[] { "Wizard" },"HideSwitchMsgBox"))
            {
                messageBox = new SwitchMsgBox(this);
                if (messageBox != null)
                {
                    messageBox.ShowDialog(this);
                }
            }
            else
            {
                temp = true;
            }
            // The switch happens when the dialog was skipped or answered Yes; Close runs inside
            // this method, so callers see true after the form has started closing.
            if (temp == true ||
                DialogResult.Yes == messageBox.DialogResult)
            {
                SwitchPressed = true;
                Close();
            }
            else
            {
                // Any answer other than Yes leaves the form open and returns false, so the caller
                // decides what happens next.
                ret = false;
            }
            return ret;
        }

        //*****************************************************
        /// <summary>
        /// Switch to advanced View
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        //*****************************************************
        private void btnAdvanced_Click(object sender, EventArgs e)
        {
            // The result is ignored, so declining simply leaves the wizard where it was.
            SwitchToAdvancedView();
        }

        /// <summary>
        /// Exit the Wizard App.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event argument.</param>
        private void btnExit_Click(object sender, EventArgs e)
        {
            // Closing with the default DialogResult means WizardForm_Closing cancels any unapplied
            // component changes.
            Close();
        }

        /// <summary>
        /// Finish the wizard and exit wizard app.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event argument.</param>
        private void btnFinish_Click(object sender, EventArgs e)
        {
            // Close current step
            if (this.CurStep != null)
            {
                // Passing true hides the current step as completed, unlike Back and ReStart, which
                // pass false.
                this.CurStep.HideStep(CurTask_, true);
            }

			// A step whose NextStep is itself is shown again after finishing; any other step
			// returns the wizard to the selection page.
			if (CurStep != null
                && CurStep.NextStep == CurStep)
			{
				CurStep.ShowStep(CurTask_);
			}
			else
			{
				ReturnToSelectionPage();
			}
        }
        #endregion
        #region init

        /// <summary>
        /// Initialize the Windows Form Controls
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
            resources.ApplyResources(this.btnBack, "btnBack");
            this.btnBack.Name = "btnBack";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            resources.ApplyResources(this.btnExit, "btnExit");
            this.btnExit.Name = "btnExit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            this.lblSeperator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSeperator.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblSeperator, "lblSeperator");
            this.lblSeperator.Name = "lblSeperator";
            resources.ApplyResources(this.panelPlugIn, "panelPlugIn");
            this.panelPlugIn.Name = "panelPlugIn";
            resources.ApplyResources(this.btnAdvanced, "btnAdvanced");
            this.btnAdvanced.Name = "btnAdvanced";
            this.btnAdvanced.Click += new System.EventHandler(this.btnAdvanced_Click);
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Name = "btnNext";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            resources.ApplyResources(this.btnFinish, "btnFinish");
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            resources.ApplyResources(this.btnStartOver, "btnStartOver");
            this.btnStartOver.Name = "btnStartOver";
            this.btnStartOver.Click += new System.EventHandler(this.btnStartOver_Click);
            this.lblCurAdapterName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblCurAdapterName, "lblCurAdapterName");
            this.lblCurAdapterName.Name = "lblCurAdapterName";
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.lblCaption.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblCaption, "lblCaption");
            this.lblCaption.Name = "lblCaption";
            resources.ApplyResources(this.lblDetails, "lblDetails");
            this.lblDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblDetails.Name = "lblDetails";
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.pbBanner);
            this.panel2.Controls.Add(this.lblCaption);
            this.panel2.Controls.Add(this.lblDetails);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            resources.ApplyResources(this.pbBanner, "pbBanner");
            this.pbBanner.Name = "pbBanner";
            this.pbBanner.TabStop = false;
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

        #endregion


        #region Caste packages

        /// <summary>
        /// structure that includes caste and adapter arrays(AdapterItems).
        /// </summary>
        internal class CasteItem
        {
            #region Fields

            /// <summary>
            /// Built by BuildTreeRoots; AdapterItems capacity is the caste's adapter count, but
            /// adapters that are null or not visible are never added.
            /// </summary>
            internal readonly IWZCaste IWZCaste;
            internal readonly List<AdapterItem> AdapterItems;
            #endregion

            #region Construction

            internal CasteItem(IWZCaste iWZCaste, int acount)
            {
                if (iWZCaste == null)
                {
                    LogMessages.ReportNullArgumentAndThrowException(nameof(iWZCaste));
                }
                IWZCaste = iWZCaste;
                // A null caste is reported before the fields are set.
                AdapterItems = new List<AdapterItem>(acount);
            }
            #endregion

        }

        /// <summary>
        /// structure that includes adapter and attached aspect arrays(AspectItems). Also includes the built flag
        /// </summary>
        internal class AdapterItem
        {
            #region Synchronization

            /// <summary>
            /// Lock object that serializes adapter value updates for this item, because the handler
            /// reads and writes OldSAdapter_, Built_ and AspectItems.
            /// </summary>
            private object AdapterUpdateObject = new object();

            #endregion

            #region Private

            #region Fields

            /// <summary>
            /// Last adapter snapshot seen by this item; update handling compares new values against
            /// it with IsNewerThan and IsInNewActiveState.
            /// </summary>
            private SAdapter OldSAdapter_;

            private bool Built_;

            /// <summary>
            /// Set once a block message has been started for this item, so repeated updates do not
            /// open it again.
            /// </summary>
            private bool ShowingBlockMsg_;

            #endregion

            #endregion

            #region Internal

            /// <summary>
            /// Setting true snapshots the current SAdapter; if reading it throws, the setter calls
            /// itself with false. Setting false clears AspectItems and, even if clearing throws,
            /// still snapshots the adapter and clears the flag.
            /// </summary>
            internal bool Built
            {
                get { return Built_; }
                set
                {
                    if (value == true)
                    {
                        try
                        {
                            OldSAdapter_ = IWZAdapter.SAdapter;
                            Built_ = true;
                        }
                        catch
                        {
                            this.Built = false;
                        }
                    }
                    else
                    {
                        try
                        {
                            AspectItems.Clear();
                        }
                        finally
                        {
                            OldSAdapter_ = IWZAdapter.SAdapter;
                            Built_ = false;
                        }
                    }
                }
            }

            internal readonly IWZAdapter IWZAdapter;
            internal readonly List<IWZAspect> AspectItems;
            internal readonly NotifyCCAA MyNotifyAdapter;

            /// <summary>
            /// One form reference shared by every AdapterItem; it is volatile because adapter
            /// update handlers read it while the UI thread sets and clears it.
            /// </summary>
            internal static volatile WizardForm WZForm = null;

            #endregion

            #region Construction

            internal AdapterItem(IWZAdapter iWZAdapter, int count)
            {
                if (iWZAdapter == null)
                {
                    LogMessages.ReportNullArgumentAndThrowException("iWZAdapter");
                }

                // The handler is created here, but BuildTreeRoots attaches it to ValueUpdated and
                // DestroyTreeRoots detaches it.
                MyNotifyAdapter = new NotifyCCAA(IWZAdapter_AdapterValueUpdated);
                IWZAdapter = iWZAdapter;
                AspectItems = new List<IWZAspect>(count);

                this.Built_ = false;
            }

            #endregion

            /// <summary>
            /// Check any aspect within a graphcis adapter which is in "Wizard" uiStyle.
            /// </summary>
            /// <returns></returns>
            private bool CheckAnyWZAspectAvailable()
            {
                // Walks IWZ_.CasteList from the form, not Tree_, and returns true at the first
                // non-null aspect in any caste or adapter, visible or not; exceptions at each
                // level are logged and the search continues.
                bool aspectFound = false;

                int _casteCount = WZForm.IWZ_.CasteList.Count;
                for (int i = 0; i < _casteCount; i++)
                {
                    string casteName = "Unknown";
                    try
                    {
                        XCasteBase xc = WZForm.IWZ_.CasteList.Get(i);
                        if (xc == null)
                        {
                            continue;
                        }
                        IWZCaste iWZCaste = xc.RefCaste as IWZCaste;
                        if (iWZCaste == null)
                        {
                            continue;
                        }

                        casteName = iWZCaste.PersistentID;

                        int acount = iWZCaste.AdapterList.Count;
                        for (int j = 0; j < acount; j++)
                        {
                            string adpName = "UNKNOWN";
                            try
                            {
                                IWZAdapter iWZAdapter = iWZCaste.AdapterList[j] as IWZAdapter;
                                if (iWZAdapter == null)
                                {
                                    continue;
                                }

                                int _aspectCount = iWZAdapter.AspectList.Count;
                                for (int k = 0; k < _aspectCount; k++)
                                {
                                    String aspectName = "UNKNOWN";
                                    try
                                    {
                                        IWZAspect iWZAspect = iWZAdapter.AspectList[k] as IWZAspect;
                                        if (iWZAspect == null)
                                        {
                                            continue;
                                        }

                                        aspectFound = true;
                                        break; // found a valid aspect!

                                    }
                                    catch (Exception e)
                                    {
                                        LogMessages.Exception(e, "Failed on " + aspectName);
                                    }
                                }

                                // The inner break leaves only the aspect loop, so each outer loop
                                // checks the flag and breaks in turn.
                                if (aspectFound == true)
                                {
                                    break;// found a valid aspect!
                                }
                            }
                            catch (Exception e)
                            {
                                LogMessages.Exception(e, "Failed on " + adpName);
                            }
                        }

                        if (aspectFound == true)
                        {
                            break;// found a valid aspect!
                        }

                    }
                    catch (Exception e)
                    {
                        LogMessages.Exception(e, "Failed on " + casteName);
                    }
                }

                return aspectFound;
            }

            /// <summary>
            /// Aspect refresh when AdapterValue updated
            /// </summary>
            /// <param name="newSCCAA"></param>
            private void IWZAdapter_AdapterValueUpdated(INamed sender, SCCAA newSCCAA)
            {
                // Updates arriving before Load completes or after the form has closed are ignored.
                if (WZForm == null || !WZForm.FormLoaded)
                    return;

                lock (AdapterUpdateObject)
                {
                    SAdapter sAdapter = newSCCAA as SAdapter;

                    // A detached adapter only updates the snapshot; aspects stay as they are.
                    if (sAdapter.Present == false)
                    {
                        // Adapter has been detached -- set OldSAdapter_ to newSCCAA
                        OldSAdapter_ = sAdapter;

                        return;
                    }

                    // Sometimes the new adapter value is older than the current one
                    // so we don't want to rebuild at that point.
                    if (sAdapter.IsNewerThan(OldSAdapter_))
                    {
                        bool isInNewActiveState;

                        // The remaining work happens only when the new value is newer than the
                        // snapshot and reports a new active state; a newer value without one only
                        // updates the snapshot, and an older value changes nothing.
                        isInNewActiveState = sAdapter.IsInNewActiveState(OldSAdapter_);
                        if (isInNewActiveState == true)
                        {
                            // When no aspect exists anywhere, the form is closed and a block
                            // message is shown on a separate thread, using the skin read before
                            // closing.
                            if (this.CheckAnyWZAspectAvailable() == false && ShowingBlockMsg_ == false)
                            {
                                ShowingBlockMsg_ = true;
                                Flesh skin = WZForm.IWZ_.Skin;
                                WZForm.Close();
                                Thread blockThread = new Thread(new ParameterizedThreadStart(OpenBlockMessage));
                                blockThread.Start(skin);
                                return;
                            }

                            // Assigned through the field, so the property setter's clearing and
                            // snapshot do not run here.
                            this.Built_ = false;

                            // Aspects are initialized into the panels only when the adapter is
                            // both Active and VisibleToPRIRETIA; otherwise each aspect's client is
                            // destroyed and the aspect is not re-added.
                            bool isInNewActiveAndVisibleState = (sAdapter.Active == true && sAdapter.VisibleToPRIRETIA == true);
                            try
                            {
                                List<HAspect> aspectList = IWZAdapter.AspectList;
                                int aspectCount = aspectList.Count;

                                AspectItems.Clear();
                                for (int j = 0; j < aspectCount; j++)
                                {
                                    IWZAspect iWZAspect = aspectList[j] as IWZAspect;
                                    if (iWZAspect == null)
                                    {
                                        continue;
                                    }

                                    try
                                    {
                                        if (isInNewActiveAndVisibleState == true)
                                        {
                                            // "InfoCentre" aspects go into the task selection
                                            // page's panel, if that page exists, and all others
                                            // into panelPlugIn, matching BuildTreeRoots.
                                            if (iWZAspect.InstanceName == "InfoCentre")
                                            {
                                                if (WZForm.TaskSelPage_ != null)
                                                {
                                                    iWZAspect.Initialize_Client(WZForm.TaskSelPage_.plugInPanel);
                                                }
                                            }
                                            else
                                            {
                                                iWZAspect.Initialize_Client(WZForm.panelPlugIn);
                                            }

                                            AspectItems.Add(iWZAspect);
                                        }
                                        else
                                        {
                                            iWZAspect.Destroy_Client(); // Clear out our aspects, if we're not showing.
                                        }
                                    }
                                    catch (Exception exc)
                                    {
                                        LogMessages.Exception(exc, iWZAspect.InstanceName + "Initialize_Client method failed");
                                    }
                                }
                                // When this adapter became inactive or invisible and
                                // AnyAdapterIsValid finds no usable adapter in the current caste,
                                // every client form is destroyed and the task page panel is
                                // emptied; the check itself also moves WZAdapterItem.
                                if ((isInNewActiveAndVisibleState == false)
                                    && (WZForm != null)
                                    && (WZForm.AnyAdapterIsValid() == false)
                                   )
                                {
                                    // Cleanup any previous adapter from the old dynamic GPU switch.
                                    WZForm.CleanupWZForms();

                                    if (WZForm.TaskSelPage_ != null)
                                    {
                                        WZForm.TaskSelPage_.plugInPanel.Controls.Clear();
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                LogMessages.Exception(e, "Handling IWZAdapter_AdapterValueUpdated event failed!");

                                Built_ = false;
                            }

                            // The snapshot moves forward even when rebuilding failed, so the same
                            // update is not treated as new again.
                            OldSAdapter_ = sAdapter;

                            // Lets the form decide whether the running task survives this adapter
                            // change.
                            WZForm.ValidateCurTask(sAdapter);
                        }
                        else
                        {
                            OldSAdapter_ = sAdapter;
                        }
                    }
                }
            }
            private void OpenBlockMessage(object obj)
            {
                // Runs on its own thread; the dialog is topmost, centered and modal to that
                // thread, and is disposed when closed.
                Flesh skin_ = obj as Flesh;
                using (NotSupportWarningMsgBox blockWindow = new NotSupportWarningMsgBox(skin_))
                {
                    blockWindow.TopMost = true;
                    blockWindow.StartPosition = FormStartPosition.CenterScreen;
                    blockWindow.ShowDialog();
                }
            }
        }

        #endregion
        System.ComponentModel.IContainer components;
        private Label lblSeperator;
        private Label lblCaption;
        private Label lblDetails;
        private Panel panel2;
        private Label label1;
        internal PictureBox pbBanner;
        internal Label lblCurAdapterName;
        internal Button btnBack;
        internal Button btnNext;
        internal Button btnFinish;
        internal Button btnAdvanced;
        internal Button btnExit;
        internal Button btnStartOver;
        /// <summary>
        /// Parent panel for every aspect client except "InfoCentre".
        /// </summary>
        public Panel panelPlugIn;
        internal bool SetInitialView(String casteN, String adapterN, String aspectN)
        {
            bool forced = false;
            // Both forced values are reset on every call; an empty or null argument leaves its
            // default in place. A caste name is where FindAspect looks first.
            ForceShowAdapter = "-1";
            ForceShowAspect = String.Empty;
            if (!String.IsNullOrEmpty(casteN))
            {
                CasteName_ = casteN;
            }
            // Only a forced adapter or aspect makes the result true; a caste name alone returns
            // false. Forced values shape the first page only when set before Load runs ShowWZPage.
            if (adapterN != null && !adapterN.Equals(String.Empty))
            {
                ForceShowAdapter = adapterN;
                forced = true;
            }
            if (aspectN != null && !aspectN.Equals(String.Empty))
            {
                ForceShowAspect = aspectN;
                forced = true;
            }
            return forced;
        }
        /// <summary>
        /// Builds under caste branch all built in structures that include all the UI info.
        /// (build the Tree)
        /// </summary>
        private void BuildTreeRoots()
        {
            XCasteBase xc;
            int casteCount = IWZ_.CasteList.Count;
            // Sized to the caste count; the slot for an entry that is skipped or fails stays null.
            Tree_ = new CasteItem[casteCount];
            for (int i = 0; i < casteCount; i++)
            {
                String itemName = "Unknown";
                try
                {
                    xc = IWZ_.CasteList.Get(i);
                    if (xc == null)
                    {
                        continue;
                    }
                    IWZCaste iWZCaste = xc.RefCaste as IWZCaste;
                    if (iWZCaste == null)
                    {
                        continue;
                    }
                    // itemName is set only after Initialize_Client succeeds, so a failure there is
                    // logged as "Unknown".
                    iWZCaste.Initialize_Client();
                    itemName = iWZCaste.PersistentID;
                    int acount = iWZCaste.AdapterList.Count;
                    // WZCasteItem is overwritten for each caste, so after the loop it refers to
                    // the last caste built, which Load relies on.
                    WZCasteItem = new CasteItem(iWZCaste, acount);
                    Tree_[i] = WZCasteItem;

                    if (GRAPHICS == iWZCaste.PersistentID)
                    {
                        WZGraphicsGasteItem = WZCasteItem;
                    }

                    for (int j = 0; j < acount; j++)
                    {
                        String adpName = "UNKNOWN";
                        try
                        {
                            IWZAdapter iWZAdapter = iWZCaste.AdapterList[j] as IWZAdapter;
                            if (iWZAdapter == null)
                            {
                                continue;
                            }

                            // If it's not Visible to PRIRETIA, then don't fret over it.
                            if (iWZAdapter.SAdapter.VisibleToPRIRETIA == false)
                            {
                                continue;
                            }
                            
                            // Only visible adapters reach this point; adapters that are not
                            // visible get no AdapterItem, no client and no update handler.
                            iWZAdapter.Initialize_Client();

                            int acount2 = iWZAdapter.AspectList.Count;
                            AdapterItem adapterItem = new AdapterItem(iWZAdapter, acount2);

                            // The adapter item is added before its aspects, so it stays in the
                            // tree even when every aspect fails.
                            WZCasteItem.AdapterItems.Add(adapterItem);
                            for (int k = 0; k < acount2; k++)
                            {
                                String aspectName = "UNKNOWN";
                                try
                                {
                                    IWZAspect iWZAspect = iWZAdapter.AspectList[k] as IWZAspect;
                                    if (iWZAspect == null)
                                    {
                                        continue;
                                    }

                                    try
                                    {
                                        if (iWZAspect.InstanceName == "InfoCentre")
                                        {
                                            // The task selection page is created on the first
                                            // "InfoCentre" aspect so it has a panel to host it;
                                            // ShowWZPage reuses this instance.
                                            if (TaskSelPage_ == null)
                                            {
                                                TaskSelPage_ = new TaskSelectionPage(this);
                                            }
                                            iWZAspect.Initialize_Client(TaskSelPage_.plugInPanel);
                                        }
                                        else
                                        {
                                            iWZAspect.Initialize_Client(panelPlugIn);
                                        }
                                        adapterItem.AspectItems.Add(iWZAspect);
                                    }

                                    catch (Exception exc)
                                    {
                                        // An aspect whose client fails to initialize is logged and
                                        // left out of AspectItems.
                                        LogMessages.Exception(exc, iWZAspect.InstanceName + "Initialize_Client method failed");
                                        continue;
                                    }
                                }
                                catch (Exception e2)
                                {
                                    LogMessages.Exception(e2, "Failed on " + aspectName);
                                }
                            }

                            // The update handler is attached only after all aspects are processed,
                            // and not at all if an earlier step for this adapter threw.
                            iWZAdapter.ValueUpdated += adapterItem.MyNotifyAdapter;
                        }
                        catch (Exception e1)
                        {
                            LogMessages.Exception(e1, "Failed on " + adpName);
                        }
                    }
                }
                catch (Exception e)
                {
                    LogMessages.Exception(e, "Failed on " + itemName);
                }
            }
        }
        /// <summary>
        /// Show either the welcome page or the task selection page as the first step.
        /// </summary>
        private void ShowWZPage()
        {
            PackageInfo pinfo = Settings.ReadPackage(CORE_STATIC);
            // Settings are read only when the core package has a location; otherwise both the
            // welcome page and the Advanced button are hidden.
            if (pinfo.Location != null && !pinfo.Location.Equals(string.Empty))
            {
                HideAdvancedButton = Services.TRUE(Settings.ReadSetting(Wizard_Prefixes, "HideAdvancedButton"));
                HideWelcomePage_ = Services.TRUE(Settings.ReadSetting(Wizard_Prefixes, "HideWelcomePage"));
            }
            else
            {
                this.HideWelcomePage_ = true;
                this.HideAdvancedButton = true;
            }
            if (TaskSelPage_ == null)
            {
                TaskSelPage_ = new TaskSelectionPage(this);
            }

            // Depending on the admin settings, the first page shown is either
            // the task selection page or the welcome page
            // Set the Step objects instaniated accordingly
            SelStep = (IStep)TaskSelPage_;

            // A forced adapter or aspect also skips the welcome page, even when the setting would
            // show it.
            if (HideWelcomePage_ || ForceShowAspect != String.Empty || ForceShowAdapter != "-1")
            {
                // Hide welcome page
                // Disable back navigation on task selection page
                // (so back button doesn't take user to welcome page)
                btnBack.Enabled = false;

                CurStep = (IStep)SelStep;
                PrevStep = null;
                int tmpAdap = -1;
                // TryParse accepts the default "-1", so with only HideWelcomePage_ set the page
                // still gets SetForceShowView(-1, ""). A non-numeric adapter with no aspect skips
                // the call; with an aspect, tmpAdap is 0, since TryParse sets 0 on failure.
                if (Int32.TryParse(ForceShowAdapter, out tmpAdap) || ForceShowAspect != String.Empty)
                {
                    TaskSelPage_.SetForceShowView(tmpAdap, ForceShowAspect);
                }

            }
            else
            {
                // Show welcome page UI
                WelcomePage_ = new WelcomePage(this);
                WelStep = (IStep)WelcomePage_;
                CurStep = (IStep)WelStep;
            }
            CurStep.PrepareStep();
            // No task exists yet, so the first step is shown with null.
            CurStep.ShowStep(null);  //first step
        }

        /// <summary>
        /// the implementation of Next button.
        /// </summary>
        internal void Next()
        {
            if (CurStep != null)
            {
                // The welcome page is not hidden until a next step is known to exist, so it stays
                // visible if there is none.
                if (CurStep.InstanceName != "WelcomePage")
                {
                    this.CurStep.HideStep(CurTask_, true);
                }
                PrevStep = CurStep;
                CurStep = CurStep.NextStep;
                if (CurStep != null)
                {
                    if (PrevStep.InstanceName == "WelcomePage")
                    {
                        PrevStep.HideStep(CurTask_, true);
                    }
                    CurStep.PrepareStep();
                    CurStep.ShowStep(CurTask_);

                    // Top area of the new step has to be set up,
                    if (CurTask_ == null)
                    {
                        // With no task chosen the user is offered the advanced view; either answer
                        // closes the form, since accepting closes it inside SwitchToAdvancedView.
                        if (SwitchToAdvancedView() == false)
                        {
                            Close();
                        }
                    }
                    else
                    {
                        SetupTopArea();
                        // Update bottom buttons except when new step is a UserControl
                        if (!(CurStep is UserControl))
                        {
                            UpdateButtonStatus(CurStep);
                        }
                    }
                }
                else
                {
                    // With no step after the welcome page, the wizard stays on it and offers the
                    // advanced view, showing the welcome page again if declined.
                    if (PrevStep.InstanceName == "WelcomePage")
                    {
                        CurStep = PrevStep;
                        PrevStep = null;
                        if (SwitchToAdvancedView() == false)
                        {
                            if (CurStep != null)
                            {
                                CurStep.ShowStep(CurTask_);
                            }
                        }
                    }
                    // For other steps the current step is restored, so CurStep is not left null.
                    if (CurStep == null)
                    {
                        CurStep = PrevStep;
                    }
                }
            }
        }

        /// <summary>
        /// Find and select the aspect that matching all the preset strings.
        /// CasteName: Graphics caste
        /// AdapterName: user setting adapter name after pressing startover button
        /// AspectName: aspect name matches the ForceseShowAspect
        /// </summary>        
        internal void FindAspect()
        {
            // Preference order: the named adapter of the named caste, then the first usable
            // adapter of that caste, each trying the named aspect before any aspect, and finally
            // any caste with a usable adapter and aspect. A failed earlier attempt may leave
            // WZAdapterItem changed before the next one runs.
            if (this.CasteNameExists())
            {
                if (this.AdapterNameExists())
                {
                    if (this.AspectNameExists())
                        return;

                    if (this.AnyAspectIsValid())
                        return;
                }
                if (this.AnyAdapterIsValid())
                {
                    if (this.AspectNameExists())
                        return;

                    if (this.AnyAspectIsValid())
                        return;
                }
            }

            // none of the above - just try to find
            // any valid adapter|aspect pair
            this.AnyCasteIsValid();
        }


        /// <summary>
        /// Handle the adapter combo box selected index changed events
        /// Will configure the step control when the selected index point to a different adapter item
        /// </summary>
        /// <param name="selectedIdx">the selected index</param>
        internal void HandleAdapterSelChanged(int selectedIdx)
        {
            // Finds the position of selectedIdx in PhyAdapterIdx. Example: [0, -1, 1] with
            // selectedIdx 1 gives position 2, the third graphics adapter item; if the value is
            // absent the position equals the count and the list indexer throws.
            int idx = 0;
            foreach (int i in PhyAdapterIdx)
            {
                if (i == selectedIdx)
                {
                    break;
                }

                idx++;
            }

            this.WZAdapterItem = (AdapterItem)WZGraphicsGasteItem.AdapterItems[idx];
            AdapterName_ = WZAdapterItem.IWZAdapter.SAdapter.Index.ToString();
            SetCurAdapter(idx);
        }

        /// <summary>
        /// Show or hide the current adapter name.
        /// </summary>
        /// <param name="hide_">true to hide the adapter name</param>
        internal void HideAdapterText(bool hide_)
        {
            lblCurAdapterName.Visible = !hide_;
            // The text is refreshed only when it will be visible and an adapter is selected.
            if (lblCurAdapterName.Visible && WZAdapterItem != null)
            {
                lblCurAdapterName.Text = PreStr_ + WZAdapterItem.IWZAdapter.PersistentID;
            }
        }

        /// <summary>  display the curent adapter information. </summary>
        /// <param name="selectedIdx">the selected adapter index</param>
        internal void SetCurAdapter(int selectedIdx)
        {            
            // The label comes from WZAdapterItem, which callers set first; selectedIdx is not
            // read.
            lblCurAdapterName.Text = PreStr_ + WZAdapterItem.IWZAdapter.PersistentID;
        }
        /// <summary>
        /// For the sake of safety, Wizard will be totally refreshed when it's in taskPage and there's an
        /// adapter switch.
        /// @param sAdapter - SAdapter.
        /// @return void.
        /// </summary>
        internal void ValidateCurTask(SAdapter sAdapter)
        {
            // During a task the wizard restarts only when there is no task, or when the update is
            // for the task's own adapter and that adapter is now inactive; any other update just
            // sets RefreshLater.
            if (PerformingTask == true)
            {
                if (
                    CurTask_ == null
                  || 
                  (
                    sAdapter.Index == CurTask_.IWZAspect.Adapter.SAdapter.Index
                    && CurTask_.IWZAspect.Adapter.SAdapter.Active == false
                  )
                   )
                {
                    // Fall back into selection page when
                    // 1 - no task info
                    // 2 - current active dGPU is detached.
                    this.ReStart();

                    // ReStart runs while PerformingTask is still true; it is cleared afterwards,
                    // before the task list is repopulated.
                    PerformingTask = false;
                    if (TaskSelPage_ != null)
                    {
                        TaskSelPage_.PopulateUI();
                    }
                }
                else
                {
                    this.RefreshLater = true;
                }
            }
            else
            {
                // With no task running, the task list is simply rebuilt for the new adapter state.
                if (TaskSelPage_ != null)
                {
                    TaskSelPage_.PopulateUI();
                }
            }
        }

        /// <summary>
        /// restart the whole wizard.
        /// </summary>
        internal void ReStart()
        {
            // The step is hidden as not completed, and the component is cancelled whenever a step
            // exists, without the unapplied check that Back makes.
            if (CurStep != null)
            {
                this.CurStep.HideStep(CurTask_, false);
                if (IComponent_ != null)
                {
                    IComponent_.Cancel();
                }
            }

            ReturnToSelectionPage();
        }

        /// <summary>
        /// Set the top area of the wizard (banner, caption, summary)
        /// </summary>
        internal void SetupTopArea()
        {
            // UserControl steps manage their own top area and are left alone here.
            if (CurStep != null && !(CurStep is UserControl))
            {
                // The image always comes from StringHolder; the step's Banner only decides whether
                // it is set.
                if (CurStep.Banner != null)
                {
                    this.pbBanner.Image = this.StringHolder.pbBanner.Image;
                }
                this.lblCaption.Text = CurStep.Title;
                // OR-ing Bold into the existing style leaves it unchanged when repeated, though
                // each call creates a new Font.
                this.lblCaption.Font = new Font(lblCaption.Font, lblCaption.Font.Style | FontStyle.Bold);

                // Only the first description entry is shown.
                lblDetails.Text = CurStep.Description[0];
            }
        }

        internal int GetNumOfPhysicalAdapter()
        {
            PhyAdapterNum = 0;
            try
            {
                if (WZGraphicsGasteItem != null)
                {
                    int[] actAdapterItemIdx = null;
                    List<int> enabledCousins = new List<int>();

                    int actAdapterItemCount = 0;
                    actAdapterItemIdx = new int[WZGraphicsGasteItem.AdapterItems.Count];
                    PhyAdapterIdx.Clear();

                    foreach (AdapterItem adapterItem in WZGraphicsGasteItem.AdapterItems)
                    {
                        // Null or inactive items get -1 in PhyAdapterIdx but still advance the
                        // position counter, keeping PhyAdapterIdx aligned with AdapterItems.
                        if (adapterItem == null || adapterItem.IWZAdapter.SAdapter.Active == false)
                        {
                            PhyAdapterIdx.Add(-1);
                            ++actAdapterItemCount;

                            continue;
                        }

                        actAdapterItemIdx[actAdapterItemCount] = actAdapterItemCount;

                        // The first position always starts a new physical adapter; a later active
                        // item does too when it has no enabled cousins, or when any cousin number
                        // is above its position.
                        if (actAdapterItemCount != 0)
                        {
                            (WZGraphicsGasteItem.IWZCaste.SCaste.ICaste as IGraphicsCaste).GetEnabledCousins(adapterItem.IWZAdapter.SAdapter.Index, out enabledCousins);

                            if (enabledCousins.Count == 0)
                            {
                                PhyAdapterNum = PhyAdapterNum + 1;
                            }
                            else
                            {
                                for (int i = 0; i < enabledCousins.Count; i++)
                                {
                                    // Example with three active items: item 0 counts as 1; item 1
                                    // has cousins [0], none above 1, so it shares number 0; item 2
                                    // has none and counts as 2. PhyAdapterIdx becomes [0, 0, 1]
                                    // and the result is 2.
                                    if (enabledCousins[i] > actAdapterItemCount)
                                    {
                                        PhyAdapterNum = PhyAdapterNum + 1;
                                        break;
                                    }

                                    continue;
                                }
                            }
                        }
                        else
                        {
                            PhyAdapterNum = PhyAdapterNum + 1;
                        }

                        PhyAdapterIdx.Add(PhyAdapterNum - 1);

                        ++actAdapterItemCount;
                    }
                }
                else
                {
                    // With no graphics caste, or after any exception (including a caste that is
                    // not an IGraphicsCaste), the count is 1.
                    PhyAdapterNum = 1;
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);

                PhyAdapterNum = 1;
            }

            return PhyAdapterNum;
        }


        #region IWZForm Members

        /// <summary>
        /// Pass a picture box to the skinner
        /// </summary>
        public void ReSkinPictureBox(PictureBox pictureBox)
        {
            if (Skinner.Initialized)
            {
                // Skinning requests are dropped while Skinner is not initialized.
                Skinner.PassPictureBoxForSkinning(pictureBox);
            }
        }

        /// <summary>
        /// Keep the skinner from overriding the font of the control
        /// </summary>
        public void FixUnicodeTextOnControl(Control control)
        {
            if (Skinner.Initialized)
            {
                // Passes the control's handle as an int to the skinner, only when the skinner is
                // initialized.
                Skinner.PreventFontOverride(control.Handle.ToInt32());
            }
        }

        /// <summary>
        /// Add a tool tip to the control
        /// </summary>
        public void AddToolTip(Control control, string tip)
        {
            if (ToolTip_ != null)
            {
                ToolTip_.SetToolTip(control, tip);
            }
        }

        /// <summary>
        /// Force restart the wizard
        /// </summary>
        public void StartOver()
        {
            ReStart();
        }

        /// <summary>
        /// Update the task selection UI
        /// </summary>
        public void UpdateTask()
        {
            if (TaskSelPage_ != null)
            {
                TaskSelPage_.PopulateUI();
            }
        }

        /// <summary>
        /// Update the current UI step
        /// </summary>
        public void UpdateStep()
        {
            try
            {
                // Refreshes the step, then the top area, then the buttons; any exception,
                // including a null CurStep, is logged.
                this.CurStep.UpdateStep();
                this.SetupTopArea();
                UpdateButtonStatus(CurStep);
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }
        #endregion

        #region
        /// <summary>
        /// Runs the specified run.
        /// </summary>
        /// <param name="run">The run.</param>
        /// <param name="cleanUp">The clean up.</param>
        public void Run(WorkerThread run, WorkerThread cleanUp)
        {
            Thread cleanUpThread = null;
            try
            {
                // Set before the cleanup thread starts, so CleanUp sees the worker it should run.
                cleanUpWT_ = cleanUp;
                cleanUpThread = new Thread(CleanUp);

                // The cleanup thread is a background MTA thread with the caller's cultures, so
                // localized output matches and it does not keep the process alive.
                cleanUpThread.SetApartmentState(ApartmentState.MTA);
                Thread source = Thread.CurrentThread;
                cleanUpThread.CurrentCulture = source.CurrentCulture;
                cleanUpThread.CurrentUICulture = source.CurrentUICulture;
                cleanUpThread.IsBackground = true;
                cleanUpThread.Name = "CleanUp";
                cleanUpThread.Start();
                // The form is disabled while run executes synchronously on the calling thread and
                // re-enabled in finally, whatever run does.
                WZUI.IWZForm.Form.Enabled = false;
                run.Invoke();
            }
            catch (Exception exc)
            {
                LogMessages.Exception(exc);
            }
            finally
            {
                try
                {
                    WZUI.IWZForm.Form.Enabled = true;
                }
                catch
                {
                }
                try
                {
                    // If run returns first, a cleanup thread that is still waiting is aborted, so
                    // cleanUp runs only when run takes longer than the wait.
                    if (cleanUpThread != null
                        && cleanUpThread.IsAlive == true)
                    {
                        cleanUpThread.Abort();
                    }
                }
                catch
                {
                }
            }
        }

        private void CleanUp()
        {
            try
            {
                if (cleanUpWT_ != null)
                {
                    WorkerThread wt = cleanUpWT_;

                    // 600 waits of 100 ms give about 60 seconds before the cleanup worker is
                    // invoked; any exception is swallowed.
                    for (int i = 0; i < 600; i += 1)
                    {
                        Thread.Sleep(100);
                        Application.DoEvents();
                    }
                    wt.Invoke();
                }
            }
            catch
            {
            }
        }




        /// <summary>
        /// Shared between Run, on the calling thread, and CleanUp, on the cleanup thread.
        /// </summary>
        private WorkerThread cleanUpWT_;

        /// <summary>
        /// Backing field for CurTask; the class's own methods use it directly, bypassing the
        /// PerformingTask guard.
        /// </summary>
        private ITask CurTask_;

        #endregion

        private void SubscribeTimeStampHandler()
        {
			// The handler is attached only when the "StartUpTimeStamps" setting under
			// "Performance" is non-empty.
			string tmp = Settings.ReadSetting(new string[] { "Performance" }, "StartUpTimeStamps");
            if (!String.IsNullOrEmpty(tmp))
            {
                Application.Idle += new EventHandler(OnWizardPageActivated);
            }
        }

        private void OnWizardPageActivated(Object source, EventArgs e)
        {
			// Startup time is read from the Wizard's clientStartTime start time, so the cast
			// assumes IWZ_ is always the Wizard passed to the constructor, which it is because
			// both fields are set from the same argument.
			TimeSpan longest = DateTime.Now - ((Wizard)IWZ_).clientStartTime;
			// Removing a new delegate instance works because delegates with the same target and
			// method compare equal, so the time is recorded only on the first idle.
			Application.Idle -= new EventHandler(OnWizardPageActivated);
			String[] pre = new string[] { "Runtime" };
			// Stores the elapsed startup time in seconds under "WizardStartUp".
			Settings.WriteSetting(pre, "WizardStartUp", longest.TotalSeconds.ToString());
        }


    }
}
