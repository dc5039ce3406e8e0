/*
 * Adds the PowerPlay page to the dashboard for one adapter. Check looks up the adapter's
 * SPowerPlayDPPE, and only when it exists and is marked visible does it add a DB_PowerPlayDPPE to
 * the adapter's aspect list. BuildTreeForAdvancedView then hangs one page, with its controller and
 * help topic, under the aspect's root. Cleanup_DB passes cleanup on to the page controller, while
 * the client and destroy hooks hold nothing to release.
 */
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.PowerPlayDPPE.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.PowerPlayDPPE.Graphics.Dashboard
{
    /// <summary>
    /// The dashboard's PowerPlay DPPE aspect: on an adapter whose runtime aspect is shown to the user it adds the
    /// PowerPlay page (DB_PowerPlayDPPEViewModelController) to the tree.
    /// </summary>
    public sealed class DB_PowerPlayDPPE : DBAspect
    {
        private const string PAGE_NAME = "PowerPlay";
        private const string HELP_FILE_NAME = "PowerPlay";

        internal DB_PowerPlayDPPE(HAdapter adapter, SPowerPlayDPPE sPowerPlayDPPE)
            : base(SPowerPlayDPPE.AspectName, adapter, SGraphicsCaste.CasteName)
        {
            // Keeps the state that Check found, so the aspect starts with the values that made it
            // visible.
            SAspect = sPowerPlayDPPE;
        }

        public static void Check(HAdapter adapter)
        {
            // Any exception is logged and goes no further than Check, so a failing lookup only
            // leaves the adapter without this page.
            try
            {
                SPowerPlayDPPE sPowerPlayDPPE = adapter.SAdapter.IAdapter.GetSAspect(SPowerPlayDPPE.AspectName) as SPowerPlayDPPE;
                // The as-cast gives null for a missing aspect or one of another type; that case
                // and a hidden aspect both add nothing.
                if (sPowerPlayDPPE != null && sPowerPlayDPPE.VisibleToPRIRETIA)
                {
                    adapter.AspectList.Add(new DB_PowerPlayDPPE(adapter, sPowerPlayDPPE));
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

        public static void Cleanup_DB()
        {
            DB_PowerPlayDPPEViewModelController.Cleanup();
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

        public override void BuildTreeForAdvancedView(IDBTreeNodeRoot aspectRoot)
        {
            aspectRoot.Add(PAGE_NAME, this, new DB_PowerPlayDPPEViewModelController(), HELP_FILE_NAME);
        }
    }
}
