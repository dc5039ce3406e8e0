/*
 * Creates the dashboard's PowerXpress aspect for an adapter and builds its pages. Check reads the
 * adapter's SPowerXpress state and adds the aspect only when that state is visible.
 * BuildTreeForAdvancedView then picks pages by the runtime type of that state, so the pages shown
 * follow the scheme the runtime reported.
 */
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Dashboard
{
    /// <summary>
    /// The dashboard's PowerXpress aspect on an adapter of a switchable-graphics platform: in the fixed scheme the page
    /// that switches the GPU (DB_StaticPXViewModelController), in the dynamic scheme the applications and the running
    /// applications pages, and the page that chooses the scheme where the platform offers both.
    /// </summary>
    public sealed class DB_PowerXpress : DBAspect
    {
        private const string HELP_FILE_NAME = "PowerXpress";

        internal DB_PowerXpress(HAdapter adapter, SPowerXpress sPowerXpress)
            : base(SPowerXpress.AspectName, adapter, SGraphicsCaste.CasteName)
        {
            SAspect = sPowerXpress;
        }

        public static void Check(HAdapter adapter)
        {
            // Any exception while reading the adapter's state is logged and swallowed, so the
            // adapter gets no PowerXpress aspect and Check returns normally.
            try
            {
                SPowerXpress sPowerXpress = adapter.SAdapter.IAdapter.GetSAspect(SPowerXpress.AspectName) as SPowerXpress;
                if (sPowerXpress != null && sPowerXpress.VisibleToPRIRETIA)
                {
                    adapter.AspectList.Add(new DB_PowerXpress(adapter, sPowerXpress));
                }
            }
            catch (System.Exception exception)
            {
                LogMessages.Exception(exception);
            }
        }

        public static void Cleanup()
        {
        }

        /// <summary>
        /// Calls Cleanup on the page controller classes that the tree below can create.
        /// </summary>
        public static void Cleanup_DB()
        {
            DB_StaticPXViewModelController.Cleanup();
            DB_SwitchPXViewModelController.Cleanup();
            DB_PXAppProfilesViewModelController.Cleanup();
            DB_PXRunningAppViewModelController.Cleanup();
        }

        public override void Initialize_Client(Panel plugInPanel)
        {
        }

        public override void Destroy_Client()
        {
        }

        public override void Destroy()
        {
        }

        /// <summary>
        /// The checks do not exclude each other. A fixed-scheme state on a platform that also
        /// offers the dynamic scheme gets the switching page and the method page. A dynamic-scheme
        /// state gets its two application pages, plus the method page when SupportsDynamicScheme
        /// holds.
        /// </summary>
        public override void BuildTreeForAdvancedView(IDBTreeNodeRoot aspectRoot)
        {
            SPowerXpress sPowerXpress = SAspect as SPowerXpress;
            if (sPowerXpress is SPowerXpress_Fixed)
            {
                aspectRoot.Add("SwitchableGraphics", this, new DB_StaticPXViewModelController(), HELP_FILE_NAME);
            }
            if (sPowerXpress is SPowerXpress_Dynamic)
            {
                aspectRoot.Add("SwitchableGraphicsApplications", this, new DB_PXAppProfilesViewModelController(), HELP_FILE_NAME);
                aspectRoot.Add("SwitchableGraphicsRunningApplications", this, new DB_PXRunningAppViewModelController(), HELP_FILE_NAME);
            }
            if (sPowerXpress != null && sPowerXpress.SupportsDynamicScheme)
            {
                aspectRoot.Add("SwitchableGraphicsMethod", this, new DB_SwitchPXViewModelController(), HELP_FILE_NAME);
            }
        }
    }
}
