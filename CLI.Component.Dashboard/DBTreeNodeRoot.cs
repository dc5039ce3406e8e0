using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Component.Dashboard
{
    /// <summary>
    /// The root of the dashboard's tree of pages: the aspects add their sections, leaves and pages under
    /// it, and it tells the views what changed. Changes made inside UpdateTransaction are told once, when
    /// the transaction ends; any other change is told at once.
    /// </summary>
    internal sealed class DBTreeNodeRoot : DBTreeNodeParent, IDBTreeNodeRoot
    {
        private readonly UserType _UserType;
        private readonly List<IDBTreePage> _pages = new List<IDBTreePage>();
        private readonly List<TreeNodeChange> _nodeChanges = new List<TreeNodeChange>();
        private readonly List<TreePageChange> _pageChanges = new List<TreePageChange>();
        private int _transactions;

        public UserType UserType { get { return _UserType; } }

        /// <summary>
        /// The aspect that puts its pages in the tree now (the dashboard sets it around each aspect's
        /// BuildTreeForAdvancedView), or whose Windows Forms page was shown last (DBControlPageController).
        /// </summary>
        public IDBAspect IDBAspect { get; internal set; }

        /// <summary>
        /// The panel that aspects drawing with Windows Forms draw their pages in.
        /// </summary>
        internal Panel AspectPanel { get; set; }

        /// <summary>
        /// Every page of the tree, in the order the aspects added them.
        /// </summary>
        internal IDBTreePage[] Pages { get { return _pages.ToArray(); } }

        public event EventHandler<TreeNodeEventArgs> TreeNodeEvent;
        public event EventHandler<TreePageEventArgs> TreePageEvent;

        internal DBTreeNodeRoot(string instanceName, UserType userType)
            : base(instanceName, null, null)
        {
            _UserType = userType;
            _Root = this;
            Visible = true;
        }

        public void UpdateTransaction(INamed client, TransactionUpdater updater, object[] updaterArgs)
        {
            _transactions++;
            try
            {
                updater(updaterArgs);
            }
            finally
            {
                _transactions--;
                Tell();
            }
        }

        /// <summary>
        /// Takes out every page that the adapter's aspects put in the tree.
        /// </summary>
        public void RemoveAdapter(HAdapter hAdapter)
        {
            UpdateTransaction(this, delegate (object[] unused)
            {
                foreach (IDBTreePage page in _pages.ToArray())
                {
                    if (page.IDBAspect.Adapter == hAdapter)
                    {
                        page.Delete();
                    }
                }
            }, null);
        }

        /// <summary>
        /// The leaf of an aspect that draws with Windows Forms, under the root: its one page, visible,
        /// is shown by the control. The tree text and banner text are the leaf's title and description, and
        /// the name without its spaces is the leaf's instance name.
        /// </summary>
        public IDBTreeNodeLeaf Add(string name, bool hideableInCustom, HideFromUI hideFromUI, string treeText, Icon treeIcon,
            string selection, bool showDefaultsButton, IDBControl iDBControl, string bannerText, Image bannerBitmap,
            Image bannerIcon, string helpRelativeURL, bool hideAdapterList)
        {
            IDBTreePage page = Add(name.Replace(" ", string.Empty), IDBAspect, new DBControlPageController(iDBControl, AspectPanel), helpRelativeURL);
            if (null == page)
            {
                return null;
            }
            page.Visible = true;
            page.LeafNode.ChangeIdentity(treeText, bannerText);
            return page.LeafNode;
        }

        internal void AddPage(IDBTreePage page)
        {
            _pages.Add(page);
        }

        internal void RemovePage(IDBTreePage page)
        {
            _pages.Remove(page);
        }

        internal void FireEvent(IDBTreeNode node, TreeChangeType changeType)
        {
            _nodeChanges.Add(new TreeNodeChange(node, changeType));
            Tell();
        }

        internal void FireEvent(IDBTreePage page, TreeChangeType changeType)
        {
            _pageChanges.Add(new TreePageChange(page, changeType));
            Tell();
        }

        /// <summary>
        /// Outside a transaction, raises the node changes and then the page changes gathered so far.
        /// </summary>
        private void Tell()
        {
            if (0 < _transactions)
            {
                return;
            }
            if (0 < _nodeChanges.Count)
            {
                TreeNodeEventArgs nodeArgs = new TreeNodeEventArgs(_nodeChanges);
                _nodeChanges.Clear();
                EventHandler<TreeNodeEventArgs> nodeEvent = TreeNodeEvent;
                if (null != nodeEvent)
                {
                    nodeEvent(this, nodeArgs);
                }
            }
            if (0 < _pageChanges.Count)
            {
                TreePageEventArgs pageArgs = new TreePageEventArgs(_pageChanges);
                _pageChanges.Clear();
                EventHandler<TreePageEventArgs> pageEvent = TreePageEvent;
                if (null != pageEvent)
                {
                    pageEvent(this, pageArgs);
                }
            }
        }
    }
}
