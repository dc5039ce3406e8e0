/*
 * Provides the dashboard aspect that places a CrossFireX settings page in an adapter's navigation
 * tree. Check builds an instance only when the adapter exposes the ".CF" flavour of the
 * PowerXpress aspect. The constructor records whether the adapter is a workstation and creates
 * four localisation keys, which are static and shared by every instance. Initialize_Client binds
 * those keys to localised strings and creates the page control. BuildNavigationTree then hangs
 * that control as a leaf under the FirePro or 3D branch and under the performance node.
 * Destroy_Client frees the per-instance control, while Cleanup and Cleanup_Client reset the static
 * keys and the shared StringHolder.
 */
using System;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using Loc = VELVIVEX.LOG.Foundation;
using PXPDBLoc = VELVIVEX.Localization.Foundation.Private.CrossFireX;

namespace VELVIVEX.CLI.Aspect.CrossFireX.Graphics.Dashboard
{
	public sealed class DB_CrossFireX : DB_GraphicAspects
    {		
		/// <summary>
		/// Throws through the logger when sPowerXpress is null; IsWorkStation_ keeps its default
		/// false unless the adapter carries an SGraphicsAdapter.
		/// </summary>
		internal DB_CrossFireX(HAdapter adapter, CLI.Aspect.PowerXpress.Graphics.Shared.SPowerXpress sPowerXpress)
            : base(CLI.Aspect.PowerXpress.Graphics.Shared.SPowerXpress.AspectName, adapter, CLI.Caste.Graphics.Shared.SGraphicsCaste.CasteName)
        {
            if (sPowerXpress == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("sPowerXpress");
            }

            SAspect = sPowerXpress;

			// The as cast yields null for any other adapter type, so such adapters take the
			// non-workstation (3D) branches in BuildNavigationTree.
			Caste.Graphics.Shared.SGraphicsAdapter sGraphicAdapter = adapter.SAdapter as Caste.Graphics.Shared.SGraphicsAdapter;
			if (sGraphicAdapter != null)
			{
				IsWorkStation_ = sGraphicAdapter.IsWorkstation;
			}

            string casteName = Caste.Graphics.Shared.SGraphicsCaste.CasteName;
            // The key aspect name gets the same ".CF" suffix that Check uses as FLAVOR to look up
            // the aspect.
            string aspectName = CLI.Aspect.PowerXpress.Graphics.Shared.SPowerXpress.AspectName+".CF";

			// The keys are static, so the first instance creates them and later instances reuse
			// them until Cleanup sets them back to null.
			if (CrossFireXKey_ == null)
			{
				CrossFireXKey_ = Loc.Private.Localisations.NewILocalisationKey(casteName, aspectName);
			}
			if (ToggleCrossFireXHKKey_ == null)
			{
				ToggleCrossFireXHKKey_ = Loc.Private.Localisations.NewILocalisationKey(casteName, aspectName,"Toggle between High and Low Power ASIC");
			}
			if (EnableCrossFireXHKKey_ == null)
			{
				EnableCrossFireXHKKey_ = Loc.Private.Localisations.NewILocalisationKey(casteName, aspectName, "Tranist to Highter Power ASIC");
			}
			if (DisableCrossFireXHKKey_ == null)
			{
				DisableCrossFireXHKKey_ = Loc.Private.Localisations.NewILocalisationKey(casteName, aspectName, "Tranist to Lower Power ASIC");
			}
		}

		/// <summary>
		/// Each key is paired with its PXPDBLoc string before the controller is created, so the
		/// form can resolve the texts the control needs.
		/// </summary>
		public override void Initialize_Client()
		{
			IDBForm dbForm = DBUI.IDBForm;

			dbForm.AddLocalisation(CrossFireXKey_, PXPDBLoc.lbStrMenuText);
			dbForm.AddLocalisation(ToggleCrossFireXHKKey_, PXPDBLoc.lbStrHKToggleCFX);
			dbForm.AddLocalisation(EnableCrossFireXHKKey_, PXPDBLoc.lbStrHKEnableCFX);
			dbForm.AddLocalisation(DisableCrossFireXHKKey_, PXPDBLoc.lbStrHKDisableCFX);

			CreateCrossFireXController();
        }

        /// <summary>
        /// Nulling the field after destroying it makes a second call a no-op and lets a later
        /// Initialize_Client build a new control.
        /// </summary>
        public override void Destroy_Client()
		{
			if (DBControl_ != null)
			{
				DBControl_.Destroy_Client();
				DBControl_ = null;
			}
		}

		/// <summary>
		/// Static teardown that disposes the shared StringHolder_ if present, clears it, and then
		/// runs the control class's own static cleanup; repeated calls are harmless.
		/// </summary>
		public static void Cleanup_Client()
		{
			if (StringHolder_ != null)
			{
				StringHolder_.Dispose();
			}
			StringHolder_= null;

			DB_CrossFireXControl.Cleanup_Client();
		}		
		
        /// <summary>
        /// DBControl_ is only set by Initialize_Client, so before that call the leaves are added
        /// with a null control; a null root returns without adding anything.
        /// </summary>
        public override void BuildNavigationTree(IDBTreeNodeRoot aspectRoot)
        {
            if (aspectRoot == null)
            {
                return;
            }

            try
            {
                IDBTreeNodeSub Confignode = null;
                IDBTreePage leaf = null;

                // Advanced users get the leaf twice: once under FirePro > Graphics Performance for
                // workstations or 3D > 3D Performance otherwise, and once under Performance, with
                // the same leaf name, control and help file each time.
                if (aspectRoot.UserType == DBTreeNodes.USER_ADVANCED)
                {
                    if (IsWorkStation_)
					{
						Confignode = aspectRoot.Add(DBTreeNodes.SUB_FIREPRO);
						if (Confignode != null)
						{
							Confignode.Visible = true;
							Confignode = Confignode.Add(DBTreeNodes.SUB_GRAPHICSPERFORMANCE);
							if (Confignode != null)
							{
								Confignode.Visible = true;
								leaf = Confignode.Add(LEAF_CROSSFIREX, this, DBControl_, HELP_FILE_NAME);
								if (leaf != null)
								{
									leaf.Visible = true;
									// Both the page and its tree node are made visible, along with
									// every parent sub-node on the way.
									leaf.LeafNode.Visible = true;

									leaf.AddKeyWord(PXPDBLoc.PowerExpressCrossFireXKeyWord);
								}
							}
						}
					}
					else
					{

						Confignode = aspectRoot.Add(DBTreeNodes.SUB_3D);
						if (Confignode != null)
						{
							Confignode.Visible = true;
							Confignode = Confignode.Add(DBTreeNodes.SUB_3D_PERFORMANCE);
							if (Confignode != null)
							{
								Confignode.Visible = true;
								leaf = Confignode.Add(LEAF_CROSSFIREX, this, DBControl_, HELP_FILE_NAME);
								if (leaf != null)
								{
									leaf.Visible = true;
									leaf.LeafNode.Visible = true;

									leaf.AddKeyWord(PXPDBLoc.PowerExpressCrossFireXKeyWord);
								}
							}
						}
					}

					Confignode = aspectRoot.Add(DBTreeNodes.SUB_PERFORMANCE);
					if (Confignode != null)
					{
						Confignode.Visible = true;
						leaf = Confignode.Add(LEAF_CROSSFIREX, this, DBControl_, HELP_FILE_NAME);
						if (leaf != null)
						{
							leaf.Visible = true;
							leaf.LeafNode.Visible = true;

							leaf.AddKeyWord(PXPDBLoc.PowerExpressCrossFireXKeyWord);
						}
					}
				}
                else
                {
                    // Other user types get the same two placements without the intermediate
                    // performance sub-level.
                    if (IsWorkStation_)
					{
						Confignode = aspectRoot.Add(DBTreeNodes.SUB_FIREPRO);
						if (Confignode != null)
						{
							Confignode.Visible = true;
							leaf = Confignode.Add(LEAF_CROSSFIREX, this, DBControl_, HELP_FILE_NAME);
							if (leaf != null)
							{
								leaf.Visible = true;
								leaf.LeafNode.Visible = true;

								leaf.AddKeyWord(PXPDBLoc.PowerExpressCrossFireXKeyWord);
							}
						}
					}
					else
					{
						Confignode = aspectRoot.Add(DBTreeNodes.SUB_3D);
						if (Confignode != null)
						{
							Confignode.Visible = true;
							leaf = Confignode.Add(LEAF_CROSSFIREX, this, DBControl_, HELP_FILE_NAME);
							if (leaf != null)
							{
								leaf.Visible = true;
								leaf.LeafNode.Visible = true;

								leaf.AddKeyWord(PXPDBLoc.PowerExpressCrossFireXKeyWord);
							}
						}
					}

					Confignode = aspectRoot.Add(DBTreeNodes.SUB_PERFORMANCE);
					if (Confignode != null)
					{
						Confignode.Visible = true;
						leaf = Confignode.Add(LEAF_CROSSFIREX, this, DBControl_, HELP_FILE_NAME);
						if (leaf != null)
						{
							leaf.Visible = true;
							leaf.LeafNode.Visible = true;

							leaf.AddKeyWord(PXPDBLoc.PowerExpressCrossFireXKeyWord);
						}
					}
				}
            }
            catch (Exception ex)
            {
                // Any failure is logged and rethrown as an ApplicationException that keeps the
                // original as its inner exception.
                String Error = "Building the tree failed";
                LogMessages.Exception(ex, Error);
                throw new ApplicationException(Error, ex);
            }
        }

        /// <summary>
        /// Registers the aspect only when the ".CF" flavour exists and VisibleToPRIRETIA is set;
        /// with no AspectList the new instance is dropped.
        /// </summary>
        public static void Check(HAdapter adapter)
        {
            // The as cast gives null both when the ".CF" aspect is absent and when it has a
            // different type, and either case skips registration.
            CLI.Aspect.PowerXpress.Graphics.Shared.SPowerXpress aspect = adapter.SAdapter.IAdapter.GetSAspect(Aspect.PowerXpress.Graphics.Shared.SPowerXpress.AspectName + FLAVOR) as Aspect.PowerXpress.Graphics.Shared.SPowerXpress;

			if ((aspect != null) && aspect.VisibleToPRIRETIA)
			{
                DB_CrossFireX dbAspect = new DB_CrossFireX(adapter, aspect);
                if (adapter.AspectList != null)
				{
					adapter.AspectList.Add(dbAspect);
				}
			}
		}

        /// <summary>
        /// Nothing to release here; the per-instance control is freed by Destroy_Client.
        /// </summary>
        public override void Destroy()
        {
        }

        /// <summary>
        /// Clears the static keys so that the next constructed instance creates fresh ones.
        /// </summary>
        public static void Cleanup()
        {
            CrossFireXKey_ = null;
            ToggleCrossFireXHKKey_ = null;
            EnableCrossFireXHKKey_ = null;
            DisableCrossFireXHKKey_ = null;
        }

        #region Internal methods
        /// <summary>
        /// Creates at most one control per instance; repeated Initialize_Client calls keep the
        /// existing one.
        /// </summary>
        private void CreateCrossFireXController()
        {
            if (DBControl_ == null)
            {
                DBControl_ = new DB_CrossFireXControl(MAIN_FORM);
            }
        }
        #endregion

        #region Internal Members
        /// <summary>
        /// Page control passed to every leaf; owned by this instance and released in
        /// Destroy_Client.
        /// </summary>
        private DB_CrossFireXControl DBControl_;
        #endregion

        #region Private members
        private static readonly string MAIN_FORM = "MainForm";
        private static readonly string LEAF_CROSSFIREX = "Leaf_CrossFireX";
        private static readonly string HELP_FILE_NAME = "cot1281992416776";
        private static readonly string FLAVOR = ".CF";
        private static ILocalisationKey CrossFireXKey_;
		private static ILocalisationKey ToggleCrossFireXHKKey_;
		private static ILocalisationKey EnableCrossFireXHKKey_;
		private static ILocalisationKey DisableCrossFireXHKKey_;

        /// <summary>
        /// Set once in the constructor; it selects the FirePro or 3D placement in
        /// BuildNavigationTree.
        /// </summary>
        private bool IsWorkStation_;
        #endregion

		#region internal member
		/// <summary>
		/// Shared across instances; Cleanup_Client disposes it and clears it.
		/// </summary>
		internal static StringHolder StringHolder_;
		#endregion
	}
}
