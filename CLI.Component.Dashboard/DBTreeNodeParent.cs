/*
 * Keeps the children of a dashboard tree node that can hold other nodes, and answers questions
 * about that subtree. Sub nodes and leaf nodes each have their own list, and a third list holds
 * both kinds in display order. Every sub or leaf that is added goes into its own list and into
 * that combined list. The Add methods reuse an existing child whose PersistentID matches, or else
 * create one and report it through _Root.FireEvent. Lookups, favourites, leaf collection and the
 * visibility checks search this level first and then recurse into sub nodes, and they walk upward
 * through each sub's Parent.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Component.Dashboard
{
    internal abstract class DBTreeNodeParent : DBTreeNode, IDBTreeNodeParent
    {
        /// <summary>
        /// Kept sorted by ascending Priority when subs are inserted through Add.
        /// </summary>
        protected internal readonly List<IDBTreeNodeSub> _subNodes;
        /// <summary>
        /// Kept in creation order, whatever position the leaf takes in _childNodes.
        /// </summary>
        protected internal readonly List<IDBTreeNodeLeaf> _leafNodes;
        /// <summary>
        /// Display order that mixes subs and leaves; Empty and Showable count its entries.
        /// </summary>
        protected internal readonly List<IDBTreeNode> _childNodes;

        /// <summary>
        /// These properties return new arrays, so callers cannot change the lists through them.
        /// </summary>
        public IDBTreeNodeSub[] SubNodes { get { return _subNodes.ToArray(); } }
        public IDBTreeNodeLeaf[] LeafNodes { get { return _leafNodes.ToArray(); } }
        public IDBTreeNode[] ChildNodes { get { return _childNodes.ToArray(); } }
        public bool Empty { get { return 0 == _childNodes.Count; } }

        /// <summary>
        /// Collects favourite leaves at this level first, then each sub's favourites recursively,
        /// in sub priority order.
        /// </summary>
        public IDBTreeNodeLeaf[] AllFavourites
        {
            get
            {
                List<IDBTreeNodeLeaf> allFavourites = new List<IDBTreeNodeLeaf>();
                foreach (IDBTreeNodeLeaf iLeaf in _leafNodes) 
                    if (iLeaf.Favourite)
                        allFavourites.Add(iLeaf);
                
                foreach (IDBTreeNodeParent iSub in _subNodes)
                    foreach (IDBTreeNodeLeaf iLeaf in iSub.AllFavourites)
                        allFavourites.Add(iLeaf);

                return allFavourites.ToArray(); 
            }
        }

        public IDBTreeNodeSub Add(string instanceName)
        {
            if (instanceName == null)
                LogMessages.ReportNullArgumentAndThrowException("instanceName");
            // A name containing a space is rejected before any lookup or creation.
            if (-1 != instanceName.IndexOf(' '))
                LogMessages.ReportErrorAndThrowException("Sub node instance name cannot have space in it");

            IDBTreeNodeSub iSub = null;
            // A sub whose PersistentID matches is returned unchanged and no event is fired.
            foreach (IDBTreeNodeSub iS in _subNodes)
            {
                if (iS.PersistentID.Equals(instanceName))
                {
                    iSub = iS;
                    break;
                }
            }

            if (null == iSub)
            {
                iSub = new DBTreeNodeSub(instanceName, null, null, this);
                // Insertion stops at the first sub with a strictly greater Priority, so equal
                // priorities keep arrival order. For example, with priorities [1,2,2,5] a new sub
                // of priority 2 stops at index 3, giving [1,2,2,2,5].
                int iLim = _subNodes.Count;
                int i = 0;
                for (; iLim > i; i++)
                    if ((_subNodes[i] as DBTreeNodeSub).Priority > (iSub as DBTreeNodeSub).Priority)
                        break;
                _subNodes.Insert(i, iSub);
                // In _childNodes a new sub is always appended, whatever its priority.
                _childNodes.Add(iSub);
                _Root.FireEvent(iSub, TreeChangeType.New);
            }

            return iSub; 
        }

        /// <summary>
        /// Passing an empty afterLeafInstanceName appends a new leaf at the end of _childNodes.
        /// </summary>
        public IDBTreePage Add(string instanceName, IDBAspect iDBAspect,
            IDBAspectViewModelController IDBAspectViewModelController, string helpRelativeURL)
        { return Add(instanceName, iDBAspect, IDBAspectViewModelController, helpRelativeURL, string.Empty); }
        
        public IDBTreePage Add(string instanceName, IDBAspect iDBAspect,
            IDBAspectViewModelController IDBAspectViewModelController,
            string helpRelativeURL, string afterLeafInstanceName)
        {            
            if (instanceName == null)
                LogMessages.ReportNullArgumentAndThrowException("instanceName");
            if (-1 != instanceName.IndexOf(' '))
                LogMessages.ReportErrorAndThrowException("Leaf node instance name cannot have space in it");
            if (null == IDBAspectViewModelController)
                LogMessages.ReportNullArgumentAndThrowException("IDBAspectViewModelController");
            if (null == iDBAspect)
                LogMessages.ReportNullArgumentAndThrowException("iDBAspect");
            if (null == iDBAspect.Adapter)
                LogMessages.ReportNullArgumentAndThrowException("iDBAspect.Adapter");            
            if (null == iDBAspect.Adapter.Caste)
                LogMessages.ReportNullArgumentAndThrowException("iDBAspect.Adapter.Caste");

            IDBTreePage iPage = null;
            IDBTreeNodeLeaf iLeaf = null;
            bool newLeaf = false;
            // A matching leaf takes the new page only if it has no pages yet or its first page's
            // controller accepts this controller's page scope level; otherwise an error is logged
            // and null is returned.
            foreach (IDBTreeNodeLeaf iL in _leafNodes)
            {
                if (iL.PersistentID.Equals(instanceName))
                {
                    iLeaf = iL;
                    newLeaf = 0 == iL.IDBTreePages.Length 
                        || (0 != iL.IDBTreePages.Length &&
                        iL.IDBTreePages[0].IDBAspectViewModelController.PageScopeLevelCompare(IDBAspectViewModelController)); 
                    if (newLeaf)
                        break;
                    LogMessages.LogError("Incompatible Page scope level with the existing Leaf: " + iL.PersistentID);
                    break;
                }
            }

            if (null == iLeaf)
            { 
                iLeaf = new DBTreeNodeLeaf(instanceName, null, null, this);
                _leafNodes.Add(iLeaf);
                if (string.IsNullOrEmpty(afterLeafInstanceName))
                    _childNodes.Add(iLeaf);
                else
                {
                    // The match uses InstanceName across both subs and leaves. A hit moves i one
                    // past the match, so the leaf goes after it. For example, in [A,B,C] with "B",
                    // i goes to 2 and the result is [A,B,new,C]. With no match, i ends at Count
                    // and the leaf is appended.
                    int i = 0;
                    for (i = 0; i < _childNodes.Count; i++)
                    {
                        if (_childNodes[i].InstanceName.Equals(afterLeafInstanceName))
                        {
                            i++;
                            break;
                        }
                    }
                    _childNodes.Insert(i, iLeaf);
                } 
                newLeaf = true;
                // The New event is fired before the page is attached to the leaf.
                _Root.FireEvent(iLeaf, TreeChangeType.New);
            }

            if (newLeaf && null != iLeaf)
                iPage = (iLeaf as DBTreeNodeLeaf).AddPage(iDBAspect, IDBAspectViewModelController, helpRelativeURL);
 
            return iPage; 
        }

        /// <summary>
        /// Checks direct subs first and then searches each sub depth-first in priority order,
        /// returning the first match or null. With goDeep false, only direct subs are checked.
        /// </summary>
        public IDBTreeNodeSub FindSub(string instanceName, bool goDeep)
        {
            IDBTreeNodeSub iSub = null;
            foreach (IDBTreeNodeSub iS in _subNodes)
            {
                if (iS.PersistentID.Equals(instanceName))
                {
                    iSub = iS;
                    break;
                }
            }
            if ((null == iSub) && goDeep)
            {
                foreach (IDBTreeNodeSub iS in _subNodes)
                {
                    iSub = iS.FindSub(instanceName, goDeep);
                    if (null != iSub)
                        break;
                }
            }
            return iSub;
        }

        /// <summary>
        /// Same search order as FindSub, but it matches leaves and descends through sub nodes.
        /// </summary>
        public IDBTreeNodeLeaf FindLeaf(string instanceName, bool goDeep)
        {
            IDBTreeNodeLeaf iLeaf = null;
            foreach (IDBTreeNodeLeaf iL in _leafNodes)
            {
                if (iL.PersistentID.Equals(instanceName))
                {
                    iLeaf = iL;
                    break;
                }
            }
            if ((null == iLeaf) && goDeep)
            {
                foreach (IDBTreeNodeSub iS in _subNodes)
                {
                    iLeaf = iS.FindLeaf(instanceName, goDeep);
                    if (null != iLeaf)
                        break;
                }
            }
            return iLeaf;
        }

        /// <summary>
        /// A structural change matters only to this node, its ancestors and its descendants; for
        /// any other branch the base result is lowered to None.
        /// </summary>
        public override TreeImpact Depends(TreeNodeChange changedNodeData)
        {
            TreeImpact impact = base.Depends(changedNodeData);
            // Only a Broad result can be narrowed here; any other value from the base passes
            // through unchanged.
            if (
                (TreeImpact.Broad == impact) &&
                (this != changedNodeData.TreeNode) &&
                !IsAncestor(changedNodeData.TreeNode) &&
                !IsDescendant(changedNodeData.TreeNode)
               )
                impact = TreeImpact.None;
            return impact;
        }

        public override bool Showable
        {
            // Requires this node's own base visibility, at least one child, every ancestor up to
            // the root (ShowableUp), and at least one showable leaf somewhere below
            // (ShowableDown).
            get { return (base.Showable && (0 < _childNodes.Count) && ShowableUp && ShowableDown); }
        }

        protected internal DBTreeNodeParent(string instanceName, string title, string description)
            : base(instanceName, title, description)
        {
            _subNodes = new List<IDBTreeNodeSub>();
            _leafNodes = new List<IDBTreeNodeLeaf>();
            _childNodes = new List<IDBTreeNode>();
        }

        /// <summary>
        /// Tests whether node lies on this node's parent chain. A root has no ancestors, and any
        /// parent that is neither root nor sub also gives false.
        /// </summary>
        internal bool IsAncestor(IDBTreeNode node)
        {
            bool itIs = false;
            if (this is IDBTreeNodeRoot)
                itIs = false;
            else if (this is IDBTreeNodeSub)
                itIs =
                    (node == (this as IDBTreeNodeSub).Parent) ||
                    (((this as IDBTreeNodeSub).Parent) as DBTreeNodeParent).IsAncestor(node);
            return itIs;        
        }

        private bool IsDescendant(IDBTreeNode node)
        {
            bool itIs = false;
            // Compares node with each child, and for parent-type children searches their subtrees
            // too, stopping at the first hit.
            foreach (IDBTreeNode iChild in _childNodes)
            {
                itIs = ((node == iChild) || ((iChild is DBTreeNodeParent) && ((iChild as DBTreeNodeSub).IsDescendant(node))));
                if (itIs)
                    break;
            }
            return itIs;
        }       

        internal bool ShowableUp
        {
            get
            {
                // Each level must pass its own base check. The walk ends true at the root and
                // false at any node that is neither root nor sub.
                bool pass = base.Showable;
                if (pass)
                {
                    if (this is DBTreeNodeRoot)
                        return true;
                    else if (this is DBTreeNodeSub)
                        pass = ((((this as DBTreeNodeSub).Parent) as DBTreeNodeParent).ShowableUp);
                    else
                        return false;
                }
                return pass;
            }
        }

        internal bool ShowableDown
        {
            get
            {
                // Nodes that fail the base check, or that have no children, stop here as not
                // showable.
                bool pass = (base.Showable && (0 < _childNodes.Count));
                if (pass)
                {
                    pass = false;
                    // Direct leaves are tried before subs, and the first showable result ends the
                    // search.
                    foreach (IDBTreeNodeLeaf iLeaf in _leafNodes)
                    {
                        pass = ((iLeaf as DBTreeNodeLeaf).ShowableDown);
                        if (pass)
                            break;  
                    }
                    if (!pass)
                    {
                        foreach (IDBTreeNodeSub iSub in _subNodes)
                        {
                            pass = ((iSub as DBTreeNodeParent).ShowableDown);
                            if (pass)
                                break;
                        }
                    }
                }
                return pass;
            }
        }

        internal IDBTreeNodeLeaf[] GetAllLeafNodes(NodePersistentData leafPersistentData)
        {
            List<IDBTreeNodeLeaf> retVal = new List<IDBTreeNodeLeaf>();

            // For NodePersistentData.Empty, nothing is searched and an empty array is returned.
            if (NodePersistentData.Empty != leafPersistentData)
            {
                // The result lists matching leaves at this level first, then each sub's matches in
                // priority order.
                foreach (IDBTreeNodeLeaf iLeaf in _leafNodes)
                    if (iLeaf.PersistentData == leafPersistentData)
                        retVal.Add(iLeaf);

                foreach (IDBTreeNodeSub iSub in _subNodes)
                    foreach (IDBTreeNodeLeaf iLeaf in (iSub as DBTreeNodeParent).GetAllLeafNodes(leafPersistentData))
                        retVal.Add(iLeaf);
            }

            return retVal.ToArray(); 
        }
    }
}
