/*
 * Adds a Wi-Fi page for the Fuel caste to the dashboard, but only when the adapter exposes a
 * visible SFuelWiFi aspect. Check builds the aspect and adds it to the adapter's AspectList.
 * Initialize_Client must run before BuildNavigationTree, because the tree leaf is handed
 * FuelWiFiControl_, which stays null until then. The three hotkey localisation keys are static, so
 * they are shared by every instance. They are created by the first constructor and only reset by
 * Cleanup_Client, after which the next constructor creates them again.
 */
using System;
using WiFiText = VELVIVEX.Localization.Foundation.Private.Fuel.WiFi;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.CLI.Caste.Fuel.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.WiFi.Fuel.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Aspect.WiFi.Fuel.Dashboard
{
    public sealed class DB_FuelWiFi : DBAspect
    {
        /// <summary>
        /// Passed to the navigation tree as the fourth argument when the Wi-Fi leaf page is added.
        /// </summary>
        private static readonly string FuelWiFi_HELP = "cot1279306756505";
        private static readonly string FuelWiFi_ModelController = "FuelWiFiModeController";
        private static readonly string myName = "FuelWiFi";

        /// <summary>
        /// Leaf name used for the Wi-Fi page under the SUB_POWER sub-node.
        /// </summary>
        private static readonly string LEAF_WIFI = "Leaf_WiFi"; 

        private static ILocalisationKey DM_Hotkey_WiFiToggle_Key;
        private static ILocalisationKey DM_Hotkey_WiFiOn_Key;
        private static ILocalisationKey DM_Hotkey_WiFiOff_Key;

        /// <summary>
        /// Null until Initialize_Client succeeds, and null again after Destroy_Client.
        /// </summary>
        private DB_FuelWiFiViewModelController FuelWiFiControl_;

        /// <summary>
        /// The is-pattern fails for a missing aspect and for one of another type, so in both cases
        /// nothing is added; the aspect is also skipped when VisibleToPRIRETIA is false. Any
        /// exception, including the constructor's ArgumentNullException, is logged and not
        /// rethrown.
        /// </summary>
        public static void Check(HAdapter adapter)
        {
            try
            {
                if (adapter.SAdapter.IAdapter.GetSAspect(SFuelWiFi.AspectName) is SFuelWiFi sFuelWiFi)
                {
                    if (sFuelWiFi.VisibleToPRIRETIA)
                    {
                        if (new DB_FuelWiFi(myName, adapter, sFuelWiFi) is DB_FuelWiFi feature)
                        {
                            adapter.AspectList.Add(feature);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        public override void Destroy() { }

        public static void Cleanup() { }

        public DB_FuelWiFi(string name, HAdapter adapter, SFuelWiFi sFuelWiFi)
            : base(name, adapter, SFuelCaste.CasteName)
        {

            // The base constructor has already run with these same arguments before this check.
            if ((name == null) || (adapter == null) || (sFuelWiFi == null))
            {
                LogMessages.LogError("Null Parameters: ");
                throw (new ArgumentNullException("Null Parameters: "));
            }

            String CasteName = SFuelCaste.CasteName;

            SAspect = sFuelWiFi;

            // The null checks mean the first instance creates each key and later instances reuse
            // it until Cleanup_Client clears it.
            if (DM_Hotkey_WiFiToggle_Key == null)
            {
                DM_Hotkey_WiFiToggle_Key = Localisations.NewILocalisationKey(SFuelCaste.CasteName, SFuelWiFi.AspectName, "Turn the Wi-Fi radio on or off.");
            }

            if (DM_Hotkey_WiFiOn_Key == null)
            {
                DM_Hotkey_WiFiOn_Key = Localisations.NewILocalisationKey(SFuelCaste.CasteName, SFuelWiFi.AspectName, "Wi-Fi Radio ON");
            }

            if (DM_Hotkey_WiFiOff_Key == null)
            {
                DM_Hotkey_WiFiOff_Key = Localisations.NewILocalisationKey(SFuelCaste.CasteName, SFuelWiFi.AspectName, "Wi-Fi Radio OFF");
            }
        }

        /// <summary>
        /// Binds each hotkey key to its localised text on the form; if anything throws, the error
        /// is only logged and FuelWiFiControl_ may stay null.
        /// </summary>
        public override void Initialize_Client()
        {
            try
            {
                FuelWiFiControl_ = new DB_FuelWiFiViewModelController(FuelWiFi_ModelController);
                IDBForm dbForm = DBUI.IDBForm;
                dbForm.AddLocalisation(DM_Hotkey_WiFiToggle_Key, WiFiText.HotkeyWiFiToggle);
                dbForm.AddLocalisation(DM_Hotkey_WiFiOn_Key, WiFiText.HotkeyWiFiOn);
                dbForm.AddLocalisation(DM_Hotkey_WiFiOff_Key, WiFiText.HotkeyWiFiOff);
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// A null root, or an Add result that is not a sub-node or page, leaves the tree unchanged.
        /// </summary>
        public override void BuildNavigationTree(IDBTreeNodeRoot treeRoot)
        {
            if (treeRoot != null)
            {
                if (treeRoot.Add(DBTreeNodes.SUB_POWER) is IDBTreeNodeSub subNode)
                {
                    subNode.Visible = true;
                    if (subNode.Add(LEAF_WIFI, this, FuelWiFiControl_, FuelWiFi_HELP) is IDBTreePage pageNode)
                    {
                        pageNode.Visible = true;
                        pageNode.LeafNode.Visible = true;
                        pageNode.AddKeyWord(WiFiText.FuelWiFiKeyWord);
                    }
                }
            }
        }

        /// <summary>
        /// The null check lets this run more than once; a second call only reassigns null.
        /// </summary>
        public override void Destroy_Client()
        {
            try
            {
                if (FuelWiFiControl_ != null) { FuelWiFiControl_.Destroy(); }
                FuelWiFiControl_ = null;

            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Static teardown: it destroys the shared page controller and clears the keys, so the next
        /// constructor builds them afresh.
        /// </summary>
        public static void Cleanup_Client()
        {
            DB_FuelWiFiViewModelController.Cleanup();

            DM_Hotkey_WiFiToggle_Key = null;
            DM_Hotkey_WiFiOn_Key = null;
            DM_Hotkey_WiFiOff_Key = null;
        }
    }
}
