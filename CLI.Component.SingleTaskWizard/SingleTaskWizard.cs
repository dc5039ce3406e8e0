/*
 * Hosts a WizardForm as a client UI component. The constructor creates the shared WZUI and picks
 * the branding: customer branding when the branding package has a location, otherwise one derived
 * from the graphics adapters. Create_UI scans the caste lists for any wizard aspect and builds the
 * form. DerivedRun then runs the form's message loop only if an aspect was found, after turning
 * CasteName, AdapterName and AspectName arguments into the initial view, and destroys the WZUI
 * afterwards. Show, hide and exit requests are routed to the form, with hide and exit marshalled
 * onto the form's thread through Invoke.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Component.Wizard.Shared;

using VELVIVEX.CLI.Caste.Graphics.Shared;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Private;

namespace VELVIVEX.CLI.Component.SingleTaskWizard
{    
    public sealed class SingleTaskWizard : ClientUIComponent, IWZ
    {
        /// <summary>
        /// Package read in the constructor; a non-empty location for it selects customer branding.
        /// </summary>
        private static readonly string BRANDING_PACKAGE = "Branding";
        private static readonly string WIZARD = "SingleTaskWizard";

        /// <summary>
        /// Substrings ProcessArguments looks for inside each argument; the value is whatever
        /// follows the first '='.
        /// </summary>
        private static readonly string CASTE_NAME = "CasteName";
        private static readonly string ADAPTER_NAME = "AdapterName";
        private static readonly string ASPECT_NAME = "AspectName";

        /// <summary>
        /// Setting key read in Create_UI under the EEURegLocation path, and only when no wizard
        /// aspect is available.
        /// </summary>
        private const string EEUReconfigurationKey = "SystemInReConfiguration";

        private static readonly string[] EEURegLocation = new string[]{"EEU"};

        /// <summary>
        /// Created in Create_UI and cleared in Destroy_UI; DerivedRun, DoResumeNeeded and both
        /// Winform getters depend on whether it is null.
        /// </summary>
        private WizardForm WizardForm_ = null;

        /// <summary>
        /// Set by CheckAnyAspectAvailable during Create_UI and false until then, so ShowClient,
        /// HideClient and DerivedRun skip the form before the UI exists or when no aspect was
        /// found.
        /// </summary>
        bool IsAnyWZAspectAvailable_ = false;
        /// <summary>
        /// Static, so one instance is shared by every SingleTaskWizard; each constructor replaces
        /// it and DerivedRun destroys it when the message loop ends.
        /// </summary>
        private static WZUI WZUI_ = null;

        /// <summary>
        /// Chosen once in the constructor; WelcomePage reads it through the form's WZ_ reference to
        /// decide whether to load the customer welcome image.
        /// </summary>
        internal BrandingType BrandingType;

        #region Args

        /// <summary>
        /// Parses Key=Value arguments. Each argument is trimmed and tested by substring, CasteName
        /// before AdapterName before AspectName, so an argument containing two keys counts only for
        /// the first. Later matches overwrite earlier ones. Returns true if any recognised argument
        /// had an '='. For example, " AspectName=Foo " yields aspectName "Foo" and true, while a
        /// bare "CasteName" leaves casteName empty and does not set the result. Null args return
        /// false with all three outputs empty.
        /// </summary>
        internal static bool ProcessArguments(string[] args, out string casteName, out string adapterName, out string aspectName)
        {
            bool retval = false;
            casteName = String.Empty;
            adapterName = String.Empty;
            aspectName = String.Empty;
            if(null != args)
            {
                foreach(string arg in args)
                {
                    string argument = arg.Trim();
                    int position = -1;
                    string pValue = String.Empty;
                    if (argument.Contains(CASTE_NAME))
                    {
                        // The value starts after the first '=', so "CasteName=a=b" yields "a=b",
                        // and a trailing '=' yields an empty name while still returning true.
                        position=argument.IndexOf('=');
                        if (position >= 0)
                        {
                            casteName = argument.Substring(position + 1);
                            retval = true;
                        }
                    }
                    else if (argument.Contains(ADAPTER_NAME))
                    {
                        position=argument.IndexOf('=');
                        if (position >= 0)
                        {
                            adapterName = argument.Substring(position + 1);
                            retval = true;
                        }
                    }
                    else if (argument.Contains(ASPECT_NAME))
                    {
                        position=argument.IndexOf('=');
                        if (position >= 0)
                        {
                            aspectName = argument.Substring(position + 1);
                            retval=true;
                        }
                    }
                }
            }

            return retval;
        }

        #endregion Args

        /// <summary>
        /// True only when the graphics caste exists and reports ActiveGPU.LANLETRA as active.
        /// </summary>
        private bool IsAMDGPUActive()
        {
            bool bIsLANLETRAGpuActive = false;

            // The 'as' cast yields null when the returned caste is not an SGraphicsCaste, and that
            // case gives false.
            SGraphicsCaste wzCaste = IRuntime.GetSCaste(SGraphicsCaste.CasteName) as SGraphicsCaste;
            if (null != wzCaste && (PowerXpressMode.LANLETRABrand == wzCaste.PXMode))
            {
                bIsLANLETRAGpuActive = true;
            }

            return bIsLANLETRAGpuActive;
        }

        /// <summary>
        /// Walks castes, then their adapters, then each adapter's aspects, and stops at the first
        /// entry that casts to IWZAspect, leaving IsAnyWZAspectAvailable_ true. The flag is reset
        /// first, so a repeat call reflects the current lists. Castes that are null or not
        /// IWZCaste, and adapters that are not IWZAdapter, are skipped. An exception from one caste
        /// or adapter is logged and the scan moves on to the next entry, so one failing entry does
        /// not hide aspects found elsewhere.
        /// </summary>
        private void CheckAnyAspectAvailable()
        {
            IsAnyWZAspectAvailable_ = false;

                int numCastes = CasteList.Count;

                for (int i = 0; i < numCastes; ++i)
                {
                    string lastCasteName = "Unknown";
                    try
                    {
                        var xCaste = CasteList.Get(i);

                        if (null == xCaste)
                        {
                            continue;
                        }

                        IWZCaste castePtr = xCaste.RefCaste as IWZCaste;
                        if (null == castePtr)
                        {
                            continue;
                        }

                        // Recorded before the adapter loop so the outer catch can name the caste
                        // that failed.
                        lastCasteName = castePtr.PersistentID;

                        int numAdapters = castePtr.AdapterList.Count;

                        for (int ai = 0; ai < numAdapters; ++ai)
                        {
                            string lastStatus = "UNKNOWN";
                            try
                            {
                                IWZAdapter adapterPtr = castePtr.AdapterList[ai] as
                                    IWZAdapter;

                                if (null == adapterPtr)
                                {
                                    continue;
                                }

                                int numAspects = adapterPtr.AspectList.Count;

                                for (int asi = 0; asi < numAspects; ++asi)
                                {

                                    ///////////////////////////////////////////////
                                    // Aspect will not except from here. No ugly try/catch block is needed.
                                    IWZAspect aspectPtr = adapterPtr.AspectList[asi] as
                                        IWZAspect;

                                    if (null != aspectPtr)
                                    {
                                        IsAnyWZAspectAvailable_ = true;
                                        break;
                                    }
                                    ///////////////////////////////////////////////
                                }

                                // The break in the aspect loop leaves only that loop; this check
                                // and the one after the adapter loop carry the stop out through
                                // the adapter and caste loops.
                                if (IsAnyWZAspectAvailable_)
                                {
                                    break;
                                }
                            }
                            catch(Exception e)
                            {
                                LogMessages.Exception(e, "Failed on " + lastStatus);
                            }
                        }

                        if (IsAnyWZAspectAvailable_)
                        {
                            break;
                        }
                    }
                    catch (Exception e)
                    {
                        LogMessages.Exception(e, "Failed on " + lastCasteName);
                    }
                }
        }

        private void SaveMe()
        {
	    }

        #region ctor

        /// <summary>
        /// The WZUI must exist before branding is chosen or the UI is built, because ShowClient can
        /// be called before Create_UI.
        /// </summary>
        public SingleTaskWizard(string[] args, AutoResetEvent cccContext)
            : base(WIZARD,
                   args,
                   new object(),
                   cccContext)
        {
            /// This has to be created earlier, since ShowClient might be being called
            /// before Create_UI
            WZUI_ = new WZUI(IRuntime, WIZARD);

            //get branding
            PackageInfo pkgInfo = Settings.ReadPackage(BRANDING_PACKAGE);
            // A branding package with a non-empty location forces CustomerBranding and skips the
            // adapter scan; a null or empty location lets GetProductBrandingType decide.
            if (pkgInfo.Location != null && !pkgInfo.Location.Equals(String.Empty))
            {
                this.BrandingType = BrandingType.CustomerBranding;
                return;
            }
            else
            {
                this.BrandingType = GetProductBrandingType();
            }

        }

        #endregion ctor

        #region IClient

        /// <summary>
        /// Shows the form only after Create_UI has found an aspect, passing args as the single
        /// element of an object array. Unlike HideClient, it calls the form directly without
        /// checking InvokeRequired.
        /// </summary>
        protected sealed override void ShowClient(string[] args)
        {
            if (IsAnyWZAspectAvailable_)
            {
                Form form = ((IWinform)WZUI.IWZForm).Form;
                if (null != form)
                {
                    (form as WizardForm)
                        .ForceShow(new object[] { args });
                }
            }
        }

        /// <summary>
        /// When called off the form's thread, it re-enters itself through Form.Invoke, so ForceHide
        /// runs on the thread that owns the form.
        /// </summary>
        protected sealed override void HideClient()
        {
            if (IsAnyWZAspectAvailable_)
            {
                Form form = ((IWinform)WZUI.IWZForm).Form;
                if (null != form)
                {
                    if (form.InvokeRequired)
                    {
                        Void callback = new Void(HideClient);
                        form.Invoke(callback);
                    }
                    else
                    {
                        (form as WizardForm).ForceHide();
                    }
                }
            }
        }

        protected sealed override void PreRun()
        {
        }

        /// <summary>
        /// Parameterless delegate used to pass HideClient and DerivedPleaseExit to Form.Invoke.
        /// </summary>
        private delegate void Void();

        #endregion IClient

        #region ACE 3.5 system improvements

	    /// <summary>
	    /// Only active PRIRETIASpecific adapters count. The first workstation or FireMV adapter
	    /// decides, and adapters that are neither leave the search going.
	    /// </summary>
	    private BrandingType GetProductBrandingType()
        {
            BrandingType branding = BrandingType.NoBranding;
            SGraphicsCaste graphicsCaste = IRuntime.GetSCaste(VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste.CasteName) as VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste;
            IGraphicsCaste iCasteClass = graphicsCaste.ICaste as IGraphicsCaste;
            int i, numberOfEnabledAdapters = graphicsCaste.ICaste.GetNumberOfAdapters();

            for (i = 0; i < numberOfEnabledAdapters; ++i)
            {
                SGraphicsAdapter graphicsAdapter = graphicsCaste.ICaste.GetSAdapter((int)i) as SGraphicsAdapter;
                // Adapters that are inactive or not PRIRETIASpecific are ignored. For example,
                // [active non-PRIRETIASpecific workstation, active PRIRETIASpecific FireMV] gives
                // FireMV, because the first adapter is skipped.
                if (graphicsAdapter.Active && graphicsAdapter.PRIRETIASpecific)
                {
                    if (graphicsAdapter.IsWorkstation == true)
                    {
                        branding = BrandingType.FireGL;
                        break;
                    }
                    else if (graphicsAdapter.IsFireMV == true)
                    {
                        branding = BrandingType.FireMV;
                        break;
                    }
                    else
                    {
                        branding = BrandingType.NoBranding; // still the default branding
                    }
                }
            }

            return branding;
        }

        #endregion

        #region CCC


        /// <summary>
        /// Runs the aspect scan first, because ShowClient, HideClient and DerivedRun all depend on
        /// its result, then builds the WizardForm around the shared WZUI_.
        /// </summary>
        protected sealed override void Create_UI()
        {
            CheckAnyAspectAvailable();

            int lastVal;
            // A setting that does not parse as an int leaves lastVal at 0.
            if (!IsAnyWZAspectAvailable_ && !int.TryParse(Settings.ReadSetting(EEURegLocation, EEUReconfigurationKey), out lastVal))
            {
                lastVal = 0;
            }

            WizardForm_ = new WizardForm(WZUI_, this, IRuntime);

            /// It is necessary to set this BEFORE we start running, and before the GetLatestWinform is called.
            Winform = WizardForm_;

            SaveMe();
        }

        /// <summary>
        /// Drops WizardForm_ first, so DoResumeNeeded and both Winform getters report no form from
        /// here on. It then disposes the form held in Winform unless it is already disposed; an
        /// exception from Dispose is logged instead of propagating.
        /// </summary>
        protected sealed override void Destroy_UI()
        {
            WizardForm_ = null;

            Form winForm = Winform;
            if(null != winForm && !winForm.IsDisposed)
            {
                try
                {
                    winForm.Dispose();
                }
                catch(Exception e)
                {
                    LogMessages.Exception(e);
                }
                finally
                {
                    winForm = null;
                }
            }
        }

        /// <summary>
        /// Blocks in Application.Run on the calling thread until the wizard form closes. Recognised
        /// arguments are applied as the initial view before the loop starts, and Args is then
        /// replaced by an array holding only the wizard name. WZUI_ is destroyed on every call,
        /// even when no form was run.
        /// </summary>
        protected sealed override void DerivedRun()
        {
            if (IsAnyWZAspectAvailable_ && null != WizardForm_)
            {

                string casteName,adapterName,aspectName;
                if (ProcessArguments(base.Args,out casteName,out adapterName,out aspectName))
                {
                    WizardForm_.SetInitialView(casteName, adapterName, aspectName);
                    Args = new string[] { WIZARD };
                }

                System.Windows.Forms.Application.Run(WizardForm_);
            }

            WZUI_.Destroy();

        }

        protected sealed override void DerivedDetection()
        {
        }

        protected sealed override bool ExitInAutoStartMode()
        {
            return true;
        }

        /// <summary>
        /// Uses the same thread marshalling as HideClient but has no aspect check, so ForceExit is
        /// called whenever the WZUI form is non-null.
        /// </summary>
        protected sealed override void DerivedPleaseExit()
        {
            Form form = ((IWinform)WZUI.IWZForm).Form;
            if (null != form)
            {
                if (form.InvokeRequired)
                {
                    Void callback = new Void(DerivedPleaseExit);
                    form.Invoke(callback);
                }
                else
                {
                    (form as WizardForm)
                        .ForceExit();
                }
            }
        }
        protected sealed override void DerivedShowMinimize()
        {
        }
        protected sealed override void DerivedShowNormal()
        {
        }
        /// <summary>
        /// True exactly while WizardForm_ is set, that is between Create_UI and Destroy_UI.
        /// </summary>
        protected sealed override bool DoResumeNeeded()
        {
            bool retVal = false;
            if (null != WizardForm_)
            {
                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// GetLatestWinform and GetComponentWinform return the same form, which is null before
        /// Create_UI and after Destroy_UI.
        /// </summary>
        protected sealed override Form GetLatestWinform()
        {
            return WizardForm_;
        }

        protected Window GetLatestWPFWindow()
        {
            LogMessages.ReportNullObjectAndThrowException("GetLatestWPFWindow");
            return null;
        }

        protected sealed override Form GetComponentWinform()
        {
            return WizardForm_;
        }

        protected Window GetComponentWPFWindow()
        {
            LogMessages.ReportNullObjectAndThrowException("GetComponentWPFWindow");
            return null;
        }
        protected sealed override ClientType GetClientType()
        {
            return ClientType.UniqueWindowClient;
        }

        #endregion CCC
    }
}
