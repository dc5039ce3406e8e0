using System.Collections.Generic;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Client;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard
{
	/// <summary>
	/// The external Dashboard Tree will create an internal instace of a specific
	/// class for each Aspect which is delared in the Dashboard Aspect Declaration
	/// file (a xml file) or as well managed Assemblies. This class has the role
	/// of creating the view models for the specific Aspect and build the part of 
	/// the tree related to this Aspect.
	/// </summary>
	public sealed class DB_DPTree : DB_GraphicAspects
	{
		// Graphics Adapter.
		private SGraphicsAdapter sGraphicsAdapter = null;

		// Adapter Value Update.
		private readonly NotifyCCAA dpNotifyAdapterValueUpdated = null;
		/// <summary>
		/// Guards against subscribing the handler more than once when Initialize_Client runs again,
		/// and against unsubscribing a handler that was never added.
		/// </summary>
		private bool hasRegisteredAdapterValueUpdated = false;

		// Device DFP View Model.
		private static readonly string DFP_DPTree_HELP = "cot1295293276155";
		private static readonly string DP12_CONTROL = "DB_DPVMController";
		private static readonly string LEAF_DFP_DP12 = "Leaf_DFP_DP12";

		// Dictionary of navigation tree nodes, indexed by the dictionary root.
		private Dictionary<IDBTreeNodeRoot, IDBTreeNodeSub> NavigationTreeNodes = null;

		// Dictionray of navigation view models with tree node pages as the dictionary component, indexed by the dictionary root.
		private Dictionary<IDBTreeNodeRoot, Dictionary<string, IDBTreePage>> NavigationTreePages = null;

		// Device DFP VMController
		private DB_DPVMController dpVMController = null;

		#region DB_Aspect inheritance methods
		public override void Destroy()
		{
		}

		public static void Cleanup()
		{
		}

		/// <summary>
		/// Constructor for the DB_DeviceDFPTree.
		/// </summary>
		/// <param name="name">Name of the tree, usually the base aspect name</param>
		/// <param name="adapter">An external HAdapter for the core form of data</param>
		public DB_DPTree(string name, HAdapter adapter) :
			base(name, adapter, SGraphicsCaste.CasteName)
		{
			sGraphicsAdapter = adapter.SAdapter as SGraphicsAdapter;

			dpNotifyAdapterValueUpdated = new NotifyCCAA(DB_DPTree_AdapterValueUpdated);

			// Initialize our dictionaries.
			NavigationTreeNodes = new Dictionary<IDBTreeNodeRoot, IDBTreeNodeSub>();
			NavigationTreePages = new Dictionary<IDBTreeNodeRoot, Dictionary<string, IDBTreePage>>();
		}

		/// <summary>
		/// Called after the constructor of DB_Aspect is ivoked from the Dashboard.
		/// This is where you want to do client specific data initializations.
		/// </summary>
		public override void Initialize_Client()
		{
			try
			{
				// Move the code for initializing views to this tree, since Build Tree 
				// (which uses views) is called for each node in the tree.
				if (dpVMController == null)
				{
					// The controller is created once and shared by every root the tree is built
					// under.
					dpVMController = new DB_DPVMController(DP12_CONTROL);
				}

				// Register for AdapterValueUpdated after registration for wanted process notifications is complete.
				if (!hasRegisteredAdapterValueUpdated)
				{
					// The handler is added only once, however many times Initialize_Client is
					// called.
					_IDBAdapter.ValueUpdated += dpNotifyAdapterValueUpdated;
					hasRegisteredAdapterValueUpdated = true;
				}
			}
			catch (System.Exception ex)
			{
				LogMessages.Exception(ex);
			}
		}

		/// <summary>
		/// This function is invoked whenever the tree is rebuilt this includes only the
		/// specific Aspect. This gives the possibility to the specific tree
		/// to rebuild only the part that is its responsibility in the most efficient way
		/// rather then rebuilding everything.
		/// </summary>
		/// <param name="treeRoot">Parent Node</param>
		public sealed override void BuildTreeForAdvancedView(IDBTreeNodeRoot treeRoot)
		{
			if (treeRoot == null)
			{
				// The reported argument name differs from the parameter name treeRoot.
				LogMessages.ReportNullArgumentAndThrowException("aspectRoot");
			}

			IDBTreePage PTimingPage = null;

			try
			{
				// Remember the current root. This is for the sake of re-building a tree. Since in that case, BuildTreeForAdvancedView is also 
				// triggered. Unlike in the initial build tree, we'd to store a copy to avoid building the same tree nodes/pages; instead
				// we'd try to update them 
				if (!NavigationTreeNodes.ContainsKey(treeRoot))
				{
					// A new root is entered with a null sub node. The update handler treats a null
					// sub node as a sign that the root still has to be built.
					NavigationTreeNodes.Add(treeRoot, null);
				}

				if (!NavigationTreePages.ContainsKey(treeRoot))
				{
					NavigationTreePages.Add(treeRoot, new Dictionary<string, IDBTreePage>());
				}

				IDBTreeNodeSub currentSub = null;

				// Create a parent node for this aspect.
				// NOTE: For now they have to be created one each aspect.
				currentSub = treeRoot.Add(DBTreeNodes.SUB_SYSTEM);

				if (currentSub != null)
				{
					// Set Subsystem to be visible
					currentSub.Visible = true;

					// The page is added only when the driver reports it as visible. Otherwise
					// PTimingPage stays null, and a later update that finds the page usable
					// rebuilds this root.
					if (CheckPageUsability(LEAF_DFP_DP12))
					{
						PTimingPage = currentSub.Add(LEAF_DFP_DP12, this, dpVMController, DFP_DPTree_HELP);
						if (PTimingPage != null)
						{
							PTimingPage.Visible = true;
							PTimingPage.LeafNode.Visible = true;

							PTimingPage.AddKeyWord(VELVIVEX.Localization.Foundation.Private.DeviceDFP.DisplayPortKeyWord);
						}
					}
				}

				// Remember the current root. This is for the sake of re-building a tree. Since in that case, BuildTreeForAdvancedView is also 
				// triggered. Unlike in the initial build tree, we'd to store a copy to avoid building the same tree nodes/pages; instead
				// we'd try to update them 
				if (!NavigationTreeNodes.ContainsValue(currentSub))
				{
					// The sub node is stored only if no other root already maps to the same node
					// object, so two roots never share one stored entry.
					NavigationTreeNodes[treeRoot] = currentSub;
				}

				// A null is stored when the page was not created, so the update handler can tell
				// that a rebuild is needed.
				NavigationTreePages[treeRoot][LEAF_DFP_DP12] = PTimingPage;
			}
				// This is a catch all exception since it is not desired to fail
				// building of the tree if something goes wrong.
			catch (System.Exception ex)
			{
				// Errors are logged and swallowed, so a failed build leaves the dictionaries
				// partly filled, not the whole tree broken.
				LogMessages.Exception(ex, "Building Tree failed!!");
			}
		}

		/// <summary>
		/// This function is getting invoked of the client side when the ACE
		/// is shuting down the process. It gets invoked before the actual
		/// destruction process begins so that the tree is notified about what's 
		/// going to happen. It is not a good idea to destroy the tree in the aspect
		/// level since the data will still be in use.
		/// Use the Cleanup method for this purpose.
		/// </summary>
		public override void Destroy_Client()
		{
			try
			{
				if (dpVMController != null)
				{
					// The controller is nulled even if it was null already, so Destroy_Client can
					// be called more than once.
					dpVMController.Destroy();
				}
				dpVMController = null;

				// Unregister for our AdapterValueUpdated
				if (hasRegisteredAdapterValueUpdated)
				{
					// Unsubscribing clears the flag, so a later Initialize_Client can subscribe
					// again.
					_IDBAdapter.ValueUpdated -= dpNotifyAdapterValueUpdated;
					hasRegisteredAdapterValueUpdated = false;
				}
			}
			catch (System.Exception ex)
			{
				LogMessages.Exception(ex);
			}
		}

		/// <summary>
		/// Invoked from the Dashboard after the last process has been released
		/// and the Dashboard is about to shut down. Note that since destructors
		/// might not work in the main application this is a mocked version of 
		/// the destructor so you are able to dispose off the child controls that
		/// were loaded via the Content Factory and their view models.
		/// </summary>
		public static void Cleanup_DB()
		{
			// Only the shared controller's static resources are released here; the dictionaries
			// are left as they are.
			DB_DPVMController.Cleanup();
		}
		#endregion

		/// <summary>
		/// Called when the Transaction Manager has invoked a callback for a specific value
		/// that is pertaining to this tree (and aspect). This is usually when a value from the 
		/// adapter has been updated.
		/// </summary>
		/// <param name="sender">The sender of the notification</param>
		/// <param name="newSCCAA">The referrence type of the value</param>
		private void DB_DPTree_AdapterValueUpdated(INamed sender, SCCAA newSCCAA)
		{
			try
			{
				// The stored adapter is replaced by the notified value. If that value is not a
				// graphics adapter, the field becomes null, the page reads as unusable and no
				// nodes are updated.
				sGraphicsAdapter = newSCCAA as SGraphicsAdapter;
				if (sGraphicsAdapter != null)
				{
					// A copy is enumerated, as BuildTreeForAdvancedView sets values of NavigationTreeNodes.
					foreach (KeyValuePair<IDBTreeNodeRoot, IDBTreeNodeSub> kvp in new Dictionary<IDBTreeNodeRoot, IDBTreeNodeSub>(NavigationTreeNodes))
					{
						if (kvp.Key != null)
						{
							// Changes are made inside the root's update transaction and not
							// directly in this handler. The lambda uses the loop variable kvp, and
							// C# 5 gives each foreach pass its own copy.
							kvp.Key.UpdateTransaction(this,
								delegate(object[] unused)
								{
									// If this tree node does not exist, then rebuild the tree
									if (kvp.Value == null)
									{
										BuildTreeForAdvancedView(kvp.Key);
									}
									else
									{
										IDBTreePage dpPage;
										bool enable;

										dpPage = NavigationTreePages[kvp.Key][LEAF_DFP_DP12];
										enable = CheckPageUsability(LEAF_DFP_DP12);
										if (dpPage != null)
										{
											// An existing page is shown or hidden in place, not
											// removed, so turning the driver flag off and on again
											// does not rebuild it.
											dpPage.Visible = enable;
											dpPage.LeafNode.Visible = enable;
										}
										else
										{
											if (enable)
											{
												// The page did not exist before and is usable now,
												// so the root is rebuilt to add it.
												BuildTreeForAdvancedView(kvp.Key);
											}

										}
									}
								},
								null);
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				LogMessages.Exception(ex, "aspect value update failed!");
			}
		}


		/// <summary>
		/// Check if a given page is usable by evaluating reference engine property
		/// </summary>
		/// <param name="pageID">Page to check usability</param>
		/// <returns>True if page is usable; False if not</returns>
		private bool CheckPageUsability(string pageID)
		{
			// Any page ID other than the DisplayPort leaf is reported as unusable.
			bool pageUsability = false;

			if (pageID.Equals(LEAF_DFP_DP12))
			{
				// Enabling DP 1.2 node based on VisibleToPRIRETIA flag from the driver
				pageUsability = (sGraphicsAdapter == null) ? false : sGraphicsAdapter.DisplayDPMSTInfoList.VisibleToPRIRETIA;
			}

			// Return the page usabilty value
			return pageUsability;
		}
	}
}
