#region USING

using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;
using System;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.Localization.Foundation.Private;

#endregion USING

namespace VELVIVEX.CLI.Aspect.TutorialInfoCentre.Graphics.Dashboard
{
	/// <summary>
	/// Aspect that adds the information page for one graphics adapter. It holds one view-model
	/// controller per instance, created by Initialize_Client and released by Destroy_Client.
	/// </summary>
	public class DB_TutorialInfoCentre : DB_GraphicAspects
	{
		#region CONSTANTS

		const string TutorialInfoCentreString = "TutorialInfoCentre";
		const string LEAF_TUTORIALINFOCENTERSTD = "Leaf_TutorialInfoCentreStd";
		const string STD_HELP_FILE_NAME = "TutorialInfoCentre_Standard_Settings";

		#endregion CONSTANTS

		#region MemberData

		DB_TutorialInfoCentreViewModelController myVMC;

		#endregion MemberData

		#region CONSTRUCTORS

		/// <summary>
		/// The base call runs before this null check, so the base constructor sees a null adapter
		/// before the check can report it.
		/// </summary>
		internal DB_TutorialInfoCentre(HAdapter adapter_) : base(SGraphicsCaste.InfoCentre_Name, adapter_, SGraphicsCaste.CasteName)
		{
			if (null == adapter_)
			{
				LogMessages.ReportNullArgumentAndThrowException("adapter");
			}	//	if (null == adapter_)

			return;
		}	//	internal DB_TutorialInfoCentre ()

		#endregion CONSTUCTORS	


		#region PUBLIC METHODS

		public static void Check(HAdapter adapter)
		{
			if (null == adapter)
			{
				LogMessages.ReportNullArgumentAndThrowException("adapter");
			}	//	if (null == adapter)

			// Check needs the adapter's SAdapter to be an SGraphicsAdapter, because the page is
			// only offered when its info-centre usability is visible to anyone.
			SGraphicsAdapter sGraphicsAdapter = adapter.SAdapter as SGraphicsAdapter;
			if (null == sGraphicsAdapter)
			{
				LogMessages.ReportNullObjectAndThrowException("sGraphicsAdapter");
			}	//	if (null == sGraphicsAdapter)

			try
			{
				// A null AspectList skips registration without an error, so no aspect is added for
				// that adapter.
				if ((sGraphicsAdapter.UsabilityInfoCentre.VisibleToAnyone) && (null != adapter.AspectList))
				{
					DB_TutorialInfoCentre dbAspect = new DB_TutorialInfoCentre(adapter);
					// The aspect is registered with no SAspect attached.
					dbAspect.SAspect = null;
					
					adapter.AspectList.Add(dbAspect);
				}	//	if ((sGraphicsAdapter.UsabilityInfoCentre.VisibleToAnyone) && (null != adapter.AspectList))
			}
			catch (Exception exception)
			{
				// Any failure while creating or registering the aspect is logged and thrown on to
				// the caller.
				LogMessages.ReportExceptionAndThrowException(exception);
			}	//	catch

			return;
		}	//	public static void Check(HAdapter adapter)

		public override void Destroy()
		{
		}	//	public override void Destroy()

		public static void Cleanup()
		{
			return;
		}	//	public static void Cleanup()

		#endregion PUBLIC METHODS

		#region Client

		public sealed override void Initialize_Client()
		{
			// Repeated calls keep the existing controller, so one aspect never owns two.
			if (null == myVMC)
			{
				myVMC = new DB_TutorialInfoCentreViewModelController(TutorialInfoCentreString);
			}	//	if (null == myVMC)

			return;
		}	//	public sealed override void Initialize_Client()

		public sealed override void Destroy_Client()
		{
			if (null != myVMC)
			{
				// Destroy runs before the field is cleared, so a second Destroy_Client call does
				// nothing.
				myVMC.Destroy();
				myVMC = null;
			}	//	if (myVMC != null)

			return;
		}	//	public sealed override void Destroy_Client()

		public static void Cleanup_Client()
		{
			// This releases the page controller shared by every instance, not just the one held
			// here.
			DB_TutorialInfoCentreViewModelController.Cleanup();
		}

		#endregion Client

		#region NAVIGATION TREE

		/// <summary>
		///		<para>Creates the leaf node, and any nodes above and connects this Adapter to the VMC</para>
		///		<para>Must call base.BuildNavigationTree() to construct the navigation tree</para>
		/// </summary>
		public override void BuildNavigationTree(IDBTreeNodeRoot treeRoot)
		{
			try
			{
				IDBTreeNodeSub adapterSubSystemNode = null;
				
				// Creates a node at the 'SubSystem' level, if one doesn't exist
				adapterSubSystemNode = (IDBTreeNodeSub)treeRoot.Add(DBTreeNodes.SUB_SYSTEM);
				// Any node built before a failure stays in the tree, because the catch only logs
				// and wraps the error.
				if (null != adapterSubSystemNode) //Should always be one!
				{
					//   Creates a leaf called "Standard" with the Help File settings, if one doesn't exist
					adapterSubSystemNode.Visible = true;//To make the test Leafs visible otherwise based on LANLETRA display logic, will not be visible.
					IDBTreePage leafStandard = (IDBTreePage)adapterSubSystemNode.Add(LEAF_TUTORIALINFOCENTERSTD, this, myVMC, STD_HELP_FILE_NAME);

					if (null != leafStandard)
					{	//Should always be one!
						leafStandard.Visible = true; //To make the test Leafs visible,otherwise based on LANLETRA display logic, will not be visible.
						leafStandard.LeafNode.Visible = true;//To make the test Leafs visible,otherwise based on LANLETRA display logic, will not be visible.
						// The keyword lets the page be found by information-centre searches.
						leafStandard.AddKeyWord(TutorialInfoCenter.InformationInfoCenterKeyWord);
					}	//	if (leafStandard != null)
				}	//	if (adapterSubSystemNode != null)

			}	//	try
			catch (Exception e)
			{
				// The original exception is kept as the inner exception of the
				// ApplicationException.
				string messageInfo = @"Building the tree failed";
				LogMessages.Exception(e, messageInfo);
				throw new ApplicationException(messageInfo, e);
			}   //  catch (Exception e)
			return;
		}	//	public override void BuildNavigationTree(IDBTreeNodeRoot treeRoot)

		#endregion NAVIGATION TREE

	}	//	public class DB_TutorialInfoCentre : DB_GraphicAspects
}	//	namespace VELVIVEX.CLI.Aspect.TutorialInfoCentre.Graphics.Dashboard
