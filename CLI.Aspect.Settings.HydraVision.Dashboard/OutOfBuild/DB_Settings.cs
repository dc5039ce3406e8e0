/*
 * Adds a HydraVision settings page to the dashboard navigation tree. The static Check method
 * creates an instance only when the adapter has a settings descriptor that is visible to PRIRETIA,
 * and it adds that instance to the adapter's aspect list. The constructor stores the descriptor
 * and creates a localisation key that all instances share. Initialize_Client then creates the view
 * model controller, which BuildNavigationTree passes to every page it adds; if BuildNavigationTree
 * runs before Initialize_Client, a null controller is passed instead. Destroy_Client releases the
 * per-instance controller, and Cleanup and Cleanup_Client reset the static state.
 */
#region -- using --
using System;
#endregion

using LOG = VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;

using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

using Settings = VELVIVEX.CLI.Aspect.Settings.HydraVision.Shared;
using Localisation = VELVIVEX.Localization.Foundation.Private;
using Hydravision = VELVIVEX.CLI.Caste.HydraVision.Shared;

namespace VELVIVEX.CLI.Aspect.Settings.HydraVision.Dashboard
{
    public sealed class DB_Settings : DBAspect
    {
    	#region -- Constants --
    	/// <summary>
    	/// Settings_HELP is passed as the help identifier for every page, and
    	/// LEAF_HYDRAVISION_SETTINGS names each page added to the tree.
    	/// </summary>
    	private const string
    		Settings_HELP = "cot1281972105483",
        	MAIN_FORM = "MainForm",
    		LEAF_HYDRAVISION_SETTINGS = "Leaf_HydraVision_Settings";
        #endregion
        #region -- Variables --
        /// <summary>
        /// This key is static, so one key serves all instances. The first constructor creates it,
        /// and Cleanup clears it.
        /// </summary>
        private static LOG.ILocalisationKey HK_EnablePreserveAPSKey;
        #endregion
        #region -- Client Variables --
        private DB_HVSettingsViewModelController DB_HVSettingsViewModelController_;
        #endregion

        #region -- Constructors --
        /// <summary>
        /// Acts as the factory for this aspect. A missing or hidden descriptor adds nothing to the
        /// aspect list. Any failure during lookup or construction is logged and rethrown as an
        /// ApplicationException that wraps the original exception.
        /// </summary>
        public static void Check(HAdapter adapter)
        {
            if (adapter == null)
            {
                LOG.LogMessages.ReportNullArgumentAndThrowException("adapter");
            }

            try
            {
                // If the aspect is registered with a different type, the as cast gives null rather
                // than throwing, so no instance is created.
                Settings.SSettings componentDescriptor = adapter.SAdapter.IAdapter.GetSAspect(Settings.SSettings.AspectName) as Settings.SSettings;
                if (componentDescriptor != null)
                {
                    if (componentDescriptor.VisibleToPRIRETIA)
                    {
                        DB_Settings component = new DB_Settings(adapter, componentDescriptor);
                        adapter.AspectList.Add(component);
                    }
                }
            }
            catch (Exception ex)
            {
                string error = "Constructor failed";
                LOG.LogMessages.Exception(ex, error);
                throw new ApplicationException(error, ex);
            }
        }
        /// <summary>
        /// Releases nothing here; the controller is released in Destroy_Client.
        /// </summary>
        public override void Destroy()
        {
        }
		/// <summary>
		/// Clearing the key lets the next constructor create a new one.
		/// </summary>
		public static void Cleanup()
        {
        	HK_EnablePreserveAPSKey = null;
        }
        internal DB_Settings(HAdapter adapter, Settings.SSettings sSettings)
            : base(Settings.SSettings.AspectName, adapter, Hydravision.SHVCaste.CasteName)
        {
            // Check never passes null here, but a direct caller could. Inside Check, this
            // exception would be wrapped as an ApplicationException.
            if (sSettings == null)
            {
                LOG.LogMessages.LogError("Null Parameters: ");
                throw new ArgumentNullException("Null Parameters: ");
            }

            SAspect = sSettings;

        	string key1 = Hydravision.SHVCaste.CasteName;
        	string key2 = Settings.SSettings.AspectName;
        	
        	// Only the first instance creates the key; later instances reuse it until Cleanup
        	// resets it.
        	if(HK_EnablePreserveAPSKey == null)
        		HK_EnablePreserveAPSKey = LOG.Private.Localisations.NewILocalisationKey(key1, key2, "Enable/Disable Preserve APS");
        }

        #endregion
        #region -- Client Functions --
        /// <summary>
        /// Exceptions are logged and not rethrown, so a failure leaves the controller null and
        /// client start-up continues.
        /// </summary>
        public override void Initialize_Client()
        {
            try
            {
                if (!Localised)
                {
                    Localised = true;
    			}
                
                PrepareForBuild();
    		}
            catch (Exception ex)
            {
                LOG.LogMessages.Exception(ex);
            }
        }
        /// <summary>
        /// Setting the field to null lets a later PrepareForBuild create a fresh controller instead
        /// of reusing the destroyed one.
        /// </summary>
        public override void Destroy_Client()
        {
            if (DB_HVSettingsViewModelController_ != null)
            {
            	DB_HVSettingsViewModelController_.Destroy();
            	DB_HVSettingsViewModelController_ = null;
            }
            
        }
		/// <summary>
		/// Resets the shared flag and the controller class's static state; Destroy_Client should
		/// already have released each instance's controller.
		/// </summary>
		public static void Cleanup_Client()
        {
            if (Localised)
            {
                Localised = false;
            }
            DB_HVSettingsViewModelController.Cleanup();
		}
        #endregion
        #region -- ClientServer Functions -
        /// <summary>
        /// Guests get the page in two places: under Display, and under FirePro if that node exists.
        /// All other users get it directly under a HydraVision node at the root. Every added page
        /// is made visible and given the same search keyword.
        /// </summary>
        public override void BuildNavigationTree(IDBTreeNodeRoot aspectRoot)
        {
            if (aspectRoot == null)
            {
                return;
            }
            try
            {
                IDBTreeNodeSub leafHydraVision = null;

                // Leaf node HydraVision-Settings.
                if (aspectRoot.UserType == UserType.GUEST)
                {
                    IDBTreeNodeSub numNodDisplay = aspectRoot.Add(DBTreeNodes.SUB_DISPLAY);
                    if (numNodDisplay != null)
                    {
                        numNodDisplay.Visible = true;
                        leafHydraVision = numNodDisplay.Add(DBTreeNodes.SUB_HYDRAVISION);
                        if (leafHydraVision != null)
                        {
                            leafHydraVision.Visible = true;
                            IDBTreePage dBTreePage = leafHydraVision.Add(LEAF_HYDRAVISION_SETTINGS, this, DB_HVSettingsViewModelController_, HELP: Settings_HELP);
                            if (dBTreePage != null)
                            {
                                dBTreePage.Visible = true;
                                dBTreePage.LeafNode.Visible = true;
                                dBTreePage.AddKeyWord(Localisation.Hydravision.Settings.HydraVersionSettingsKeyWord);
                            }
                        }
                    }

                    // The FirePro node is looked up rather than added, so the second page appears
                    // only when that branch already exists.
                    IDBTreeNodeSub numNodFirePro = aspectRoot.FindSub(DBTreeNodes.SUB_FIREPRO, false);
                    if (numNodFirePro != null)
                    {
                        numNodFirePro.Visible = true;
                        leafHydraVision = numNodFirePro.Add(DBTreeNodes.SUB_HYDRAVISION);
                        if (leafHydraVision != null)
                        {
                            leafHydraVision.Visible = true;
                            IDBTreePage dBTreePage = leafHydraVision.Add(LEAF_HYDRAVISION_SETTINGS, this, DB_HVSettingsViewModelController_, HELP: Settings_HELP);
                            if (dBTreePage != null)
                            {
                                dBTreePage.Visible = true;
                                dBTreePage.LeafNode.Visible = true;
                                dBTreePage.AddKeyWord(Localisation.Hydravision.Settings.HydraVersionSettingsKeyWord);
                            }
                        }
                    }
                }
                else
                {
                    // Unlike the guest branches, this branch does not set the HydraVision node's
                    // Visible flag here.
                    leafHydraVision = aspectRoot.Add(DBTreeNodes.SUB_HYDRAVISION);
                    if (leafHydraVision != null)
                    {
                        IDBTreePage dBTreePage = leafHydraVision.Add(LEAF_HYDRAVISION_SETTINGS, this, DB_HVSettingsViewModelController_, HELP: Settings_HELP);
                        if (dBTreePage != null)
                        {
                            dBTreePage.Visible = true;
                            dBTreePage.LeafNode.Visible = true;
                            dBTreePage.AddKeyWord(Localisation.Hydravision.Settings.HydraVersionSettingsKeyWord);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Hides the whole aspect root so that a partly built subtree is not shown before
                // the error is rethrown.
                aspectRoot.Visible = false;
                string error = "Building the tree failed";
                LOG.LogMessages.Exception(ex, error);
                throw new ApplicationException(error, ex);
            }
        }
        #endregion


        #region -- Client Private Functions --
        /// <summary>
        /// Creates the controller only when none exists, so repeated calls to Initialize_Client
        /// reuse it.
        /// </summary>
        private void PrepareForBuild()
        {
            if (DB_HVSettingsViewModelController_ == null)
            {
                DB_HVSettingsViewModelController_ = new DB_HVSettingsViewModelController("DB_HVSettingsViewModelController");
            }
        }
        #endregion
        #region -- Static Variable --
        /// <summary>
        /// All instances share this flag. Initialize_Client sets it and Cleanup_Client clears it.
        /// </summary>
        private static bool Localised = false;
        #endregion

    }
}
