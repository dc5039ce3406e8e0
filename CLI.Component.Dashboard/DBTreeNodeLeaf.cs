using System;
using System.Diagnostics.CodeAnalysis;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.LOG.Foundation;
namespace VELVIVEX.CLI.Component.Dashboard {
	#pragma warning disable 1591
	/// <summary>
	/// This is the core part of building basic dashboard center. This objects can expose standard pages to the Dashboard,
	/// such as a Table page or a graph page cluster.
	/// </summary>
	[SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Not require low level stuff")]
	internal sealed class DBTreeNodeLeaf : DBTreeNode, IDBTreeNodeLeaf {
	#pragma warning restore 1591
		#region "Data members"
		private readonly IDBTreeNodeParent _Parent;
		#region "Properties"
		public IDBTreeNodeParent Parent { get { return _Parent; } }
		public IDBTreePage[] IDBTreePages { get { return _pages.ToArray(); } }
		public IDBControl IDBControl {
			get {
				DBControlPageController controller = 0 < _pages.Count ? _pages[0].IDBAspectViewModelController as DBControlPageController : null;
				return null == controller ? null : controller.Control;
			}
		}
		public bool Favourite {
			// Bit 1 of the flags is the favourite pin; the getter tests that bit directly, so it
			// must stay equal to BoolProperties.Favourite.
			get { return (1 == ((int)_bookmarks & 1)); }
			set {
				bool wasChanged = false;
				if (value && (_bookmarks & BoolProperties.Favourite) == 0) {
					_bookmarks = _bookmarks | BoolProperties.Favourite;
					wasChanged = true;
				}
				if (!value && 1 == ((int)_bookmarks & 1)) {
					_bookmarks = _bookmarks & ~BoolProperties.Favourite;
					wasChanged = true;
				}
				// Only a real transition fires, so setting the current value again raises no event
				// and starts no propagation.
				if (wasChanged) {
					// tell the subscribers that something was changed here
					_Root.FireEvent(this, TreeChangeType.SharedDataChanged);
					// Every leaf sharing this PersistentData is given the same pin state. The
					// inequality check stops the recursion, because each leaf it reaches finds
					// itself already in step and fires nothing more.
					foreach (IDBTreeNodeLeaf treeNode in _Root.GetAllLeafNodes(PersistentData)) {
						if (treeNode.Favourite != value) {
							treeNode.Favourite = value;
						}
					}
				}
			}
		}

		public override bool Showable {
			get {
				// A leaf is showable only when it is itself showable, holds at least one page,
				// every ancestor is showable and at least one page is visible.
				return base.Showable && 0 < _pages.Count && ShowableUp && ShowableDown;
			}
		}
		#endregion "Properties"

		private readonly System.Collections.Generic.List<IDBTreePage> _pages;
		private BoolProperties _bookmarks;

		/// <summary>
		/// Will tell the impact of changes over this user interface object.
		/// </summary>
		/// <param name="changedNodeData">The element that suffered the changed.</param>
		/// <returns></returns>
		public override TreeImpact Depends(TreeNodeChange changedNodeData) {
			// The base decides the impact first; this override can only narrow a Broad result
			// down to None.
			TreeImpact impact = base.Depends(changedNodeData);
			// forwarded message received from a child node, if is from another different node different from this one, it has no impact, otherwise it has.
			if (TreeImpact.Broad == impact && this != changedNodeData.TreeNode
				&& !IsAncestor(changedNodeData.TreeNode)) {
				impact = TreeImpact.None;
			}
			return impact;
		}
		#endregion "Data members"

		/// <summary>
		/// This IDBTreeNodeLeaf constructor links the IDBTreeNodeLeaf with its IDBTreeNode Parent.
		/// </summary>
		/// <param name="instanceName"><see cref="INamed.PersistentID"/></param>
		/// <param name="title"><see cref="INamed.Title"/></param>
		/// <param name="description"><see cref="INamed.Description"/></param>
		/// <param name="parentNode"><see cref="IDBTreeNode.Parent"/></param>
		internal DBTreeNodeLeaf(string instanceName, string title, string description, IDBTreeNodeParent parentNode) : base(instanceName, title, description) {
			if (parentNode == null) { LogMessages.ReportNullArgumentAndThrowException("parentNode"); }
			_Parent = parentNode;
			_pages = new System.Collections.Generic.List<IDBTreePage>();
			_bookmarks = BoolProperties.None;
			// The root is cached once from the parent, so a leaf is never expected to move to
			// another tree.
			_Root = Parent.Root as DBTreeNodeRoot;
		}

		/// <summary>
		/// This function adds a page to the IDBTreeNodeLeaf.
		/// </summary>
		/// <param name="iDBAspect">User's iDBAspect to be injected on the IDBTreePage.</param>
		/// <param name="IDBAspectViewModelController">The user's built ViewModelController that links up with the user's ViewModel.</param>
		/// <param name="helpRelativeURL">A specially crafted URL relative to resources assemblies. Ie: Helpfiles/MainWindow.htm </param>
		/// <returns>The created IDBTreePage.</returns>
		internal IDBTreePage AddPage(IDBAspect iDBAspect, IDBAspectViewModelController IDBAspectViewModelController,
				string helpRelativeURL) {
			if (IDBAspectViewModelController == null) { LogMessages.ReportNullArgumentAndThrowException("IDBAspectViewModelController"); }
			if (iDBAspect == null) { LogMessages.ReportNullArgumentAndThrowException("iDBAspect"); }
			if (iDBAspect.Adapter == null) { LogMessages.ReportNullArgumentAndThrowException("iDBAspect.Adapter"); }
			if (iDBAspect.Adapter.Caste == null) { LogMessages.ReportNullArgumentAndThrowException("iDBAspect.Adapter.Caste"); }
			DBTreePage treePage = null;
			// All pages on one leaf must share the Caste of the first page. A page with a
			// different Caste is not added, and the method returns null instead of throwing.
			if (_pages.Count == 0 || (0 < _pages.Count && _pages[0].IDBAspect.Adapter.Caste == iDBAspect.Adapter.Caste)) {
				// The page ID is the leaf ID followed by the adapter ID, so one adapter added
				// twice to the same leaf yields two pages with the same ID.
				treePage = new DBTreePage(PersistentID + iDBAspect.Adapter.PersistentID, this, iDBAspect, IDBAspectViewModelController, helpRelativeURL);
				_pages.Add(treePage);
				_Root.AddPage(treePage);
				// The leaf event is fired before the page event, so listeners see the node change
				// before the new page.
				_Root.FireEvent(this, TreeChangeType.Added);
				_Root.FireEvent(treePage, TreeChangeType.Added);
			}
			return treePage;
		}

		/// <summary>
		/// Will remove a page conditionally. If the page does not belong to the Leaf node, the page will not be removed.
		/// </summary>
		/// <param name="page">IDBTreePage to be removed.</param>
		/// <returns>True if the page was removed.</returns>
		internal bool RemovePage(IDBTreePage page) {
			if (page == null) { LogMessages.ReportNullArgumentAndThrowException("page"); }
			// validate if this page belongs to this node.
			if (page.LeafNode != this) { LogMessages.ReportErrorAndThrowException("page: not from this Leaf node's pages"); }
			// The page is hidden first, which fires VisibilityChanged while it is still in the
			// list; the Deleted events follow the removal.
			page.Visible = false;
			// The Deleted events fire even when Remove reports the page was not in the list.
			bool success = _pages.Remove(page);
			_Root.RemovePage(page);
			// fire Deleted for this node
			_Root.FireEvent(this, TreeChangeType.Deleted);
			// fire Deleted for the page
			_Root.FireEvent(page, TreeChangeType.Deleted);
			return success;
		}

		/// <summary>
		/// Tells if this node is an ancestor of the given node root.
		/// Boolean false can mean the calling node is equal to the comparing node.
		/// </summary>
		/// <param name="node"></param>
		/// <returns>See summary.</returns>
		internal bool IsAncestor(IDBTreeNode node) {
			// The check walks up through the parent chain. A node equal to this leaf returns false
			// unless some ancestor's check says otherwise.
			return node == Parent || (Parent as DBTreeNodeParent).IsAncestor(node);
		}

		/// <summary>
		/// Is this node and all the parents up until the root are visible and Showable?
		/// </summary>
		internal bool ShowableUp {
			get {
				return
					base.Showable &&
					(_Parent as DBTreeNodeParent).ShowableUp;
			}
		}

		/// <summary>
		/// Is this node and all the pages are visible and showable, first level pages presentation
		/// have a different criteria for detecting visibility.
		/// </summary>
		internal bool ShowableDown {
			get {
				bool showable = base.Showable && 0 < _pages.Count;
				if (showable) {
					// At least one visible page is enough; an empty page list has already given
					// false above.
					showable = false;
					foreach (IDBTreePage page in _pages) {
						if (page.Visible) {
							showable = true;
							break;
						}
					}
				}
				return showable;
			}
		}

		#region "Objects"
		#region "BoolProperties"

		[Flags]
		private enum BoolProperties {
			None = 0,
			Favourite = 1
		}
		#endregion "BoolProperties"
		#endregion "Objects"
	}
}
