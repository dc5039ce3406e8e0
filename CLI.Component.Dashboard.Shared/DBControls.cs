/*
 * Abstract base for dashboard controls that show, hide and set defaults on tree leaves; subclasses
 * must supply the three one-node members, since the paired overloads fall back to them.
 */
using System;
using System.Windows.Forms;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Client.Shared;


namespace VELVIVEX.CLI.Component.Dashboard.Shared
{
    public abstract class DBControls :
        NamedO,
        IDBControl
    {
        public abstract void Show(
            IDBTreeNodeLeaf nodeToShow_);

        public abstract void Hide(
            IDBTreeNodeLeaf nodeToHide_);

        /// <summary>
        /// The base ignores nodeToHide_ and only shows; override when a switch needs both nodes.
        /// Hide below does the same with nodeToShow_.
        /// </summary>
        public virtual void Show(
            IDBTreeNodeLeaf nodeToShow_,
            IDBTreeNodeLeaf nodeToHide_)
        { Show(nodeToShow_); }

        public virtual void Hide(
            IDBTreeNodeLeaf nodeToHide_,
            IDBTreeNodeLeaf nodeToShow_)
        { Hide(nodeToHide_); }

        public abstract void SetDefaults(
            IDBTreeNodeLeaf node_);

        protected DBControls(
            String name_) : base(name_) { }
    }
}
