/*
 * Builds and fills a WinForms tree view that shows dashboard tree nodes for a tree panel. AddSub
 * walks a sub node's children. It adds a root node for each nested sub that has a showable child
 * and recurses into it. It hands each leaf to AddLeaf with a pending group node in SubTreeNode_.
 * AddLeaf makes the TreeNode, sets its image and a Tag from the control, and AddNodeToTreeView
 * either appends it or merges it into the root node with the same text. SetSelection later finds a
 * node again by that Tag or by leaf and parent text.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Bitmap = System.Drawing.Bitmap;
using IDBForm = VELVIVEX.CLI.Component.Dashboard.Shared.IDBForm;
using IDBTreeNodeRoot = VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreeNodeRoot;
using IDBTreeNodeSub = VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreeNodeSub;
using IDBTreeNode = VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreeNode;
using IDBTreeNodeLeaf = VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreeNodeLeaf;
using IDBTreeNodeChild = VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreeNodeChild;
using IDBTreeNodeParent = VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreeNodeParent;
using LogMessages = VELVIVEX.LOG.Foundation.LogMessages;

namespace VELVIVEX.CLI.Component.Dashboard
{
    internal class TreePanelTreeViewStyle : NoDoubleLeftClickTreeView, ITreePanelViewStyle
    {
        /// <summary>
        /// Default image indexes for nodes that set none of their own; the image list starts empty,
        /// so these point at the first and second images later added to it.
        /// </summary>
        const int BLANK_IMAGE_INDEX_IN_IMAGELIST = 0;
        const int ARROW_IMAGE_INDEX_IN_IMAGELIST = 1;
        const string ACE_TREE_VIEW = "ACETreeView";
        /// <summary>
        /// Scroll bars owned here but handed to the parent panel in the constructor; Initialize
        /// leaves them hidden, disabled and with a 0 to 0 range.
        /// </summary>
        readonly System.Windows.Forms.VScrollBar VScrollBar_ = new System.Windows.Forms.VScrollBar();
        readonly System.Windows.Forms.HScrollBar HScrollBar_ = new System.Windows.Forms.HScrollBar();
        readonly TreePanel ParentPanel_;
        /// <summary>
        /// Last root-level node that AddLeaf built when no group node was pending.
        /// </summary>
        TreeNode LeafTreeNode_;
        /// <summary>
        /// Group node set by AddSub just before it calls AddLeaf; AddLeaf puts the leaf under it
        /// and then clears it, so it applies to one leaf only.
        /// </summary>
        TreeNode SubTreeNode_ = null;
        internal delegate void SelectionChanged(object sender, MenuPanelEventArgs e);
        #region construction
        internal TreePanelTreeViewStyle(TreePanel treePanel)
        {
            // validating all passed arguments
            if (treePanel == null)
                VELVIVEX.LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("treePanel");

            // ParentPanel_ must be set before Initialize, which reads the panel's width and height
            // to size this view.
            ParentPanel_ = treePanel;
            ParentPanel_.VScrollBar = VScrollBar_;
            ParentPanel_.HScrollBar = HScrollBar_;
            Initialize();
        }
        void Initialize()
        {
            this.Name = ACE_TREE_VIEW;
            VScrollBar_.Dock = DockStyle.Right;
            VScrollBar_.SmallChange = 1;
            // LargeChange takes the view's size at this point, which is read before the size is
            // set from the panel below.
            VScrollBar_.LargeChange = Height;
            VScrollBar_.Minimum = 0;
            VScrollBar_.Maximum = 0;
            VScrollBar_.Hide();
            VScrollBar_.Enabled = false;
            HScrollBar_.Dock = DockStyle.Bottom;
            HScrollBar_.SmallChange = 1;
            HScrollBar_.LargeChange = Width;
            HScrollBar_.Minimum = 0;
            HScrollBar_.Maximum = 0;
            HScrollBar_.Hide();
            HScrollBar_.Enabled = false;
            BackColor = System.Drawing.SystemColors.Window;
            this.Left = 0;
            this.Width = ParentPanel_.Width;
            this.Top = 0;
            this.Height = ParentPanel_.Height;
            // Native scrolling stays off until SetupScrollBar turns it on when the first showable
            // leaf is added.
            Scrollable = false;
            HideSelection = false;
            ShowLines = false;
            ShowPlusMinus = true;
            ShowRootLines = true;
            ShowRootLines = true;
            ShowPlusMinus = true;

            // New empty list; every node added later appends its own 16 by 16 image, with white
            // drawn as transparent.
            ImageList = new System.Windows.Forms.ImageList();
            ImageList.ImageSize = new System.Drawing.Size(16, 16);
            Indent = 0;
            // Anchored on all four sides so the view resizes along with the panel.
            Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left
              | System.Windows.Forms.AnchorStyles.Right;
            ImageList.TransparentColor = System.Drawing.Color.White;    //use color white as transparent color
            // A selected node with no image index of its own shows list entry 1, and an unselected
            // one shows entry 0.
            SelectedImageIndex = ARROW_IMAGE_INDEX_IN_IMAGELIST;
            ImageIndex = BLANK_IMAGE_INDEX_IN_IMAGELIST;
        }
        #endregion
        #region intetrface method .

        /// <summary>
        /// Add leaf node to the tree.
        /// </summary>
        public void AddLeaf(IDBTreeNodeLeaf node, IDBTreeNodeParent parent)
        {
            try
            {
                // A hidden leaf adds nothing, but a pending group node is still cleared below.
                if (node.Showable)
                {
                    TreeNode tn = null;
                    // With a pending group node, the leaf text becomes its child, and the Tag and
                    // image go on the group node itself; otherwise the leaf gets its own
                    // root-level node.
                    if (SubTreeNode_ != null)
                    {
                        SubTreeNode_.Nodes.Add(node.TreeText);
                        tn = SubTreeNode_;
                    }
                    else
                    {
                        LeafTreeNode_ = new TreeNode(node.TreeText);
                        tn = LeafTreeNode_;
                    }
                    // SetSelection compares this Tag with IDBControl.ToString() to find the node
                    // again.
                    tn.Tag = node.IDBControl.ToString();
                    if (node.TreeIcon == null)
                    {
                        // Images.Add returns the new entry's index, so every node appends a fresh
                        // image even when it is the form's default image.
                        tn.ImageIndex = ImageList.Images.Add(ParentPanel_.DBFormI_.DefaultNodeImage, Color.White);
                    }
                    else
                    {
                        tn.ImageIndex = ImageList.Images.Add((Bitmap)node.TreeIcon.ToBitmap(), Color.White);
                    }
                    // The node is added or merged first, and only then is scrolling turned on.
                    AddNodeToTreeView(tn);
                    SetupScrollBar();
                }
                if (SubTreeNode_ != null)
                {
                    SubTreeNode_ = null;
                }
            }
            catch (System.Exception e)
            {
                // Failures are logged and not rethrown, so the tree keeps whatever was added
                // before the failure.
                VELVIVEX.LOG.Foundation.LogMessages.Exception(e);
            }
        }
        /// <summary>
        /// Add sub node to the tree.
        /// </summary>
        public void AddSub(IDBTreeNodeSub node, IDBTreeNodeParent parent)
        {
            try
            {
                if (node != null)
                {
                    // Each child is tested both as a sub and as a leaf; a child that is neither is
                    // skipped.
                    foreach (IDBTreeNode child in node.AllNodes)
                    {
                        var nn = child as IDBTreeNodeLeaf;
                        var sn = child as IDBTreeNodeSub;

                        if (sn != null)
                        {
                            var tn = new TreeNode(sn.TreeText);
                            if (sn.TreeIcon == null)
                            {
                                // Sub nodes take their image from the panel's TreeView image list,
                                // not from this view's own list.
                                tn.ImageIndex = ParentPanel_.TreeView.ImageList.Images.Add(ParentPanel_.DBFormI_.DefaultNodeImage, Color.White);
                            }
                            else
                            {
                                tn.ImageIndex = ParentPanel_.TreeView.ImageList.Images.Add((Bitmap)sn.TreeIcon.ToBitmap(), Color.White);
                            }

                            #region if all nodes is not showable, return to top loop
                            // Only direct children are checked, so a sub whose showable nodes sit
                            // one level deeper is skipped; its image was already added above.
                            bool anyShowable = false;
                            foreach (IDBTreeNode subChild in sn.AllNodes)
                            {
                                if (subChild.Showable)
                                {
                                    anyShowable = true;
                                    break;
                                }
                            }
                            if (!anyShowable) continue;
                            #endregion

                            // The sub goes into the root collection, not under its parent, so
                            // nested subs also appear at root level; the recursive call then adds
                            // its children.
                            ParentPanel_.TreeView.Nodes.Add(tn);

                            AddSub(sn, node);

                        }

                        if (nn != null)  // if leaf node
                        {
                            #region check for node's parent and show/hide it accordingly
                            // A leaf is added only when its parent is showable.
                            if (nn.Parent.Showable)
                            {
                                //leaf nodes located under a suvice node, need to create a new treenode reflecting the service node
                                SubTreeNode_ = new TreeNode(node.TreeText);
                                AddLeaf(nn, node);
                            }
                            #endregion

                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                VELVIVEX.LOG.Foundation.LogMessages.Exception(e);
            }
        }

        #endregion
        #region event
        /// <summary>
        /// MenuPanel Selection Changed event.
        /// </summary>
        internal event SelectionChanged MenuSelChanged;
        #endregion
        #region internal/private method.
        /// <summary>
        /// remove all nodes on TreeView
        /// </summary>
        internal void RemoveAllNodes()
        {
            // Clears the nodes only; images already added to the image list stay.
            Nodes.Clear();
        }
        /// <summary>
        /// Raises MenuPanel Selection Changed event.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnSelectionChanged(MenuPanelEventArgs e)
        {
            if (MenuSelChanged != null)
            {
                MenuSelChanged(this, e);
            }
        }
        // Calculate total height of nodes inside of the listview 
        private int CalcHeight()
        {
            // Walks expanded nodes depth-first with an explicit stack and adds ItemHeight per
            // step. It stops as soon as the sum passes Height, so a result above Height only tells
            // that the content overflows.
            int totalHeight = 0;
            try
            {
                for (int i = 0; i < Nodes.Count; i++)
                {
                    var stack = new Stack();
                    TreeNode node = Nodes[i];
                    int childIndex = 0;
                    for (; ; )
                    {
                        totalHeight += ItemHeight;
                        if (totalHeight > Height)
                        {
                            break;
                        }
                        if ((node.Nodes.Count > childIndex) && (node.IsExpanded))
                        {
                            childIndex++;
                            // Parent and next child index are pushed as a pair; the pops below
                            // take them back in reverse order, index first.
                            stack.Push(node);
                            stack.Push(childIndex);
                            node = node.Nodes[childIndex - 1];
                            childIndex = 0;
                        }
                        else
                        {
                            if (stack.Count == 0)
                            {
                                break;
                            }
                            childIndex = (int)stack.Pop();
                            node = (TreeNode)stack.Pop();
                        }
                    }
                    if (totalHeight > Height)
                    {
                        break;
                    }
                }
            }

            catch (System.Exception e)
            {
                VELVIVEX.LOG.Foundation.LogMessages.Exception(e);
                // Any failure during the walk returns 0.
                return 0;
            }
            return totalHeight;
        }
        private void SetupScrollBar()
        {
            // Enables only the view's native scrolling; the separate scroll bars stay hidden.
            Scrollable = true;
        }
        private void AddNodeToTreeView(TreeNode treeNode)
        {
            // validating all passed arguments
            if (treeNode == null)
                LogMessages.ReportNullArgumentAndThrowException("treeNode");

            try
            {
                // BeginUpdate holds back redraws during the change; the early return below also
                // calls EndUpdate.
                BeginUpdate();
                // A childless node is appended as a new root node. A node with children is never
                // added itself: its children go into the first root node with the same text, and
                // if none matches, nothing is added.
                if (treeNode.Nodes.Count.Equals(0))
                {
                    Nodes.Add(treeNode);
                    EndUpdate();
                    return;
                }
                TreeNode tn;
                foreach (TreeNode t in Nodes)
                {
                    tn = (TreeNode)t;
                    if (treeNode.Text == tn.Text)
                    {
                        foreach (TreeNode subnode in treeNode.Nodes)
                        {
                            tn.Nodes.Add(subnode);
                        }
                        break;
                    }
                }
                EndUpdate();
            }
            catch (System.Exception e)
            {
                VELVIVEX.LOG.Foundation.LogMessages.Exception(e);
            }
        }
        #endregion
        /// <summary>
        /// Select the tree node. 
        /// </summary>
        /// <param name="leafNode">DBTreeNodeLeaf node</param>
        internal void SetSelection(IDBTreeNodeLeaf leafNode)
        {
            try
            {
                // Tagged root nodes are matched by the control string; untagged ones, such as sub
                // nodes, are searched by text below.
                foreach (TreeNode n in Nodes)
                {
                    if (n.Tag != null)
                    {
                        if (leafNode.IDBControl.ToString() == n.Tag.ToString())
                        {
                            SelectedNode = n;
                            break;
                        }
                    }
                    else
                    {
                        // The loop goes on after a child search, so a later tagged match can
                        // replace the selection it made.
                        SearchChildNode(n, leafNode);
                    }
                }
            }
            catch (System.Exception e)
            {
                VELVIVEX.LOG.Foundation.LogMessages.Exception(e);
            }
        }
        // Search for child node.
        private void SearchChildNode(TreeNode m, IDBTreeNodeLeaf leafNode)
        {
            try
            {
                if (m.Nodes.Count > 0)
                {
                    foreach (TreeNode n in m.Nodes)
                    {
                        // Matches the leaf text and its parent sub's text against this node and
                        // its parent. A leaf whose parent is not a sub throws here, and the
                        // exception is logged and ends this level's search.
                        if (leafNode.TreeText == n.Text && (leafNode.Parent as IDBTreeNodeSub).TreeText == n.Parent.Text)
                        {
                            SelectedNode = n;
                            // Break ends only this level; the calling levels keep searching.
                            break;
                        }
                        if (n.Nodes.Count > 0)
                        {
                            SearchChildNode(n, leafNode);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                VELVIVEX.LOG.Foundation.LogMessages.Exception(e);
            }
        }
    }
}
