/*
 * A WinForms panel that shows a dashboard's nodes in a tree view and switches which leaf's control
 * is visible. Show fills the tree from root nodes and shows the chosen leaf. The AfterSelect
 * handler maps a clicked tree node back to a leaf or sub node, and FlatView_menuSelChanged maps a
 * menu name back to a leaf. Both routes end in ShowNewLeafNode, which hides the old control, shows
 * the new one, and pushes leaf, aspect, banner and button state to the hosting form. The handler
 * is detached while the tree is rebuilt or changed, so those changes do not re-enter it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;
using System.Globalization;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;

using VELVIVEX.CLI.Component.Dashboard.Shared;

namespace VELVIVEX.CLI.Component.Dashboard
{
	/// <summary>
    /// Panel hosting the dashboard's switch view tree.
	/// </summary>
	public sealed class TreePanel: Panel
	{
        internal static readonly string DASHBOARD_TREE_PANEL = "DashboardTreePanel";

		/// <summary>
		/// Hosting form; the constructor rejects null, and every leaf switch writes its leaf,
		/// aspect, banner and button state here.
		/// </summary>
		internal readonly DBFormI		DBFormI_;
		internal VScrollBar				VScrollBar;
		internal HScrollBar				HScrollBar;

		/// <summary>
		/// Set by Show and walked by both selection handlers without a null check, so Show must run
		/// before any selection arrives.
		/// </summary>
		internal IDBTreeNodeRoot[]		Roots;

		TreePanelTreeViewStyle			TreeView_;
		internal TreePanelTreeViewStyle	TreeView
		{
			get 
			{
				// Created lazily on first access with this panel passed in, so every caller gets
				// the same instance.
				if(TreeView_==null)
					TreeView_ = new TreePanelTreeViewStyle(this);
				return TreeView_;
			}
		}

		/// <summary>
		/// The leaf being switched to; ShowNewLeafNode and the sub node branch of the AfterSelect
		/// handler assign it before acting on it.
		/// </summary>
		IDBTreeNodeLeaf			SelectNewIDBTreeNodeLeaf_ = null;
		/// <summary>
		/// Leaf whose control is currently shown; null until the first ShowNewLeafNode call gets
		/// past its early returns.
		/// </summary>
		internal IDBTreeNodeLeaf Current_IDBTreeNodeLeaf = null;

        // Fields
        private TreeViewEventHandler TreeViewEH_;

		/// <summary>
		/// do the actuall initialization of the class, called from constructor
		/// </summary>
		void Initialize()
		{
			// Failures are logged and rethrown as ApplicationException, so a panel whose child
			// controls could not be added is never constructed.
			try
			{
                // Add child controls
				Controls.Add(VScrollBar);
				Controls.Add(HScrollBar);
			}
			catch(Exception exception)
			{
				string errMsg = "Initialize failed";
				LogMessages.Exception(exception,errMsg);
				throw new ApplicationException(errMsg, exception);
			}
		}

		/// <summary>
		/// This constructor initializes the instance of TreePanel class. 
		/// </summary>
		/// <param name="inDBFormI">the dashboard form hosting this panel</param>
		internal TreePanel(DBFormI inDBFormI)
		{
			if(inDBFormI == null) 
			{
				LogMessages.ReportNullArgumentAndThrowException("inDBFormI");
			}
			DBFormI_ = inDBFormI;
            // Kept in a field so each detach and reattach of AfterSelect uses this same handler.
            TreeViewEH_ = new TreeViewEventHandler(this.treeView_AfterSelect);
			InitializeComponent();
            ResourceManager.ApplyResources(this);
			Initialize();
		}
        
		/// <summary>
		/// This Method Hides the control that is currently visible on the dashboard.
		/// </summary>
		internal void HideCurrentLeafNode()
		{
			// Uses the one-argument Hide, with no successor leaf, unlike the switch path in
			// ShowNewLeafNode.
			if(Current_IDBTreeNodeLeaf != null)
				Current_IDBTreeNodeLeaf.IDBControl.Hide(Current_IDBTreeNodeLeaf);
		}

		/// <summary>
		/// This method shows the selected leaf and fills the view with the tree nodes. 
		/// </summary>
		/// <param name="roots">Tree nodes to be added</param>
		/// <param name="style">Defines which type of view.(Switch/Menu)</param>
		/// <param name="size">The size of the view.</param>
		/// <param name="selectedLeaf">The node selected by User.</param>
		internal void Show(IDBTreeNodeRoot[] roots, TreePanelStyle style, TreePanelViewSize size, IDBTreeNodeLeaf selectedLeaf) 
		{
			try
			{
				// A null selection leaves the tree, Roots and the shown control untouched.
				if (selectedLeaf == null) 
                {
                    return;
                }

                // Clearing the current leaf when it equals the selection makes ShowNewLeafNode
                // treat the selection as new. Otherwise it would return early and not re-show the
                // control. With current null, the aspect types differ (null against a real type),
                // so the one-argument Show runs.
                if (Current_IDBTreeNodeLeaf != null && Current_IDBTreeNodeLeaf.Equals(selectedLeaf))
                {
                    Current_IDBTreeNodeLeaf = null;
                }

				// The leaf is shown before the tree is rebuilt, so form state and banner are
				// updated even if node building later fails.
				ShowNewLeafNode(selectedLeaf);

                // Update the Aspects collection.
                Roots = roots;

				// Detached so clearing, filling and selecting nodes cannot run
				// treeView_AfterSelect against a half-built tree.
				TreeView.AfterSelect -= TreeViewEH_;

				// Only the switch view clears the tree and makes sure it is a child control. Other
				// styles add nodes to whatever the tree already holds.
				if (style == TreePanelStyle.SwitchView) 
				{
					TreeView.RemoveAllNodes();
					if(!Controls.Contains(TreeView)) 
						Controls.Add(TreeView);
					TreeView.Show();
                    
                    // The form's status images 0 and 1 are appended to the tree's image list on
                    // every switch-view Show.
                    TreeView.ImageList.Images.Add(DBFormI_.GetMenuNodeStatusImage(0));
                    TreeView.ImageList.Images.Add(DBFormI_.GetMenuNodeStatusImage(1));

				}

				// Null roots are skipped; a null array throws inside the try and is only logged.
				// Each root serves as both the node whose children are walked and the parent
				// passed to the view.
				foreach(IDBTreeNodeRoot root in roots)
				{
					if(root != null)
						AddNodes(root, TreeView, size, selectedLeaf, root);
				}

				// Selection is applied while the handler is still detached, so it does not trigger
				// a leaf switch.
				SetSelection(style, selectedLeaf);

				// Reattached only for the switch view, the only style that detached it with
				// effect.
				if(style == TreePanelStyle.SwitchView) {
					TreeView.AfterSelect += TreeViewEH_;
				}
            } 
            catch (Exception exception)
            {
				LogMessages.Exception(exception);
			}
		}

		private void InitializeComponent()
		{
		}

		private void SetSelection(TreePanelStyle style, IDBTreeNodeLeaf selectedLeaf)
		{
			if (style == TreePanelStyle.SwitchView) {
				TreeView.SetSelection(selectedLeaf);
			}
		}


		private void SetBanner(IDBTreeNodeLeaf inSelectedLeaf) 
		{
			// Falls back to the form's default banner image and to the tree text. For example, a
			// leaf with no BannerText but TreeText "Network" gets the banner "Network".
			Image inBannerBitMap = inSelectedLeaf.BannerBitmap != null ? inSelectedLeaf.BannerBitmap : DBFormI_.DefaultBannerImage;
			Image inBannerIcon   = inSelectedLeaf.BannerIcon;
			String inBannerString = inSelectedLeaf.BannerText != null ? inSelectedLeaf.BannerText : inSelectedLeaf.TreeText;
			DBFormI_.SetBanner(inBannerBitMap, inBannerIcon, inBannerString);
		}
        
		private void AddNodes(IDBTreeNodeParent parentNode, ITreePanelViewStyle view, TreePanelViewSize size, IDBTreeNodeLeaf selectedLeaf, IDBTreeNodeParent parent)
        {
            // Walks only the direct children of parentNode; nodes that are not Showable are
            // ignored entirely.
            foreach (IDBTreeNode node in parentNode.AllNodes)
            {
                IDBTreeNodeLeaf leaf = node as IDBTreeNodeLeaf;
				IDBTreeNodeSub sub = node as IDBTreeNodeSub;
                if (node.Showable)
                {
					if(sub != null)
					{
						bool itemsFound = false;

						// A sub node is added only if at least one child is Showable. The cast
						// assumes every child of a sub is a leaf, and any other child throws out
						// to Show's catch.
						foreach(IDBTreeNode childNode in sub.AllNodes)
						{
							IDBTreeNodeLeaf leaf1 = (IDBTreeNodeLeaf)childNode;
							if(leaf1.Showable == true)
							{
								itemsFound = true;
								break;
							}
						}
						if (itemsFound == false)
						{
							continue;
						}
					}
					if(leaf != null)
                        view.AddLeaf(leaf, parent);

                    if (sub != null)
                    {

                        // Each sub node becomes a top-level tree node with its icon, or the form's
                        // default image, added to the image list with white as the transparent
                        // color.
                        TreeNode node1 = new TreeNode(sub.TreeText);

						if(sub.TreeIcon==null)
							node1.ImageIndex = TreeView.ImageList.Images.Add(DBFormI_.DefaultNodeImage, Color.White);
						else
						{
							Bitmap bmp=sub.TreeIcon.ToBitmap();
							node1.ImageIndex = TreeView.ImageList.Images.Add(bmp, Color.White);
						}

                        bool found = false;
                        // A sub node whose text matches an existing top-level node is not added
                        // again. Its icon is still appended to the image list and AddSub still
                        // runs.
                        foreach (TreeNode n in TreeView.Nodes)
                        {
                            if (n.Text == node1.Text)
                            {
                                found = true;
                                break;
                            }
                        }

                        if (!found)
                        {
                            if (!TreeView.Nodes.Contains(node1))
                            {
                                TreeView.Nodes.Add(node1);
                            }
                        }

                        view.AddSub(sub, parent);
                    }
                }
            }
        }

        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
				
                // Action Unknown is what programmatic selection reports, so only user selections
                // (mouse, keyboard, expand, collapse) switch leaves.
                if (e.Action != TreeViewAction.Unknown )
                {
                    TreeView.AfterSelect -= TreeViewEH_;
                    if (!e.Node.IsExpanded)
                    {
                        // Opening a collapsed node that has children collapses the whole tree
                        // first, so only the clicked branch stays expanded.
                        if (!e.Node.Nodes.Count.Equals(0)  && !e.Node.IsExpanded) 
                        {
                            TreeView.CollapseAll();
                            e.Node.Expand();
                        }
                    }  

                    bool found = false;
                    // found stops the outer loop as well, so the first matching root wins.
                    foreach (IDBTreeNodeRoot root in Roots)
                    {
                        if (found)
                            break;

                        foreach (IDBTreeNode node in root.AllNodes)
                        {
                            IDBTreeNodeLeaf leafNode = node as IDBTreeNodeLeaf;
                            IDBTreeNodeSub subNode = node as IDBTreeNodeSub;

                            if (leafNode != null && e.Node.Tag != null)
                            {
                                // Leaves are matched by comparing their control's ToString with
                                // the tree node's Tag as strings; a node without a Tag never
                                // matches a leaf here.
                                if (leafNode.IDBControl.ToString() == e.Node.Tag.ToString())
                                {
                                    ShowNewLeafNode(leafNode);
                                    found = true;
                                    break;
                                }
                            }

                            if (subNode != null)
                            {
                                if (subNode.Showable)
                                {
                                    // Clicking a sub node reopens its last visited child if that
                                    // child is still visible, otherwise its first visible leaf.
                                    if (subNode.TreeText == e.Node.Text)
                                    {
                                        // remember last visited.

                                        if (subNode.LastVisitedChild != null && ((IDBTreeNode)subNode.LastVisitedChild).Visible)
                                        {
                                            SelectNewIDBTreeNodeLeaf_ = subNode.LastVisitedChild;
                                        }
                                        else
                                        {
                                            SelectNewIDBTreeNodeLeaf_ = GetFirstVisibleLeafNode(subNode);
                                        }

                                        // A sub with no visible leaf ends the search with nothing
                                        // shown.
                                        if (SelectNewIDBTreeNodeLeaf_ == null)
                                        {
                                            found = true;
                                            break;
                                        }

                                        ShowNewLeafNode(SelectNewIDBTreeNodeLeaf_);

                                        // These assignments repeat what ShowNewLeafNode already
                                        // set, so the form holds the chosen leaf and its aspect
                                        // even if ShowNewLeafNode returned early.
                                        this.Current_IDBTreeNodeLeaf = SelectNewIDBTreeNodeLeaf_;
                                        this.DBFormI_.LeafItem = this.Current_IDBTreeNodeLeaf;
                                        this.DBFormI_.AspectItem = FindAspect(((IDBTreeNode)this.Current_IDBTreeNodeLeaf).Root.IDBAspect.PersistentID);
                                        if (this.DBFormI_.AspectItem != null)
                                        {
                                            this.DBFormI_.PrivAspectName = this.DBFormI_.AspectItem.PersistentID;
                                        }
                                        SetBanner(SelectNewIDBTreeNodeLeaf_);
                                        found = true;
                                        break;
                                    }
                                    else
                                    {
                                        // A sub whose text differs from the clicked node is
                                        // searched for a leaf beneath it instead.
                                        found = SearchLeafNode(subNode, e);
                                        if (found == true)
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                        } // End of foreach (IDBTreeNode node in root.AllNodes)
                    } // End of foreach (IDBTreeNodeRoot root in Roots) 

                    // Reattached inside this branch, and in the catch below on failure, because
                    // the handler was only detached here.
                    TreeView.AfterSelect += TreeViewEH_;
                }
            }
            catch (Exception exception)
            {
                // Detaching and then attaching leaves exactly one subscription, whether the
                // failure happened before or after the detach at the top of the branch.
                LogMessages.Exception(exception);
                TreeView.AfterSelect -= TreeViewEH_;
                TreeView.AfterSelect += TreeViewEH_;
            }            
        }

        private IDBTreeNodeLeaf GetFirstVisibleLeafNode(IDBTreeNodeParent parentNode)
        {
            if (parentNode == null) LogMessages.ReportNullArgumentAndThrowException("parentNode");

            IDBTreeNodeLeaf returnNode = null;

            // Returns the first child whose Visible is true, or null when none is. Every child is
            // cast to a leaf, so any other kind of child throws.
            foreach (IDBTreeNode node in parentNode.AllNodes)
            {
                IDBTreeNodeLeaf leafNode = (IDBTreeNodeLeaf)node;
                if (leafNode.Visible)
                {
                    returnNode = leafNode;
                    break;
                }
            }

            return returnNode;
        }

        private void ShowNewLeafNode(IDBTreeNodeLeaf leafNode)
        {
            try
            {
                // The null report throws, and the outer catch only logs it, so a null leaf changes
                // nothing.
                if (leafNode == null) LogMessages.ReportNullArgumentAndThrowException("leafNode");
                SelectNewIDBTreeNodeLeaf_ = leafNode;

                Type currentRootIDBAspectType = null;
                Type currentLeafIDBControlType = null;
                Type selectedRootIDBAspectType = null;
                Type selectedLeafIDBControlType = null;

                if (Current_IDBTreeNodeLeaf != null)
                {
                    // Aspects are compared by runtime type, not identity, so two roots whose
                    // aspects share a class count as the same aspect.
                    currentRootIDBAspectType = Current_IDBTreeNodeLeaf.Root.IDBAspect.GetType();
                    currentLeafIDBControlType = Current_IDBTreeNodeLeaf.IDBControl.GetType();
                }
                if (SelectNewIDBTreeNodeLeaf_ != null)
                {
                    selectedRootIDBAspectType = SelectNewIDBTreeNodeLeaf_.Root.IDBAspect.GetType();
                    selectedLeafIDBControlType = SelectNewIDBTreeNodeLeaf_.IDBControl.GetType();
                }

                // Within one aspect, Hide and Show are each passed the other leaf so the control
                // can hand over. Across aspects, the one-argument forms are used.
                if (currentRootIDBAspectType == selectedRootIDBAspectType)
                {
                    if (Current_IDBTreeNodeLeaf != SelectNewIDBTreeNodeLeaf_)
                    {
                        // Hide and Show are wrapped separately, so a failing Hide is logged and
                        // the new control is still shown.
                        try
                        {
                            if (Current_IDBTreeNodeLeaf != null)
                            {
                                Current_IDBTreeNodeLeaf.IDBControl.Hide(Current_IDBTreeNodeLeaf, SelectNewIDBTreeNodeLeaf_);
                            }
                        }
                        catch (Exception exception)
                        {
                            LogMessages.Exception(exception, "Hide 2: " + Current_IDBTreeNodeLeaf.PersistentID);
                        }

                        try
                        {
                            SelectNewIDBTreeNodeLeaf_.IDBControl.Show(SelectNewIDBTreeNodeLeaf_, Current_IDBTreeNodeLeaf);
                        }
                        catch (Exception exception)
                        {
                            LogMessages.Exception(exception, "Show 2: " + SelectNewIDBTreeNodeLeaf_.PersistentID);
                        }
                    }
                    else
                    {
                        // Reselecting the current leaf returns here before any form state, banner
                        // or buttons are touched.
                        return;
                    }
                }
                else
                {
                    if (Current_IDBTreeNodeLeaf != SelectNewIDBTreeNodeLeaf_)
                    {
                        try
                        {
                            if (Current_IDBTreeNodeLeaf != null)
                            {
                                Current_IDBTreeNodeLeaf.IDBControl.Hide(Current_IDBTreeNodeLeaf);
                            }
                        }
                        catch (Exception exception)
                        {
                            LogMessages.Exception(exception, "Hide 1: " + Current_IDBTreeNodeLeaf.PersistentID);
                        }

                        try
                        {
                            SelectNewIDBTreeNodeLeaf_.IDBControl.Show(SelectNewIDBTreeNodeLeaf_);
                        }
                        catch (Exception exception)
                        {
                            LogMessages.Exception(exception, "Show 1: " + SelectNewIDBTreeNodeLeaf_.PersistentID);
                        }
                    }
                    else
                    {
                        return;
                    }
                }  // End of Selected node is in Different Aspect

                // Only after the controls are switched is the new leaf recorded as current and as
                // its parent's last visited child; the sub node path reads that child later.
                this.Current_IDBTreeNodeLeaf = this.SelectNewIDBTreeNodeLeaf_;
                ((IDBTreeNodeChild)this.Current_IDBTreeNodeLeaf).Parent.LastVisitedChild = this.Current_IDBTreeNodeLeaf;
                
                this.DBFormI_.LeafItem = this.Current_IDBTreeNodeLeaf;
                this.DBFormI_.PrivLeafName = this.Current_IDBTreeNodeLeaf.InstanceName;

                // Keeps the tree's highlight in step when the switch came from a menu or from Show
                // rather than a click.
                TreeView.SetSelection(this.Current_IDBTreeNodeLeaf);

                // The aspect is looked up by its persistent ID among the form's aspect items;
                // PrivAspectName is updated only when a match exists.
                this.DBFormI_.AspectItem = FindAspect(((IDBTreeNode)this.Current_IDBTreeNodeLeaf).Root.IDBAspect.PersistentID);
                if (this.DBFormI_.AspectItem != null)
                {
                    this.DBFormI_.PrivAspectName = this.DBFormI_.AspectItem.PersistentID;
                }

                this.DBFormI_.SetHomeButtonState(leafNode);
                SetBanner(leafNode);

                this.DBFormI_.SetDefaultButtonState(leafNode);
                this.DBFormI_.SetAdapterListState(leafNode);
			}
            catch (Exception exception)
            {
				LogMessages.Exception(exception);
            }            
		}

		private IDBTreeNodeRoot FindAspect(string aspectName)
		{
            List<IDBTreeNodeRoot> dbTreeNodeRootCollection;

            try
            {
				// Comparison is case-sensitive under the invariant culture, and the first matching
				// root is returned. A null name, no match or an exception gives null.
				if (aspectName != null)
				{
					dbTreeNodeRootCollection = DBFormI_.AspectItems;
					foreach (IDBTreeNodeRoot idbTreeNodeRoot in dbTreeNodeRootCollection)
					{
						if (idbTreeNodeRoot != null &&
							String.Compare(aspectName, ((IDBTreeNodeRoot)idbTreeNodeRoot).IDBAspect.PersistentID, false, CultureInfo.InvariantCulture) == 0)
							return idbTreeNodeRoot;
					}
				}
            }
            catch (Exception exception)
            {
                    LogMessages.Exception(exception);
            }
            
            return null;
		}

		// When selection is passed via dashboard.
		private void FlatView_menuSelChanged(object sender, MenuPanelEventArgs e)
		{
            // Only direct leaf children are searched, by TreeText against MenuName. The break
            // leaves just the inner loop, so a matching leaf in a later root is shown too and the
            // last match stays current.
            foreach (IDBTreeNodeRoot root in Roots)
            {
                foreach (IDBTreeNode node in root.AllNodes)
                {
                    IDBTreeNodeLeaf leafNode = node as IDBTreeNodeLeaf;
                    if (leafNode != null)
                    {
                        if (leafNode.TreeText == e.MenuName)
                        {
                            ShowNewLeafNode(leafNode);
                            break;
                        }
                    }
                }
            }
		}

        private bool SearchLeafNode(IDBTreeNodeSub subNode, TreeViewEventArgs e)
        {
            bool IDBLeafNode = false;
            try
            {
                foreach (IDBTreeNode node in subNode.AllNodes)
                {
                    IDBTreeNodeLeaf leafNode = node as IDBTreeNodeLeaf;
                    IDBTreeNodeSub subNode1 = node as IDBTreeNodeSub;
                    // A leaf matches only when its text equals the clicked node's text and this
                    // sub's text equals the clicked node's parent text. A top-level clicked node
                    // has no parent, so the resulting exception is logged and false is returned.
                    if (leafNode != null && (leafNode.TreeText == e.Node.Text && subNode.TreeText == e.Node.Parent.Text))
                    {
                        subNode.LastVisitedChild = leafNode;
                        ShowNewLeafNode(leafNode);
                        IDBLeafNode = true;
                        break;
                    }
                    else if (subNode1 != null)
                    {
                        // Descends into nested subs, which record and show a matching leaf
                        // themselves.
                        SearchLeafNode(subNode1, e);
                    }
                }
            }
            catch (Exception exp)
            {
                LogMessages.Exception(exp);
            }
            return IDBLeafNode;
        }

        
    } // End of TreePanel




	public class MenuPanelEventArgs : EventArgs
	{
		public string MenuName;
		public int MenuID;
		public int SubID;
	} // End of MenuPanelEventArgs

    /// <summary>
    /// Tree view that discards left double-click messages (WM_LBUTTONDBLCLK) before base
    /// processing, so the control's default double-click handling never runs.
    /// </summary>
    internal class NoDoubleLeftClickTreeView : TreeView
    {
        static readonly int WM_LBUTTONDBLCLK = 0x0203;

        protected override void WndProc(ref Message m)
        {
            if (WM_LBUTTONDBLCLK != m.Msg)
            {
                base.WndProc(ref m);
            }
        }
    }
}
