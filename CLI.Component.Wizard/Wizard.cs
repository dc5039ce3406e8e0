/*
 * Hosts the Wizard as a client UI component: it picks a branding type when built, builds either
 * the wizard form or a not-supported message box in Create_UI, and runs that window's message loop
 * in DerivedRun. CheckAnyAspectAvailable sets the flag that every show, hide and run path branches
 * on, so Create_UI must run before ShowClient, HideClient or DerivedRun. Dashboard is hidden
 * before the wizard shows or runs, and a SingleTaskWizard is hidden in PreRun. Calls that reach
 * the form from another thread are marshalled back to the form's thread with Invoke.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Private;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Component.Wizard
{
    public sealed class Wizard : ClientUIComponent, IWZ
    {
        /// <summary>
        /// Setting name under EEURegLocation, read in Create_UI; a value that parses to anything
        /// but 0 stops the block message box from being created.
        /// </summary>
        private const string EEUReconfigurationKey = "SystemInReConfiguration";
        /// <summary>
        /// Parameterless delegate, so HideClient and DerivedPleaseExit can pass themselves to
        /// Control.Invoke.
        /// </summary>
        private delegate void Void();
        private static readonly string BRANDING_PACKAGE = "Branding";
        private static readonly string MOM = "MOM";
        private static readonly string DASHBOARD = "Dashboard";
        private static readonly string WIZARD = "Wizard";
        private static readonly string CCC = "CCC";
        private static readonly string Translation_Name = "Translation";
        private static readonly string CASTE_NAME = "CasteName";
        private static readonly string ADAPTER_NAME = "AdapterName";
        private static readonly string ASPECT_NAME = "AspectName";
        /// <summary>
        /// Setting path for the reconfiguration key, passed to Settings.ReadSetting.
        /// </summary>
        private static readonly string[] EEURegLocation = new string[] { "EEU" };

        private WizardForm WizardForm_;
        private NotSupportWarningMsgBox BlockMsg_;
        /// <summary>
        /// Set only by CheckAnyAspectAvailable; true once any caste holds an adapter with at least
        /// one IWZAspect.
        /// </summary>
        private bool IsAnyWZAspectAvailable_;

        /// <summary>
        /// Static, so it is shared by every Wizard instance and replaced each time the constructor
        /// runs; DerivedRun destroys it once the message loop returns.
        /// </summary>
        private static WZUI WZUI_;

        /// <summary>
        /// Fixed in the constructor: CustomerBranding when the branding package has a location,
        /// otherwise taken from the adapters.
        /// </summary>
        internal BrandingType BrandingType;


        /// <summary>
        /// Scans each argument for a name key followed by '=' and returns the text after the first
        /// '='. For example, "CasteName=Display" gives casteName "Display" and a result of true.
        /// The match uses Contains, so a prefix such as "/CasteName=X" still matches; a later
        /// argument for the same key overwrites an earlier one. Arguments without '=' are skipped.
        /// Null args leave all three outputs empty and return false.
        /// </summary>
        internal static bool ProcessArguments(string[] args,
            out string casteName,
            out string adapterName,
            out string aspectName)
        {
            bool args_found = false;

            casteName = string.Empty;
            adapterName = string.Empty;
            aspectName = string.Empty;

            if (null != args)
            {
                int indexer;
                string arg;
                foreach (string param in args)
                {
                    arg = param.Trim();
                    indexer = -1;
                    // The branches are exclusive, so an argument that holds more than one key name
                    // only fills the first one tested here.
                    if (arg.Contains(CASTE_NAME))
                    {
                        indexer = arg.IndexOf('=');
                        if (-1 < indexer)
                        {
                            casteName = arg.Substring(indexer + 1);
                            args_found = true;
                        }
                    }
                    else if (arg.Contains(ADAPTER_NAME))
                    {
                        indexer = arg.IndexOf('=');
                        if (-1 < indexer)
                        {
                            adapterName = arg.Substring(indexer + 1);
                            args_found = true;
                        }
                    }
                    else if (arg.Contains(ASPECT_NAME))
                    {
                        indexer = arg.IndexOf('=');
                        if (-1 < indexer)
                        {
                            aspectName = arg.Substring(indexer + 1);
                            args_found = true;
                        }
                    }
                }
            }
            return args_found;
        }

        #region Availability checkers



        /// <summary>
        /// True only when the graphics caste exists and its PXMode is LANLETRABrand; a missing
        /// caste gives false.
        /// </summary>
        private bool IsAMDGPUActive()
        {
            bool isAMDGPU = false;
            SCaste Runtime_GraphicsCaste = IRuntime.GetSCaste(SGraphicsCaste.CasteName);
            SGraphicsCaste graphicsCaste = Runtime_GraphicsCaste as SGraphicsCaste;

            if (null != graphicsCaste &&
                PowerXpressMode.LANLETRABrand == graphicsCaste.PXMode)
            {
                isAMDGPU = true;
            }
            return isAMDGPU;
        }
        /// <summary>
        /// Walks castes, then adapters, then aspects, and stops all three loops at the first aspect
        /// that is an IWZAspect. Entries that are null or of another type are skipped. A throw is
        /// logged and the scan moves on to the next adapter or caste, so one bad entry cannot end
        /// the search.
        /// </summary>
        private void CheckAnyAspectAvailable()
        {
            // Check whether at least one aspect available for launch
            IsAnyWZAspectAvailable_ = false;
            int numberOfCastes = CasteList.Count;
            for (int castes = 0; castes < numberOfCastes; ++castes)
            {
                string casteName = "Unknown";
                try
                {
                    XCasteBase casteBase = CasteList.Get(castes);
                    if (null == casteBase)
                        continue;
                    IWZCaste caste = casteBase.RefCaste as IWZCaste;
                    if (null == caste)
                        continue;
                    // Stored before the adapter loop so a caste-level exception after this point
                    // logs the caste's ID instead of "Unknown".
                    casteName = caste.PersistentID;
                    int numberOfAdapters = caste.AdapterList.Count;
                    for (int adapters = 0; adapters < numberOfAdapters; ++adapters)
                    {
                        string adapterName = "UNKNOWN";
                        try
                        {
                            IWZAdapter adapter = caste.AdapterList[adapters] as IWZAdapter;
                            if (null == adapter)
                                continue;
                            int numberOfAspects = adapter.AspectList.Count;
                            for (int aspects = 0; aspects < numberOfAspects; ++aspects)
                            {
                                IWZAspect aspect = adapter.AspectList[aspects] as IWZAspect;
                                if (null != aspect)
                                {
                                    IsAnyWZAspectAvailable_ = true;
                                    break;
                                }
                            }
                            if (IsAnyWZAspectAvailable_)
                                break;
                        }
                        catch (Exception exception)
                        {
                            LogMessages.Exception(exception, "Failed on " + adapterName);
                        }
                    }
                    if (IsAnyWZAspectAvailable_)
                        break;
                }
                catch (Exception exception)
                {
                    LogMessages.Exception(exception, "Failed on " + casteName);
                }
            }
        }

        #endregion

        private void SaveMe()
        {
            // Used by other components to discover what's in control of the UI and possibly route messages elsewhere
            Settings.WriteSetting(new string[] {MOM, Translation_Name}, CCC, WIZARD + "," + DASHBOARD);
        }

        /// <summary>
        /// Creates the shared WZUI before branding is worked out. Branding is read from the
        /// adapters only when the branding package has no location, either null or empty.
        /// </summary>
        public Wizard(string[] args, AutoResetEvent cccContext) : base(WIZARD, args, new object(), cccContext)
        {
            WZUI_ = new WZUI(IRuntime, WIZARD);
            PackageInfo package = Settings.ReadPackage(Wizard.BRANDING_PACKAGE);
            if ((package.Location != null) && !package.Location.Equals(string.Empty))
            {
                BrandingType = BrandingType.CustomerBranding;
            }
            else
            {
                BrandingType = this.GetProductBrandingType();
            }

        }

        #region HClientComponent

        /// <summary>
        /// Hides Dashboard first, then shows the wizard form if an aspect exists, or else the block
        /// message box if Create_UI made one. If neither is present, nothing is shown.
        /// </summary>
        protected sealed override void ShowClient(string[]  args)
        {
            HComponent component = Communications.ConnectToObject("Component.Dashboard") as HComponent;
            if (null != component)
            {
                component.Hide();
            }

            if (IsAnyWZAspectAvailable_)
            {
                Form form = WZUI.IWZForm.Form;
                if (null != form)
                {
                    WizardForm wz_form = form as WizardForm;
                    // The args are wrapped in an object array, so ForceShow gets them as a single
                    // element.
                    wz_form.ForceShow(new object[] { args });
                }
            }
            else if (null != BlockMsg_)
            {
                BlockMsg_.ForceShow(new object[] { args });
            }
        }
        /// <summary>
        /// When called off the UI thread, it re-enters itself through Invoke so ForceHide runs on
        /// the thread that owns the window.
        /// </summary>
        protected sealed override void HideClient()
        {
            if (IsAnyWZAspectAvailable_)
            {
                Form form = WZUI.IWZForm.Form;
                if (null != form)
                {
                    if (form.InvokeRequired)
                    {
                        Void meToBeInvoked = HideClient;
                        form.Invoke(meToBeInvoked);
                    }
                    else
                    {
                        WizardForm wz_form = form as WizardForm;
                        wz_form.ForceHide();
                    }
                }
            }
            else if (null != BlockMsg_)
            {
                if (BlockMsg_.InvokeRequired)
                {
                    Void meToBeInvoked = HideClient;
                    BlockMsg_.Invoke(meToBeInvoked);
                }
                else
                {
                    BlockMsg_.ForceHide();
                }
            }
        }
        /// <summary>
        /// Hides any running SingleTaskWizard, then waits half a second before the run goes on.
        /// Nothing waits when that component cannot be reached.
        /// </summary>
        protected sealed override void PreRun()
        {
            // Better make sure there is no SingleTask Wizard running ....
            HComponent component = Communications.ConnectToObject("Component.SingleTaskWizard") as HComponent;
            if (null != component)
            {
                component.Hide();
                Thread.Sleep(500);
            }
        }
        #endregion

        #region Derived Implementation

        private BrandingType GetProductBrandingType()
        {
            BrandingType brandingType = BrandingType.NoBranding;
            SGraphicsCaste Runtime_GraphicsCaste = IRuntime.GetSCaste(SGraphicsCaste.CasteName) as SGraphicsCaste;
            int numberOfAdapters = (null != Runtime_GraphicsCaste) ? Runtime_GraphicsCaste.ICaste.GetNumberOfAdapters() : 0;
            // Only active, PRIRETIA-specific adapters count, and the first workstation or FireMV
            // adapter decides. Workstation is tested before FireMV, so an adapter that is both
            // gives FireGL. Other adapters leave NoBranding and the loop goes on.
            for (int adapters = 0; adapters < numberOfAdapters; ++adapters)
            {
                SGraphicsAdapter Runtime_GraphicsAdapter = Runtime_GraphicsCaste.ICaste.GetSAdapter(adapters) as SGraphicsAdapter;
                if (null != Runtime_GraphicsAdapter && Runtime_GraphicsAdapter.Active && Runtime_GraphicsAdapter.PRIRETIASpecific)
                {
                    if (Runtime_GraphicsAdapter.IsWorkstation)
                    {
                        brandingType = BrandingType.FireGL;
                        break;
                    }
                    else if (Runtime_GraphicsAdapter.IsFireMV)
                    {
                        brandingType = BrandingType.FireMV;
                        break;
                    }
                    else
                    {
                        /* If Retail Brand Adapter is there, then let take retail brand branidng */
                         brandingType = BrandingType.NoBranding;           
                    }
                }
            }
            return brandingType;
        }
        /// <summary>
        /// With no aspects, the block message box is made only when the reconfiguration setting is
        /// 0; a missing or unparsable value counts as 0. The wizard form is always created
        /// afterwards, so control always ends up as WizardForm_, even when BlockMsg_ was assigned
        /// first. SaveMe runs last.
        /// </summary>
        protected sealed override void Create_UI()
        {
            CheckAnyAspectAvailable();
            if (!IsAnyWZAspectAvailable_)
            {
                int systemInReconfiguration;
                if (!int.TryParse(Settings.ReadSetting(Wizard.EEURegLocation, Wizard.EEUReconfigurationKey), out systemInReconfiguration))
                {
                    systemInReconfiguration = 0;
                }
                if (systemInReconfiguration == 0)
                {
                    BlockMsg_ = new NotSupportWarningMsgBox(IRuntime.Skin);
                    this.control = BlockMsg_;
                }
            }

            WizardForm_ = new WizardForm(WZUI_, this, IRuntime);
            this.control = WizardForm_;

            SaveMe();
        }
        /// <summary>
        /// References are dropped first. Only the current control is disposed, and only if it is
        /// not disposed already. A failure in Dispose is logged, and the finally block still clears
        /// control.
        /// </summary>
        protected sealed override void Destroy_UI()
        {
            WizardForm_ = null;
            BlockMsg_ = null;

            if (null != control && !control.IsDisposed)
                try
                {
                    control.Dispose();
                }
                catch (Exception exception)
                {
                    LogMessages.Exception(exception);
                }
                finally
                {
                    control = null;
                }
        }
        /// <summary>
        /// Application.Run blocks this thread until the shown window closes; WZUI_ is destroyed
        /// only after that. When no window runs, it is destroyed straight away.
        /// </summary>
        protected sealed override void DerivedRun()
        {
            // Better hide the Dashboard
            HComponent component = Communications.ConnectToObject("Component.Dashboard") as HComponent;
            if (null != component)
            {
                component.Hide();
            }
            if (IsAnyWZAspectAvailable_)
            {
                if (WizardForm_ != null)
                {
                    string casteName, adapterName, aspectName;
                    // When the arguments name a target, the form opens on that view. Args is then
                    // cut down to the component name, so a later read of Args no longer carries
                    // the target.
                    if (ProcessArguments(Args, out casteName, out adapterName, out aspectName))
                    {
                        WizardForm_.SetInitialView(casteName, adapterName, aspectName);
                        this.Args = new string[] { WIZARD };
                    }
                    Application.Run(WizardForm_);

                }
            }
            else if (null != BlockMsg_)
            {
                Application.Run(BlockMsg_);
            }

            WZUI_.Destroy();
        }
        /// <summary>
        /// Detection is skipped when no runtime is attached.
        /// </summary>
        protected sealed override void DerivedDetection()
        {
            if (null != IRuntime)
                IRuntime.Detect();
        }
        /// <summary>
        /// Always true, whatever the state of the component.
        /// </summary>
        protected sealed override bool ExitInAutoStartMode()
        {
            return true;
        }
        /// <summary>
        /// Works like HideClient: it is marshalled onto the form's thread and then calls ForceExit.
        /// It does nothing when no form exists.
        /// </summary>
        protected sealed override void DerivedPleaseExit()
        {
            Form form = WZUI.IWZForm.Form;
            if (null != form)
            {
                if (form.InvokeRequired)
                {
                    Void meToBeInvoked = DerivedPleaseExit;
                    form.Invoke(meToBeInvoked);
                }
                else
                {
                    WizardForm wz_form = form as WizardForm;
                    wz_form.ForceExit();
                }
            }
        }
        #region ISignalClient
        /// <summary>
        /// True whenever a wizard form exists, that is from Create_UI until Destroy_UI clears it,
        /// whether or not the form is shown.
        /// </summary>
        public sealed override bool ResumeNeeded()
        {
            bool suspend_needed = false;

            if (null != WizardForm_)
            {
                suspend_needed = true;
            }

            return suspend_needed;
        }
        #endregion

        #endregion
    }
}
