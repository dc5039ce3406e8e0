using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.Localization.Foundation.Private;
using VELVIVEX.LOG.Foundation;
using System;

namespace VELVIVEX.CLI.Aspect.DisplaysOptions.Graphics.Dashboard
{
	/// <summary> Dashboard Graphics Display Options  /// </summary>
	public sealed class DB_DisplaysOptions : DB_GraphicAspects
	{
		private DB_DisplaysOptionsViewModelController DB_DisplaysOptionsViewModelController;
		// Instance Parameters and Methods

		private static readonly string DISPLAYSOPTIONS_HELP = "cot1281982057728";
		private static readonly string LEAF_DISPLAYSOPTIONS = "Leaf_DisplayOptions";
		// Declare a unique logging identifier for this particular Aspect
		private static readonly string myName = "DisplaysOptions";

		/// <summary>
		/// Use the checker to determine if should create an instance and ask this instance to connect with client.
		/// </summary>
		/// <param name="adapter"></param>
		public static void Check(HAdapter adapter)
		{
			if (adapter == null ) { LogMessages.ReportNullArgumentAndThrowException(nameof(adapter)); }

			try
			{		
				// Only adapters whose interface is an IGraphicsAdapter get this page; any other
				// adapter falls through and adds nothing.
				if (adapter.SAdapter.IAdapter is IGraphicsAdapter ia)
				{ 
					SGraphicsCaste sgc = adapter.Caste.SCaste as SGraphicsCaste;
					if (sgc == null)
						LogMessages.ReportNullObjectAndThrowException("sgc");

					// The page instance is created only when the caste reports display options as
					// visible, so hardware without the feature never gets a navigation entry.
					if (sgc.UsabilityDisplaysOptions.VisibleToPRIRETIA)
					{
						DB_DisplaysOptions instance = new DB_DisplaysOptions(myName, adapter);
						if (instance != null && adapter.AspectList != null)
						{
							// The aspect starts with no SAspect; the page populates from caste
							// value changes instead.
							instance.SAspect = null;
							adapter.AspectList.Add(instance);
						}
					}
				}
			}
			catch (Exception e)
			{
				// Any failure during the check is logged and swallowed so one aspect cannot stop
				// the other aspects being checked for this adapter.
				LogMessages.Exception(e);
			}
		}

		/// <summary>
		/// Destructor - this is called by Foundation after the Destroy_Client to do the instance cleanup.
		/// </summary>
		public override void Destroy() { }
		/// <summary>
		/// Cleanup is called by Foundation after all instances are destryoed - in order to do static cleanup.
		/// </summary>
		public static void Cleanup() { }

		/// <summary>
		/// Contructor - only called by this Check if needed and only calls the base constructor.
		/// </summary>
		/// <param name="name"></param>
		/// <param name="adapter"></param>
		public DB_DisplaysOptions(string name, HAdapter adapter) : base(name, adapter, SGraphicsCaste.CasteName)
		{
			// The base constructor has already run by this point, so this check only rejects a
			// null name or adapter after the fact.
			if (name == null || adapter == null)
			{
				LogMessages.LogError("Null Parameters: ");
				throw new ArgumentNullException("Null Parameters: ");
			}
		}


		// Client Interface Parameters and Methods

		/// <summary>
		/// Called once on first connection with client to do some initial set up.
		/// </summary>
		public override void Initialize_Client()
		{
			try
			{
				// The controller is created here rather than in the constructor, so it exists only
				// once a client has connected; BuildNavigationTree passes it to the tree page.
				DB_DisplaysOptionsViewModelController = new DB_DisplaysOptionsViewModelController();
			}
			catch (Exception e)
			{
				LogMessages.Exception(e);
			}
		}

		/// <summary>
		/// Called by TabsVM to set rooted tree node structure with header strings and tree node locations.
		/// Note this is called for managed and non-managed case so must add here if non-managed first 
		/// then if managed *adding on to the same tree node. 
		/// Client must save the list of tree nodes added by this call along with there location for use
		/// at time of ControlSelect and ReportSelection.
		/// </summary>
		public override void BuildTreeForAdvancedView(IDBTreeNodeRoot treeRoot)
		{
			if (treeRoot != null)
			{
				// find the sub node of parent to build the Display Options's navigation tree on
				IDBTreeNodeSub sub = null; // this is the sub node that the pages and nodes will be under
				// Advanced users get the page under the display node and Standard users under the
				// display desktop node; any other user type leaves sub null and adds no page.
				switch (treeRoot.UserType)
				{
					case (VELVIVEX.CLI.Component.Dashboard.Shared.UserType.Advanced):
						sub = treeRoot.Add(DBTreeNodes.SUB_DISPLAY);
						break;

					case (VELVIVEX.CLI.Component.Dashboard.Shared.UserType.Standard):
						sub = treeRoot.Add(DBTreeNodes.SUB_DISPLAY_DESKTOP);
						break;
				}

				// add the display options tree navigation
				if (sub != null)
				{
					sub.Visible = true;

					// The page is registered with this aspect, its view model controller and its
					// help topic id, so selection and help can be routed back here.
					IDBTreePage page = sub.Add(LEAF_DISPLAYSOPTIONS, this, DB_DisplaysOptionsViewModelController, DISPLAYSOPTIONS_HELP);
					if (page != null)
					{
						page.Visible = true;
						page.LeafNode.Visible = true;
						page.AddKeyWord(DisplayOptions.DisplaysOptionsKeyWord);
					}
				}
			}
		}

		/// <summary>
		/// Called once from Foundation right before destroying client, to do client and instance cleanup.
		/// </summary>
		public override void Destroy_Client()
		{
			try
			{
				if (DB_DisplaysOptionsViewModelController != null)
				{
					DB_DisplaysOptionsViewModelController.Destroy();
					// Clearing the reference keeps a second Destroy_Client call from destroying
					// the controller twice.
					DB_DisplaysOptionsViewModelController = null;
				}
			}
			catch (Exception e)
			{
				LogMessages.Exception(e);
			}
		}

		/// <summary>
		/// Called once from Foundation after all aspects are destoryed to do static client cleanup of generic Aspects.
		/// </summary>
		public static void Cleanup_Client()
		{
			// This static cleanup releases the page view model controller that all instances
			// share.
			DB_DisplaysOptionsViewModelController.Cleanup();
		}
	}
}
