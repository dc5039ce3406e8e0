/*
 * Adds a HydraVision multi-desktop settings page to the dashboard: the static Check method builds
 * this aspect only when the adapter reports an SMDProp aspect visible to PRIRETIA. The constructor
 * creates the shared localisation keys. Initialize_Client registers their label strings and lazily
 * creates the view model controller. BuildNavigationTree then places one leaf page, wired to that
 * controller, in the navigation tree, at a position that depends on the user type. The client
 * teardown methods release the controller and reset the static localisation flag, and Cleanup
 * clears the static keys.
 */
using System;
using System.Windows;

using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.MDProp.HydraVision.Shared;
using VELVIVEX.CLI.Caste.HydraVision.Shared;
using VELVIVEX.Localization.Foundation.Private.Hydravision;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.MDProp.HydraVision.Dashboard
{
	public sealed class
	DB_MDProp : DBAspect
	{

		/// <summary>
		/// Passed as the last argument of every leaf page this class adds to the navigation tree.
		/// </summary>
		private
		const
		string
		MDProp_HELP="cot1281972181997";

		private
		const
		string
		MAIN_FORM ="MainForm";

		/// <summary>
		/// Name of the leaf page; all three branches of BuildNavigationTree add a leaf under this
		/// same name.
		/// </summary>
		private
		const
		string
		LEAF_HYDRAVISION_MDPROP="Leaf_HydraVision_MDProp";

// ----------------------------- Localisation Keys --------------------------------

		private static ILocalisationKey HK_EnableShowIconKey;
		/// <summary>
		/// Both keys are static, so they are created by the first constructor and shared by every
		/// later instance until Cleanup sets them back to null.
		/// </summary>
		private static ILocalisationKey HK_MousewheelKey;

		/// <summary>
		/// Stays null until PrepareForBuild runs, and Destroy_Client sets it back to null;
		/// BuildNavigationTree hands whatever it holds at that moment to each leaf.
		/// </summary>
		private DB_MDPropViewModelController DB_MDPropViewModelController_;


// ------------------------------- Self control -----------------------------------

		public
		static
		void
		Check(HAdapter adapter)
		{
			// A null adapter is reported before the try block, so it is not wrapped in the
			// ApplicationException thrown below.
			if (adapter	== null)
				LogMessages.ReportNullArgumentAndThrowException("adapter");

			try
			{
				var	sMDProp = adapter.SAdapter.IAdapter.GetSAspect(SMDProp.AspectName) as SMDProp;
				// A missing aspect, or one whose type is not SMDProp, makes the cast yield null,
				// and no dashboard aspect is added.
				if (sMDProp != null &&
					(sMDProp	as	SCCAA).VisibleToPRIRETIA)
						{
							var	dB_MDProp	= new	DB_MDProp(adapter, sMDProp);
							adapter.AspectList.Add(dB_MDProp);
						}
			}
			catch	(Exception	ex)
			{
				// Any failure while looking up or constructing is logged and rethrown wrapped, so
				// callers see only ApplicationException.
				const	string	errMsg	="Constructor failed";
				LogMessages.Exception(ex,errMsg);
				throw	new	ApplicationException(errMsg,	ex);
			}
		}

		public
		override
		void
		Destroy()
		{
		}

		public
		static
		void
		Cleanup()
		{
			// Because the constructor creates keys only when they are null, the next instance
			// built after this call gets fresh keys.
			HK_EnableShowIconKey	=	null;
			HK_MousewheelKey		=	null;
		}

		internal
		DB_MDProp	(
					 HAdapter		adapter,
					 SMDProp		sMDProp
					)
					: base(
							SMDProp.AspectName,
							adapter,
							SHVCaste.CasteName
						  )
		{
			if (sMDProp == null)
			{
				LogMessages.LogError("Null Parameters: ");
				throw new ArgumentNullException("Null Parameters: ");
			}
			// Set after the null check, so a constructed instance always holds a non-null aspect.
			SAspect = sMDProp;

// ------------------------------------ Localisation Keys -----------------------------------

			string CasteName = SHVCaste.CasteName;
			string AspectName = SMDProp.AspectName;

			// Only the first instance creates each key; later instances reuse the static keys.
			if (HK_EnableShowIconKey == null)
				HK_EnableShowIconKey = Localisations.NewILocalisationKey(CasteName,AspectName,"Show/Hide Multi Desktop Icon");

			if (HK_MousewheelKey == null)
				HK_MousewheelKey = Localisations.NewILocalisationKey(CasteName,AspectName,"Disable/Enable Mousewheel ");

// ------------------------------------ End Localisation Keys -----------------------------------

		}

// ------------------------------- End Self control -----------------------------------


//------------------------------Overrides-----------------------------------------

		public
		override
		void
		Initialize_Client()
		{
			try
			{
				// Localised is static, so the label strings are added once for every instance
				// until Cleanup_Client clears the flag.
				if (Localised == false)
				{
					IDBForm	iDBForm	= DBUI.IDBForm;

					iDBForm.AddLocalisation(HK_EnableShowIconKey,		Hydravision.MDProp.lblstrHKEnableShowIcon);
					iDBForm.AddLocalisation(HK_MousewheelKey,			Hydravision.MDProp.lblstrHKMousewheel);

					Localised = true;
				}
				// This must run before BuildNavigationTree, or the leaves are given a null
				// controller.
				PrepareForBuild();
			}
			catch	(Exception ex)
			{
				// Unlike Check and BuildNavigationTree, failures here are only logged and not
				// rethrown.
				LogMessages.Exception(ex);
			}
		}


		public
		override
		void
		Destroy_Client()
		{
			try
			{
				if (DB_MDPropViewModelController_	!=	null)
				{
					DB_MDPropViewModelController_.Destroy();
					// Cleared so that a later Initialize_Client makes a new controller through
					// PrepareForBuild.
					DB_MDPropViewModelController_ = null;
				}
			}
			catch(Exception ex)
			{
				LogMessages.Exception(ex);
			}
		}




		public
		static
		void
		Cleanup_Client()
		{
			if (Localised)
				Localised = false;

			DB_MDPropViewModelController.Cleanup();
		}

		public
		override
		void
		BuildNavigationTree(IDBTreeNodeRoot	aspectRoot)
		{
			if (aspectRoot	==	null)
				return;
			try
			{
				IDBTreeNodeSub	subNode	= null;
				// Standard users get the leaf under the display node and also under the FirePro
				// node when that node exists; every other user type gets a HydraVision node
				// directly under the root.
				if (aspectRoot.UserType == UserType.StandardUser)
				{
					IDBTreeNodeSub	nodeSubDisplay = null;
					nodeSubDisplay		= aspectRoot.Add(DBTreeNodes.SUB_DISPLAY);
					if (nodeSubDisplay	!=	null)
					{
						nodeSubDisplay.Visible	= true;
						subNode 			= nodeSubDisplay.Add(DBTreeNodes.SUB_HYDRAVISION);
						if (subNode		!=	null)
						{
							subNode.Visible = true;
							IDBTreePage leaf = subNode.Add(	LEAF_HYDRAVISION_MDPROP,	this,	DB_MDPropViewModelController_,	MDProp_HELP);
							if (leaf	!=	null)
							{
								leaf.Visible					= true;
								leaf.LeafNode.Visible			= true;
								leaf.AddKeyWord(Hydravision.MDProp.HydraVersionMDPropKeyWord);
							}
						}
					}
					// The FirePro node is looked up, not added, so the second copy of the leaf
					// appears only when a node is returned.
					IDBTreeNodeSub	nodeSubFireGL = aspectRoot.FindSub(DBTreeNodes.SUB_FIREPRO,false); 
					if (nodeSubFireGL != null)										   
					{														   
						nodeSubFireGL.Visible	= true;  
						subNode 				= nodeSubFireGL.Add(DBTreeNodes.SUB_HYDRAVISION);
						if (subNode		!=	null)
						{
							subNode.Visible 	= true;
							IDBTreePage	leaf =	subNode.Add(	LEAF_HYDRAVISION_MDPROP,	this,	DB_MDPropViewModelController_,	MDProp_HELP);
							if (leaf	!=	null)
							{
								leaf.Visible = true;
								leaf.LeafNode.Visible = true;
								leaf.AddKeyWord(Hydravision.MDProp.HydraVersionMDPropKeyWord);
							}
						}
					}
				}
				else
				{
					subNode 			= aspectRoot.Add(DBTreeNodes.SUB_HYDRAVISION);
					if (subNode		!=	null)
					{
						IDBTreePage	leaf = subNode.Add(	LEAF_HYDRAVISION_MDPROP,	this,	DB_MDPropViewModelController_,	MDProp_HELP);
						if (leaf	!=	null)
						{
							leaf.Visible					= true;
							leaf.LeafNode.Visible			= true;
							leaf.AddKeyWord(Hydravision.MDProp.HydraVersionMDPropKeyWord);
						}
					}
				}
			}
			catch	(Exception	ex)
			{
				// The root is hidden before the exception is rethrown, so a partly built branch is
				// not shown.
				aspectRoot.Visible	=	false;
				const	string	errMsg	="Building the tree failed";
				LogMessages.Exception(ex,errMsg);
				throw	new	ApplicationException(errMsg,	ex);
			}
		}


//---------------------------End Overrides--------------------------------------

		private	void PrepareForBuild()
		{
			if (DB_MDPropViewModelController_	== null)
			{
				// Created only when none exists, so repeated Initialize_Client calls keep the same
				// controller.
				DB_MDPropViewModelController_	= new	DB_MDPropViewModelController("DB_MDPropViewModelController");
			}
		}

		/// <summary>
		/// Static, shared by every instance; set by Initialize_Client and cleared by
		/// Cleanup_Client.
		/// </summary>
		private		static	bool	Localised		= false;
	}
}
