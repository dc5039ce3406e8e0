using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
namespace VELVIVEX.CLI.Component.Dashboard {

	/// <summary>
	/// An IDBTreePage will represent a pair of IDBAspect + ViewModelController. The ViewModel
	/// returns by ViewModelController should be a moving object from page to page.
	/// The ViewModel should be tight with the ViewModelController logic.
	/// </summary>
	internal sealed class DBTreePage : NamedO, IDBTreePage {

		private readonly IDBTreeNodeLeaf _LeafNode;
		private readonly IDBAspect _IDBAspect;
		private readonly IDBAspectViewModelController _IDBAspectViewModelController;
		private bool _Visible;
		private string _HelpRelativeURL;
		private readonly List<string> _keyWords;
		private readonly List<IDBTreeNodeLeaf> _RelatedLeafNodes;
		private readonly System.Collections.Generic.List<IDBTreePageAnchor> _Anchors;

		#region "Properties"
		public IDBTreeNodeRoot Root {
			get {
				if (_LeafNode == null) { return null; }
				return _LeafNode.Root;
			}
		}
		public IDBTreeNodeLeaf LeafNode { get { return _LeafNode; } }
		public IDBAspect IDBAspect { get { return _IDBAspect; } }
		public IDBAspectViewModelController IDBAspectViewModelController { get { return _IDBAspectViewModelController; } }
		public bool Visible {
			get { return _Visible; }
			set {
				if (_Visible != value) {
					_Visible = value;
					// inform our parents
					(_LeafNode.Root as DBTreeNodeRoot).FireEvent(_LeafNode, TreeChangeType.VisibilityChanged);
					(_LeafNode.Root as DBTreeNodeRoot).FireEvent(this, TreeChangeType.VisibilityChanged);
				}
			}
		}
		/// <summary>
		/// A page is showable only while it is visible itself and its leaf is showable.
		/// </summary>
		public bool Showable { get { return _Visible && _LeafNode.Showable; } }
		/// <summary>
		/// A null assignment is ignored, but the constructor may still store null.
		/// </summary>
		public string HelpRelativeURL { get { return _HelpRelativeURL; } set { if (value != null) { _HelpRelativeURL = value; } } }
		public string[] KeyWords { get { return _keyWords.ToArray(); } }
		public IDBTreeNodeLeaf[] RelatedLeafNodes { get { return _RelatedLeafNodes.ToArray(); } }
		public PagePersistentData PersistentData {
			get {
				string persistentLeafNode = LeafNode.PersistentID;
				string persistentAspect = IDBAspect.PersistentID;
				// The adapter index is stored as a string, so index 3 persists as "3".
				int persistentInstanceIndex = IDBAspect.Adapter.SAdapter.Index;
				string persistentCasteID = IDBAspect.Adapter.Caste.PersistentID;
				return new PagePersistentData(persistentLeafNode, persistentAspect, persistentInstanceIndex.ToString(), persistentCasteID);
			}
		}

		/// <summary>
		/// Provides a list of IDBTreePageAnchor ordered by priority property.
		/// The bigger the priority the lower in the stack, the numbers count in the reverse way.
		/// The array only has a select view of the list of anchors.
		/// </summary>
		public IDBTreePageAnchor[] Anchors { get { return _Anchors.ToArray(); } }
		#endregion "Properties"

		/// <summary>
		/// Adds reserved key words for searching the user interface.
		/// </summary>
		/// <param name="keyWord">New key word.</param>
		public void AddKeyWord(string keyWord) {
			if (keyWord == null) { LogMessages.ReportNullArgumentAndThrowException("keyWord"); }
			_keyWords.Add(keyWord);
		}

		/// <summary>
		/// Adds a new Related Leaf node that is related to this one.
		/// </summary>
		/// <param name="relatedLeaf">The new one related to add.</param>
		public void AddRelatedLeafNode(IDBTreeNodeLeaf relatedLeaf) {
			if (relatedLeaf == null) { LogMessages.ReportNullArgumentAndThrowException("relatedLeaf"); }
			// Related leaves must belong to the same root as this page, which is compared by
			// reference.
			if (relatedLeaf.Root != Root) {
				LogMessages.ReportErrorAndThrowException("relatedLeaf: not form the same tree");
			}
			// Duplicates are not filtered; the same leaf can be added more than once.
			_RelatedLeafNodes.Add(relatedLeaf);
			(LeafNode.Root as DBTreeNodeRoot).FireEvent(this, TreeChangeType.RelatedNodesChanged);
		}

		/// <summary>
		/// Removes a LeafNode if is in the list of related ones.
		/// </summary>
		/// <param name="relatedLeaf">The related node to remove.</param>
		/// <returns></returns>
		public bool RemoveRelatedLeafNode(IDBTreeNodeLeaf relatedLeaf) {
			if (relatedLeaf == null) { LogMessages.ReportNullArgumentAndThrowException("relatedLeaf"); }
			if (relatedLeaf.Root != Root) {
				LogMessages.ReportErrorAndThrowException("relatedLeaf: not form the same tree");
			}
			// The event fires even when nothing was removed.
			bool success = _RelatedLeafNodes.Remove(relatedLeaf);
			(LeafNode.Root as DBTreeNodeRoot).FireEvent(this, TreeChangeType.RelatedNodesChanged);
			return success;
		}

		/// <summary>
		/// Calling this will remove completely all related LeafNodes from this IDBTreePage.
		/// </summary>
		public void ClearRelatedLeafNodes() {
			// The event fires only when the list actually held entries.
			if (_RelatedLeafNodes.Count > 0) {
				_RelatedLeafNodes.Clear();
				(LeafNode.Root as DBTreeNodeRoot).FireEvent(this, TreeChangeType.RelatedNodesChanged);
			}
		}

		/// <summary>
		/// If you have made changes to the Related Tree list of nodes you should
		/// use this function to make sure that the new data represents the UI in real time.
		/// </summary>
		public void RefreshRelatedNodes() {
			(LeafNode.Root as DBTreeNodeRoot).FireEvent(this, TreeChangeType.RelatedNodesChanged);
		}

		/// <summary>
		/// This subroute call with less arguments will assign a priority of int.MaxValue for order.
		/// </summary>
		/// <param name="instanceName"><see cref="INamed.PersistentID"/></param>
		/// <returns>Added Anchor.</returns>
		public IDBTreePageAnchor AddAnchor(string instanceName) {
			return AddAnchor(instanceName, int.MaxValue);
		}

		/// <summary>
		/// Adds an anchor for representing this IDBTreePage in the Navigation component.
		/// The Title and Description can be changed later.
		/// </summary>
		/// <param name="instanceName"><see cref="INamed.PersistentID"/></param>
		/// <param name="priority">The bigger the priority the lower in the stack, the numbers count in the reverse way.</param>
		/// <returns>Added Anchor.</returns>
		public IDBTreePageAnchor AddAnchor(string instanceName, int priority) {
			if (instanceName == null) { LogMessages.ReportNullArgumentAndThrowException("instanceName"); }
			// Anchor instance names may not contain a space; RemoveAnchor(string) enforces the
			// same rule.
			if (-1 != instanceName.IndexOf(' ')) {
				LogMessages.ReportErrorAndThrowException("Leaf node instance name cannot have space in it");
			}
			IDBTreePageAnchor findAnchor = null;
			int sortPosition = 0;
			// The list is kept in ascending priority order. The new anchor goes after every anchor
			// with a strictly lower priority, so it lands after those of equal priority. For
			// example, with priorities 1, 5, 5, a new priority 5 is inserted at index 1.
			foreach (IDBTreePageAnchor anchor in _Anchors) {
				if (anchor.Priority < priority) {
					sortPosition++;
				}
				// The loop stops at the first anchor with the same ID. If one exists it is
				// returned unchanged, its priority is not updated, and no event fires.
				if (anchor.PersistentID.Equals(instanceName)) {
					findAnchor = anchor;
					break;
				}
			}
			if (findAnchor == null) {
				findAnchor = new DBTreePageAnchor(instanceName, this, priority);
				_Anchors.Insert(sortPosition, findAnchor);
				(LeafNode.Root as DBTreeNodeRoot).FireEvent(this, TreeChangeType.AnchorsChanged);
			}
			return findAnchor;
		}

		/// <summary>
		/// This subroute call with more arguments will assign a priority of int.MaxValue for order.
		/// </summary>
		/// <param name="instanceName"><see cref="INamed.PersistentID"/></param>
		/// <param name="title">The anchor will be localized, so the adding code have to provide a lot of localizations in its resources files to match the object actions.</param>
		/// <param name="description">The anchor will be localized, so the adding code have to provide a lot of localizations in its resources files to match the object actions.</param>
		/// <returns>Added Anchor.</returns>
		public IDBTreePageAnchor AddAnchor(string instanceName, string title, string description) {
			return AddAnchor(instanceName, title, description, int.MaxValue);
		}

		/// <summary>
		/// Adds an anchor for representing this IDBTreePage in the Navigation component.
		/// The Title and Description can be changed later.
		/// </summary>
		/// <param name="instanceName"><see cref="INamed.PersistentID"/></param>
		/// <param name="title">The anchor will be localized, so the adding code have to provide a lot of localizations in its resources files to match the object actions.</param>
		/// <param name="description">The anchor will be localized, so the adding code have to provide a lot of localizations in its resources files to match the object actions.</param>
		/// <param name="priority">The bigger the priority the lower in the stack, the numbers count in the reverse way.</param>
		/// <returns>Added Anchor.</returns>
		public IDBTreePageAnchor AddAnchor(string instanceName, string title, string description, int priority) {
			IDBTreePageAnchor anchor = AddAnchor(instanceName, priority);
			if (anchor != null) {
				// When the anchor already exists, its title and description are still overwritten.
				anchor.ChangeIdentity(title, description);
			}
			return anchor;
		}

		/// <summary>
		/// Removes an anchor from the anchors list.
		/// </summary>
		/// <param name="anchor"><see cref="IDBTreePageAnchor"/></param>
		/// <returns>Returns true if successfully removed.</returns>
		public bool RemoveAnchor(IDBTreePageAnchor anchor) {
			if (anchor == null) { LogMessages.ReportNullArgumentAndThrowException("anchor"); }
			// The AnchorsChanged event fires even when the anchor was not found.
			bool success = _Anchors.Remove(anchor);
			(LeafNode.Root as DBTreeNodeRoot).FireEvent(this, TreeChangeType.AnchorsChanged);
			return success;
		}

		/// <summary>
		/// Removes an anchor from the anchors list.
		/// </summary>
		/// <param name="instanceName">The unique instance name of the anchor.</param>
		/// <returns>Returns true if successfully removed.</returns>
		public bool RemoveAnchor(string instanceName) {
			if (instanceName == null) { LogMessages.ReportNullArgumentAndThrowException("instanceName"); }
			if (-1 != instanceName.IndexOf(' ')) {
				LogMessages.ReportErrorAndThrowException("Leaf node instance name cannot have space in it");
			}
			int find = _Anchors.FindIndex(anchor => { return anchor.PersistentID.Equals(instanceName); });
			if (-1 != find) {
				_Anchors.RemoveAt(find);
				(LeafNode.Root as DBTreeNodeRoot).FireEvent(this, TreeChangeType.AnchorsChanged);
			}
			return -1 != find;
		}

		/// <summary>
		/// This function call will remove all anchors from the Anchors list.
		/// </summary>
		public void ClearAnchors() {
			if (_Anchors.Count > 0) {
				_Anchors.Clear();
				(LeafNode.Root as DBTreeNodeRoot).FireEvent(this, TreeChangeType.AnchorsChanged);
			}
		}

		#region "IDBConstellation"

		/// <summary>
		/// It will delete itself.
		/// </summary>
		public void Delete() {
			// The collections are cleared without events of their own; the removal from the leaf
			// then fires the Deleted and visibility events.
			_RelatedLeafNodes.Clear();
			_keyWords.Clear();
			_Anchors.Clear();
			(LeafNode as DBTreeNodeLeaf).RemovePage(this);
		}
		#endregion "IDBConstellation"

		/// <summary>
		/// This new IDBTreePage will attach itself to the IDBTreeNodeLeaf.
		/// </summary>
		/// <param name="instanceName"><see cref="INamed.PersistentID"/></param>
		/// <param name="leafNode">IDBTreeNodeLeaf parent where this IDBPageWrapper could live.</param>
		/// <param name="iDBAspect">User's iDBAspect to be injected on the IDBTreePage.</param>
		/// <param name="IDBAspectViewModelController">The user's built ViewModelController that links up with the user's ViewModel.</param>
		/// <param name="helpRelativeURL">A specially crafted URL relative to resources assemblies. Ie: Helpfiles/MainWindow.htm </param>
		internal DBTreePage(string instanceName, IDBTreeNodeLeaf leafNode, IDBAspect iDBAspect,
			IDBAspectViewModelController IDBAspectViewModelController, string helpRelativeURL) : base(instanceName) {
			if (leafNode == null) { LogMessages.ReportNullArgumentAndThrowException("leafNode"); }
			if (iDBAspect == null) { LogMessages.ReportNullArgumentAndThrowException("iDBAspect"); }
			if (IDBAspectViewModelController == null) { LogMessages.ReportNullArgumentAndThrowException("IDBAspectViewModelController"); }
			_LeafNode = leafNode;
			_IDBAspect = iDBAspect;
			_IDBAspectViewModelController = IDBAspectViewModelController;
			_HelpRelativeURL = helpRelativeURL;
			_keyWords = new System.Collections.Generic.List<string>();
			_RelatedLeafNodes = new System.Collections.Generic.List<IDBTreeNodeLeaf>();
			_Anchors = new System.Collections.Generic.List<IDBTreePageAnchor>();
		}
	}
}
