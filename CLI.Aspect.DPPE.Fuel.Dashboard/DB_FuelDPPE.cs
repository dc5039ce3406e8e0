/*
 * Puts a display power settings page under the power section of the dashboard tree, for an adapter
 * whose runtime reports a visible DPPE aspect. Check adds the dashboard aspect, Initialize_Client
 * creates its view model controller, and BuildNavigationTree hangs the page on that controller.
 * Destroy_Client and Cleanup_Client release the controller. The page view model turns the
 * SFuelDPPE it is given into a plan name and a list of setting lines, and tells bound views to
 * reread both.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Aspect.DPPE.Fuel.Shared;
using VELVIVEX.CLI.Caste.Fuel.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DPPE.Fuel.Dashboard
{
    /// <summary>
    /// The dashboard aspect of the Fuel DPPE page (absent): the active power plan's display power settings, under the
    /// power section, where the Fuel adapter has a visible DPPE aspect.
    /// </summary>
    public sealed class DB_FuelDPPE : DBAspect
    {
        private static readonly string LEAF_FUELDPPE = "Leaf_FuelDPPE";
        private DB_FuelDPPEViewModelController DB_FuelDPPEViewModelController_;

        internal DB_FuelDPPE(HAdapter adapter, SFuelDPPE sFuelDPPE)
            : base(SFuelDPPE.AspectName, adapter, SFuelCaste.CasteName)
        {
            SAspect = sFuelDPPE;
        }

        public static void Check(HAdapter adapter)
        {
            // Any exception during the lookup is logged and swallowed, and the adapter is then
            // left without this aspect.
            try
            {
                SFuelDPPE sFuelDPPE = adapter.SAdapter.IAdapter.GetSAspect(SFuelDPPE.AspectName) as SFuelDPPE;
                if (sFuelDPPE != null && sFuelDPPE.VisibleToPRIRETIA)
                {
                    adapter.AspectList.Add(new DB_FuelDPPE(adapter, sFuelDPPE));
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        public static void Cleanup()
        {
        }

        public static void Cleanup_Client()
        {
            DB_FuelDPPEViewModelController.Cleanup();
        }

        public override void Destroy()
        {
        }

        public override void Initialize_Client()
        {
            // This must run before BuildNavigationTree, which passes this controller to the page.
            // Before it, or after Destroy_Client, the page would get null.
            DB_FuelDPPEViewModelController_ = new DB_FuelDPPEViewModelController("DB_FuelDPPEViewModelController");
        }

        public override void Destroy_Client()
        {
            if (DB_FuelDPPEViewModelController_ != null)
            {
                DB_FuelDPPEViewModelController_.Destroy();
                DB_FuelDPPEViewModelController_ = null;
            }
        }

        public override void BuildNavigationTree(IDBTreeNodeRoot treeRoot)
        {
            // A null root adds nothing. The power section and the page are made visible only when
            // Add returns them.
            IDBTreeNodeSub power = treeRoot == null ? null : treeRoot.Add(DBTreeNodes.SUB_POWER);
            if (power != null)
            {
                power.Visible = true;
                IDBTreePage page = power.Add(LEAF_FUELDPPE, this, DB_FuelDPPEViewModelController_, string.Empty);
                if (page != null)
                {
                    page.Visible = true;
                    page.LeafNode.Visible = true;
                }
            }
        }
    }

    /// <summary>
    /// The Fuel DPPE page's view of SFuelDPPE (absent): the active power plan's name and its display power settings.
    /// </summary>
    public class DB_FuelDPPEPageViewModel : DBPageViewModel
    {
        private static readonly string[] BindingLists = { "PowerPlan_Text", "Settings" };
        private SFuelDPPE SFuelDPPE_;

        internal DB_FuelDPPEPageViewModel(string name)
            : base(name)
        {
        }

        public sealed override void Destroy()
        {
        }

        internal void PopulateAspect(SFuelDPPE sFuelDPPE)
        {
            SFuelDPPE_ = sFuelDPPE;
            // A null aspect clears the reference without raising any change, so bound views are
            // not told to reread.
            if (SFuelDPPE_ != null)
            {
                foreach (string binding in BindingLists)
                {
                    OnPropertyChanged(binding);
                }
            }
        }

        /// <summary>The active power plan's name, empty when the plan is not known.</summary>
        public string PowerPlan_Text
        {
            // Empty both when no aspect is held and when the active plan is not visible.
            get { return SFuelDPPE_ != null && SFuelDPPE_.ActivePowerPlan.VisibleToPRIRETIA ? SFuelDPPE_.ActivePowerPlan.PowerPlanName.Current : string.Empty; }
        }

        /// <summary>Each shown setting as "name: value" (seconds, or percent of brightness), in the aspect's order.</summary>
        public List<string> Settings
        {
            get
            {
                List<string> settings = new List<string>();
                // Builds a new list on every read. Hidden settings are skipped, so a line's
                // position need not match the setting's index. For example, a setting named Dim
                // with 300 wanted gives the line "Dim: 300".
                foreach (DPPESettingsFeature setting in SFuelDPPE_ == null ? new DPPESettingsFeature[0] : SFuelDPPE_.DPPESettings)
                {
                    if (setting.VisibleToPRIRETIA)
                    {
                        settings.Add(setting.InstanceName + ": " + setting.Want.Current);
                    }
                }
                return settings;
            }
        }
    }
}
