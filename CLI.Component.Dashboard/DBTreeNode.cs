/*
 * A node of the dashboard navigation tree that belongs to a root. It resolves its title and
 * description lazily from localized resources and reports changes to the root. Setting Visible or
 * calling ChangeIdentity fires an event on _Root. Depends decides whether a change reported for
 * some node reaches this one, using TreeChangeTypeImpact to map each change type to no, local or
 * broad impact. _Root must be assigned before those calls, since they use it directly.
 */
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.Localization.Foundation.Private;
using System;
using System.Windows;
using System.Windows.Controls;

namespace VELVIVEX.CLI.Component.Dashboard
{
    abstract class DBTreeNode : NamedO, IDBTreeNode
    {
        /// <summary>
        /// Null means not yet resolved; the getter fills in and caches the text on first read.
        /// </summary>
        protected string _Title;
        protected string _Description;
        bool _Visible;
        protected internal DBTreeNodeRoot _Root;
        public IDBTreeNodeRoot Root { get { return _Root; } }

        public string Title
        {
            get
            {
                // Example: with PersistentID "Home" the key is "Home_Title". If the lookup throws,
                // the exception is logged and the key itself remains the title. The result is
                // cached, so the lookup runs once unless ChangeIdentity sets the field back to
                // null.
                if (_Title == null)
                { // to resolve the localization resource keys for title and description

                    // Rigging-up localized text retrieval
                    _Title = PersistentID + "_Title"; // defaulting to symbol name, if nothing is there

                    try
                    {
                        _Title = VELVIVEX.Localization.Foundation.Private.Localization.GetLocalizedString(typeof(VELVIVEX.Localization.Foundation.Private.Navigation), _Title); //This is the class where you find your resources 
                    }
                    catch (Exception E)
                    {
                        LogMessages.Exception(E);
                    }
                }
                return _Title;
            }
        }

        public string Description
        {
            get
            {
                // Same scheme as Title with the suffix "_Desc"; a failed lookup leaves the key as
                // the text.
                if (_Description == null)
                {
                    // Rigging-up localized text retrieval
                    _Description = PersistentID + "_Desc"; // defaulting to symbol name, if nothing is there
                    try
                    {
                        _Description = VELVIVEX.Localization.Foundation.Private.Localization.GetLocalizedString(typeof(VELVIVEX.Localization.Foundation.Private.Navigation), _Description); //This is the class where you find your resources 
                    }
                    catch (Exception E)
                    {
                        LogMessages.Exception(E);
                    }
                }


                return _Description;
            }
        }

        public bool Visible
        {
            get
            {
                return _Visible;
            }
            set
            {
                // The root is told only on a real change, as ChangeVisibility, which
                // TreeChangeTypeImpact classes as Broad.
                if (_Visible != value)
                {
                    _Visible = value;
                    _Root.FireEvent(this, TreeChangeType.ChangeVisibility);
                }
            }
        }

        /// <summary>
        /// Virtual; the base returns the visibility flag alone.
        /// </summary>
        public virtual bool Showable
        {
            get
            {
                return _Visible;
            }
        }

        /// <summary>
        /// A new object is built from PersistentID on every read.
        /// </summary>
        public NodePersistentData PersistentData
        {
            get
            {
                return new NodePersistentData(PersistentID);
            }
        }

        /// <summary>
        /// Passing null restores the lazy localized lookup on the next read. The ChangeIdentity
        /// event is Localized, so only this node reports an impact from it.
        /// </summary>
        public void ChangeIdentity(string title, string description)
        {
            _Title = title;
            _Description = description;
            _Root.FireEvent(this, TreeChangeType.ChangeIdentity);
        }

        /// <summary>
        /// Nodes from another root are never affected. A Localized change affects only the node that
        /// changed; Broad changes affect every node under the same root.
        /// </summary>
        public virtual TreeImpact Depends(TreeNodeChange changedNodeData)
        {
            if (changedNodeData == null) {
                LogMessages.ReportNullArgumentAndThrowException("changedNodeData");
            }
            if (changedNodeData.TreeNode == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("changedNodeData.TreeNode");
            }

            TreeImpact retImpact = TreeImpact.None;
            // Example: a ChangeVisibility on a sibling under the same root gives Broad. A
            // ChangeIdentity on that sibling gives Localized, then None because the sibling is not
            // this node. Any change under another root gives None.
            if (_Root == changedNodeData.TreeNode.Root)
            {
                retImpact = TreeChangeTypeImpact(changedNodeData.ChangeType);
                if (TreeImpact.Localized == retImpact)
                {
                    if (this != changedNodeData.TreeNode)
                    {
                        retImpact = TreeImpact.None;
                    }
                }
            }
            return retImpact;
        }

        /// <summary>
        /// Title and description may be null, which defers them to the localized lookup in the
        /// getters.
        /// </summary>
        protected internal DBTreeNode(string instanceName, string title, string description)
            : base(instanceName)
        {
            _Title = title;
            _Description = description;
        }

        /// <summary>
        /// Change types not listed in the switch fall through and return None.
        /// </summary>
        internal static TreeImpact TreeChangeTypeImpact(TreeChangeType changeType)
        {
            TreeImpact result = TreeImpact.None;
            switch (changeType)
            {
                case TreeChangeType.NodeRemove:
                case TreeChangeType.NodeCreate:
                case TreeChangeType.ChangeIdentity:
                case TreeChangeType.ChangeShowability:
                    result = TreeImpact.Localized;
                    break;

                case TreeChangeType.ChangeVisibility:
                case TreeChangeType.ChangeRoot:
                case TreeChangeType.GroupReorder:
                case TreeChangeType.GroupEntryJoin:
                case TreeChangeType.GroupEntryWithdrawal:
                    result = TreeImpact.Broad;
                    break;
            }

            return result;
        }
    }
}
