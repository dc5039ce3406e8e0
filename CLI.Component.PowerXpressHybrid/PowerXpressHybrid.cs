/*
 * Hosts a single-page dashboard form for hybrid graphics switching inside the client UI framework.
 * The constructor creates a DBUI helper. Create_UI asks the graphics caste for its PX mode to
 * decide whether the form opens in hybrid state, then registers the form with that helper.
 * DerivedRun runs the form's message loop only when an active graphics adapter exposes the
 * PowerXpress aspect, and then destroys the helper whether or not the form ran. Hide and exit
 * requests force the form to exit, show requests force it visible, and Destroy_UI disposes the
 * control and clears the helper's form registration.
 */
using System;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Private;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Component.PowerXpressHybrid
{
    public sealed class PowerXpressHybrid : ClientUIComponent, IDB, IMBRO
    {
        internal static readonly string ASPECT_NAME = "PowerXpressHybrid";

        /// <summary>
        /// IsPxHybridSupported looks for this aspect name on each active adapter; it differs from
        /// ASPECT_NAME, which names this component.
        /// </summary>
        private static readonly string PX_ASPECT_NAME = "PowerXpress";

        DBUI Dbui_ = null;

        PowerXpressHybridForm PowerXpressHybridForm_ = null;

        public PowerXpressHybrid(string[] args, AutoResetEvent cccContext) : base(ASPECT_NAME, args, new object(), cccContext)
        {
            Dbui_ = new DBUI(IRuntime, "PowerXpressHybrid");
		}

        public DBComponentType DBComponentType
        {
            get { return DBComponentType.SingleAspectPage; }
        }

        protected override void Create_UI()
        {
            // Any mode other than LANLETRA-brand PowerXpress, including None when the graphics caste is
            // missing or throws, opens the form in the non-hybrid state.
            bool bHybridXp = (PowerXpressMode.LANLETRABrand == GetPXMode());
            // The base-class field control and PowerXpressHybridForm_ point to the same form, so
            // Destroy_UI can dispose it through control after clearing the typed field.
            control = PowerXpressHybridForm_ = new PowerXpressHybridForm(this, bHybridXp);
            Dbui_.SetIDBForm(PowerXpressHybridForm_);
        }

        protected override void DerivedPleaseExit()
        {
            if (PowerXpressHybridForm_ != null)
            {
                PowerXpressHybridForm_.ForceExit();
            }
        }

        protected override void DerivedRun()
        {
            try
            {
                if (IsPxHybridSupported())
                {
                    if (PowerXpressHybridForm_ != null)
                    {
                        // Application.Run blocks this thread until the form closes, so
                        // Dbui_.Destroy below runs only after the message loop ends; if Create_UI
                        // never set the form, the loop is skipped without logging.
                        Application.Run(PowerXpressHybridForm_);
                    }
                }
                else
                {
                    LogMessages.LogError("PowerXpressHybrid is not supported");
                }
                // Reached on both the supported and unsupported paths, but an exception from the
                // message loop skips it because the catch only logs.
                Dbui_.Destroy();
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }

        }

        protected override void Destroy_UI()
        {
            // Cleared first so ShowClient and DerivedPleaseExit stop calling into the form while
            // it is being disposed.
            PowerXpressHybridForm_ = null;
            if (control != null && !control.IsDisposed)
            {
                try
                {
                    control.Dispose();
                }
                catch (Exception ex)
                {
                    LogMessages.Exception(ex);
                }
                finally
                {
                    // The finally clears control even when Dispose throws, so a later Destroy_UI
                    // does not try to dispose the same control again.
                    control = null;
                }
            }
            Dbui_.SetIDBForm(null);
        }

        protected override void HideClient()
        {
            // Hiding goes through the same ForceExit path as an exit request.
            DerivedPleaseExit();
        }

        protected override void PreRun()
        {

        }

        protected override void ShowClient(string[] args)
        {
            if (PowerXpressHybridForm_ != null)
            {
                PowerXpressHybridForm_.ForceShow();
            }
        }

        protected sealed override void DerivedDetection()
        {

        }
        private PowerXpressMode GetPXMode()
        {
            PowerXpressMode mode = PowerXpressMode.None;
            try
            {
                // The mode stays None when the caste is missing, is not an SGraphicsCaste, or the
                // lookup throws.
                SCaste sCaste = DBUI.Runtime.GetSCaste(SGraphicsCaste.CasteName);
                if (sCaste != null)
                {
                    SGraphicsCaste sGraphicsCaste = sCaste as SGraphicsCaste;
                    if (sGraphicsCaste != null)
                    {
                        mode = sGraphicsCaste.PXMode;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            return mode;
        }
        private bool IsPxHybridSupported()
        {
            bool bIsSupported = false;
            // Looks the caste up by the literal name "Graphics". The search stops at the first
            // active adapter that has the PowerXpress aspect. Inactive adapters are ignored even
            // if they carry the aspect. A missing caste or an empty adapter list returns false.
            SCaste pGraphicCaste = IRuntime.GetSCaste("Graphics");
            if (pGraphicCaste != null)
            {
                foreach (SAdapter pSAdapter in pGraphicCaste.ICaste.GetSAdapters())
                {
                    if (pSAdapter.Active)
                    {
                        if (pSAdapter.IAdapter.GetSAspect(PX_ASPECT_NAME) != null)
                        {
                            bIsSupported = true;
                            break;
                        }
                    }
                }
            }
            return bIsSupported;
        }

    }
}
